namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Implements a host that controls the renders the guided steps 
    /// </summary>
    public interface IGuidedStepHost
    {
        /// <summary>
        /// Adds on a <see cref="GuidedStep"/> to the list of guided steps.  The order that the guided steps are executed is the order
        /// that they are added.  
        /// If you need more flexibility please use the <see cref="IGuidedStepHost"/> interface.
        /// </summary>
        /// <param name="guidedStep"></param>
        /// <returns></returns>
        BalloonDescriptor RegisterStepHandlers(GuidedStep guidedStep);

        /// <summary>
        /// Remove a <see cref="GuidedStep"/> from the list of guided steps
        /// </summary>
        /// <param name="guidedStep"></param>
        /// <returns></returns>
        IGuidedStepHost UnregisterStepHandlers(GuidedStep guidedStep);

        /// <summary>
        /// Performs the guided step associated with the <see cref="GuidedStep"/> object
        /// </summary>
        /// <param name="guidedStep"></param>
        void PerformStep(GuidedStep guidedStep);
    }


}
