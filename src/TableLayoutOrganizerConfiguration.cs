/*
 * Fixed settings for the layout tools. They consist of control type-name lists, which the helper
 * and the panel organizer match against Type.Name, and pixel sizes and paddings for margins and
 * rows. Every value is read through a static getter. The string arrays are handed out as the same
 * instances each time, so writing into one changes it for every later caller.
 */
using System.Windows.Forms;

namespace BrariVan.Application.Framework.WinForms
{
    public static class TableLayoutOrganizerConfiguration
    {
        /// <summary>
        /// Matching uses the exact simple type name, so a subclass with a different name does not
        /// count. A row holding any of these types becomes a percent row, and the control is docked
        /// to fill its cell.
        /// </summary>
        private static readonly string[] _verticallyStretchableControlTypeNames =
            new[] 
            {
                "BrariVanAttachmentsControl",
                "BrariVanLabeledMemo", 
                "BrariVanMemo", 
                "BrariVanRichTextBox", 
                "BrariVanLabeledRichTextBox", 
                "BrariVanListBox",
                "BrariVanTabControlPair", 
                "TreeList", 
                "GridControl",
                "BrariVanGrid", 
                "DetailListControl"
            };

        /// <summary>
        /// Consulted only for controls that are not BrariVanLabeledControl. Listed types get no
        /// right margin in inner columns and the smaller 5-pixel margin in the rightmost column.
        /// </summary>
        private static readonly string[] _controlsWithoutValidators =
            new[]
            {
                "BrariVanTabControlPair", "TreeList", "GridControl",
                "FlowLayoutPanel", "BrariVanButton", "BrariVanDevExpressButton",
                "BrariVanLabel", "BrariVanGrid", "DetailListControl"
            };
        
        /// <summary>
        /// Only direct children whose type name appears here are given to a ContainerFormatter.
        /// Other children are skipped but still count toward each formatter's index.
        /// </summary>
        private static readonly string[] _formattableTopLevelContainerControls =
            new[]
            {
                "TableLayoutPanel", "GroupBox", "BrariVanGroupBox", "BrariVanPanel", "DialogButtonBar"
            };
        
        /// <summary>
        /// The total horizontal gap between adjacent columns of a panel. It is split into left and
        /// right margins in SetTableLayoutPanelControlMargins.
        /// </summary>
        private const int _horizontalSpaceBetweenControls = 30;
        private const int _controlTopMargin = 10;
        private const int _groupBoxTitleHeight = 13;
        /// <summary>
        /// The absolute height given to rows that hold no control of their own.
        /// </summary>
        private const int _minimumRowHeight = 20;
        private static readonly Padding _zeroPadding = new Padding(0);
        /// <summary>
        /// A 15-pixel bottom margin for a table panel that has siblings and is not the lowest,
        /// keeping a gap before the next container.
        /// </summary>
        private static readonly Padding _siblingControlsBottomMargin = new Padding(0, 0, 0, 15);
        private static readonly Padding _tableLayoutPanelPadding = new Padding(0, 0, 0, 0);
        private static readonly Padding _groupBoxPadding = new Padding(10, 10, 5, 10);
        private const int _formWidthDifference = 8;
        /// <summary>
        /// The right margin for rightmost controls that may show an error icon. It is also
        /// subtracted from the computed column gap for labeled controls that reserve icon space.
        /// </summary>
        private const int _rightColumnPaddingForErrorIcon = 20;
        /// <summary>
        /// The smaller right margin for rightmost controls without an icon.
        /// </summary>
        private const int _rightColumnPaddingWithoutErrorIcon = 5;
        /// <summary>
        /// Applied to the root only when it is a Form.
        /// </summary>
        private static readonly Padding _formPadding = new Padding(10, 10, 5, 10);
        private static readonly Padding _dialogButtonBarPadding = new Padding(0, 20, 5, 0);

        public static int RightColumnPaddingForErrorIcon
        {
            get
            {
                return _rightColumnPaddingForErrorIcon;
            }
        }

        public static int RightColumnPaddingWithoutErrorIcon
        {
            get
            {
                return _rightColumnPaddingWithoutErrorIcon;
            }
        }

        public static int HorizontalSpaceBetweenControls
        {
            get
            {
                return _horizontalSpaceBetweenControls;
            }
        }

        public static int ControlTopMargin
        {
            get
            {
                return _controlTopMargin;
            }
        }

        public static int GroupBoxTitleHeight
        {
            get
            {
                return _groupBoxTitleHeight;
            }
        }

        public static int MinimumRowHeight
        {
            get
            {
                return _minimumRowHeight;
            }
        }

        public static Padding ZeroPadding
        {
            get
            {
                return _zeroPadding;
            }
        }

        public static Padding SiblingControlsBottomMargin
        {
            get
            {
                return _siblingControlsBottomMargin;
            }
        }

        public static Padding TableLayoutPanelPadding
        {
            get
            {
                return _tableLayoutPanelPadding;
            }
        }

        public static Padding GroupBoxPadding
        {
            get
            {
                return _groupBoxPadding;
            }
        }

        public static int FormWidthDifference
        {
            get
            {
                return _formWidthDifference;
            }
        }

        public static string[] VerticallyStretchableControlTypeNames
        {
            get
            {
                return _verticallyStretchableControlTypeNames;
            }
        }

        public static string[] ControlsWithoutValidators
        {
            get
            {
                return _controlsWithoutValidators;
            }
        }

        public static string[] FormattableTopLevelContainerControls
        {
            get
            {
                return _formattableTopLevelContainerControls;
            }
        }
        
        public static Padding FormPadding
        {
            get
            {
                return _formPadding;
            }
        }

        public static Padding DialogButtonBarPadding
        {
            get
            {
                return _dialogButtonBarPadding;
            }
        }
    }
}
