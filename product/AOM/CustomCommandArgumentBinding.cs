namespace BrariVan.Application.Framework.AOM
{
    /// <summary>
    /// A value of the entity being edited that a custom toolbar command can pass to its program: written
    /// {DisplayName} in the command's parameters, read from the entity's property PropertyName.
    /// </summary>
    public class CustomCommandArgumentBinding
    {
        public CustomCommandArgumentBinding(string displayName, string localizedName, string propertyName)
        {
            DisplayName = displayName;
            LocalizedName = localizedName;
            PropertyName = propertyName;
        }

        public string DisplayName { get; private set; }
        public string LocalizedName { get; private set; }
        public string PropertyName { get; private set; }
    }
}
