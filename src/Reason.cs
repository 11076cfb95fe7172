namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// reason for an outcome
    /// </summary>
    public enum Reason
    {
        /// <summary>
        /// an error occured
        /// </summary>
        Error,
        /// <summary>
        /// the user does not have adequate security rights
        /// </summary>
        InsufficientRights,
        /// <summary>
        /// another user has locked the entity
        /// </summary>
        LockedByAnother,
        /// <summary>
        /// entity associated with the entity has a lock by another user
        /// </summary>
        AssociatedEntityLockedByAnother,
        /// <summary>
        /// Should be accepted process does not need a reason
        /// </summary>
        None,
        /// <summary>
        /// reason for the outcome is not known
        /// </summary>
        Unknown,
        /// <summary>
        /// there is an informative warning
        /// </summary>
        Warning
    }
}
