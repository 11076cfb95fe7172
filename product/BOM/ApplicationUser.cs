namespace BrariVan.Application.Framework.BOM
{
    /// <summary>
    /// A user of the database (table technician), who can sign in to the application.
    /// </summary>
    public class ApplicationUser
    {
        public int Id { get; set; }
        public string UserName { get; set; }
        public string FullName { get; set; }
    }
}
