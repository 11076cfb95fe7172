namespace BrariVan.Core.Localization
{
    public static class Localization
    {
        private static readonly ILocalizer DefaultLocalizer = new DatabaseLocalizer();

        /// <summary>The localizer of the current user interface culture, reading the database.</summary>
        public static ILocalizer GetDefaultLocalizer()
        {
            return DefaultLocalizer;
        }
    }
}
