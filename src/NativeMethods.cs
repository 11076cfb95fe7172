namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>Win32 message numbers the controls test in their message handlers.</summary>
    internal static class NativeMethods
    {
        internal const int WmKeydown = 0x0100;
    }
}
