/*
 * Formats a TableLayoutPanel as a top-level container by overriding the margin-and-padding and
 * height steps of ContainerFormatter.
 */
using System.Windows.Forms;

namespace BrariVan.Application.Framework.WinForms
{
    public class TableLayoutPanelContainerFormatter : ContainerFormatter
    {
        public TableLayoutPanelContainerFormatter(TableLayoutPanel control)
            : base(control)
        {
        }

        /// <summary>
        /// A panel that has siblings and is not the lowest gets a 15-pixel bottom margin and zero
        /// padding. A lone or lowest panel gets zero margin and zero padding.
        /// </summary>
        protected override void SetMarginsAndPadding()
        {
            if (ControlHasSiblings() && !IsBottommostControl)
            {
                SetControlMarginsAndPadding(TableLayoutOrganizerConfiguration.SiblingControlsBottomMargin, TableLayoutOrganizerConfiguration.TableLayoutPanelPadding);
            }
            else
            {
                    SetControlMarginsAndPadding(TableLayoutOrganizerConfiguration.ZeroPadding, TableLayoutOrganizerConfiguration.ZeroPadding);
            }
        }

        /// <summary>
        /// Replaces the height with the value computed for this panel by
        /// ContainerFormatter.GetCalculatedTableLayoutPanelHeight.
        /// </summary>
        protected override void SetHeight()
        {
            ContainerControl.Height = ContainerFormatter.GetCalculatedTableLayoutPanelHeight((TableLayoutPanel)ContainerControl);
        }
    }
}
