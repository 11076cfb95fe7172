/*
 * Shared helpers for the toolbar customization UI: a lazily created resource manager and a
 * membership test over tool strip arrays.
 */
using System;

using System.Windows.Forms;
using System.Resources;
using System.Reflection;

namespace BrariVan.Application.Framework.WinForms
{
    public class CustomizeToolStripMain
    {
        private const string RESFILE_NAMESPACE = "BrariVan.Application.Framework.WinForms.CustomizeToolStripResources";
        private static System.Resources.ResourceManager s_resourceManager = null;

        /// <summary>
        /// Created once on first call from the assembly holding CustomizeToolStripForm, then
        /// reused.
        /// </summary>
        public static System.Resources.ResourceManager GetResourceManager()
        {
            if (s_resourceManager == null)
            {
                Type type1 = typeof(CustomizeToolStripForm);
                s_resourceManager = new ResourceManager(RESFILE_NAMESPACE, type1.Assembly);
            }

            return s_resourceManager;
        }


        /// <summary>
        /// Compares by reference, returning true on the first match and false for an empty array.
        /// </summary>
        public static bool ArrayContainsStrip(ToolStrip[] in_array, ToolStrip in_item)
        {
            for (int n = 0; n < in_array.Length; n++)
                if (in_array[n] == in_item)
                    return true;
            return false;
        }
    }
}
