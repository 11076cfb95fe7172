using System.ComponentModel;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// The base class for a metadatacontainer
    /// </summary>
    public interface IMetadataContainable
    {
        /// <summary>
        /// Gets the collection of id's belonging to this container that are to be used to <see cref="SetMetadataId(IComponent, int)"/>
        /// </summary>
        MetadataCollection MetadataIds { get; }
        
        /// <summary>
        /// Returns the Label id for this component.
        /// </summary>
        /// <param name="component"></param>
        /// <returns></returns>
        int GetMetadataId(IComponent component);

        /// <summary>
        /// Sets the label id for a child component.
        /// </summary>
        /// <param name="component"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        bool SetMetadataId(IComponent component, int id);

        /// <summary>
        /// Sets the label id for a child component
        /// </summary>
        /// <param name="componentName"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        bool SetMetadataId(string componentName, int id);

        /// <summary>
        /// Assigns unique menomics to this container and its children.
        /// </summary>
        void AutomaticallyAssignUniqueMnemonics(AutomaticMnemonics formMnemonics);
        
        /// <summary>
        /// Assigns reusable mnemonics to this container and its children.  
        /// </summary>
        /// <param name="formMnemonics"></param>
        /// <remarks>This will only assign reusable mnemonics to components where <see cref="IReusableMnemonicsCapable"/> returns true.</remarks>
        void AutomaticallyAssignReusableMnemonics(AutomaticMnemonics formMnemonics);
        
    }

}
