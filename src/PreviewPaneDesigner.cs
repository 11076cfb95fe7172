/*
 * Design-time designer for PreviewPane that draws a dashed black rectangle, two pixels wide, over
 * the control's full bounds, so the pane's extent shows on the design surface.
 */
using System.Windows.Forms.Design;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace BrariVan.Application.Framework.WinForms
{
   [PermissionSet(SecurityAction.Demand, Name="FullTrust")]
   public class PreviewPaneDesigner: ControlDesigner
   {
      protected override void OnPaintAdornments(PaintEventArgs pe)
      {
         using (SolidBrush brush = new SolidBrush(Color.Black))
         using (Pen pen = new Pen(brush, 2))
         {
            pen.DashStyle = DashStyle.Dash;            
            pe.Graphics.DrawRectangle(pen, 0, 0, Control.Size.Width, Control.Size.Height);
         }
      }
   }
}
