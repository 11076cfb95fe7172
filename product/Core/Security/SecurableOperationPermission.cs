namespace BrariVan.Core.Security
{
    /// <summary>
    /// What a right allows on a securable operation. Stored by name in the rights table.
    /// </summary>
    public enum SecurableOperationPermission
    {
        Read,
        AllowAccess,
        New,
        Create,
        Execute
    }
}
