using System;
using DevExpress.XtraTreeList;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace BrariVan.Application.Framework.WinForms.Common
{
   /// <summary>
   /// Represents the DevExpress.XtraTreeList.TreeList with a few exceptions handled.
   /// </summary>
   public class BrariVanTreeList : TreeList
   {
      /// <summary>
      /// Raises the KeyDown event.
      /// </summary>
      /// <param name="e"></param>
      /// <remarks>
      /// When the collapse button nodes are not enabled, the ArrowList and ArrowRight keys are not handled by the tree.
      /// As a result, we need to handle it manually to provide accessibility support.
      /// </remarks>
      protected override void OnKeyDown(KeyEventArgs e)
      {
         if(FocusedNode != null && FocusedNode.HasChildren)
         {
            if(OptionsView.ShowButtons || OptionsBehavior.AllowExpandOnDblClick)
            {
               if(e.KeyCode == Keys.Left)
               {
                  if(FocusedNode.Expanded)
                  {
                     FocusedNode.Expanded = false;
                     e.Handled = true;
                  }
               }
               else if(e.KeyCode == Keys.Right)
               {
                  if(!FocusedNode.Expanded)
                  {
                     FocusedNode.Expanded = true;
                     e.Handled = true;
                  }
               }
            }
         }
         base.OnKeyDown(e);

      }

      /// <summary>
      /// Returns an Acessibility.AccessibleObject for a given object Id.
      /// </summary>
      /// <param name="objectId">The window ID of the object.</param>
      /// <returns>If successful, an AccessibleObject of the given control; otherwise, null.</returns>
      /// <remarks>http://support.microsoft.com/?kbid=401057 states that the OBJID_CLIENT will break.
      /// We need to catch GetAccessibilityObjectById methods. </remarks>
      protected override AccessibleObject GetAccessibilityObjectById(int objectId)
      {
         AccessibleObject oAccessibleObject = null;
         try
         {
            oAccessibleObject = base.GetAccessibilityObjectById(objectId);
         }
         catch(Exception)
         {
         }
         return oAccessibleObject;
      }
   }
}
