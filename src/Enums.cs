/*
 * Declares the delegate and enum types shared by the WinForms framework for action menus, the auto
 * log, beak placement and anchor positions.
 */
using System;
using DevExpress.XtraEditors.Controls;

namespace BrariVan.Application.Framework.WinForms
{
    #region Action menu - Controller Pattern

    public delegate void ActionMethodDelegate();

    public enum ActionDisplayMode
    {
        /// <summary>
        /// Indicates that there is only one button when rendering the ActionMenu
        /// </summary>
        OneButton,

        /// <summary>
        /// Indicates that there will be more then one button when rendering the ActionMenu.
        /// The action name will prefix the button name
        /// </summary>
        MultiButton
    }

    #endregion Action menu - Controller Pattern

    #region Auto Log

    public delegate void AutoLogLinkDelegate(int itemId);

    public enum AutoLogItemType
    {
        Attribute,
        OneToOne,
        OneToMany
    }

    public enum AutoLogAction
    {
        NoAction,
        Init,
        Add,
        Update,
        Delete,
        Send,
        /// <summary>
        /// Alias of NoAction, so both have the value 0 and compare equal.
        /// </summary>
        Unknown = NoAction
    }

    [Flags]
    public enum AutoLogPresentationMode
    {
        Header = 1,
        Inline = Header << 1,
        Node = Header << 2,
        /// <summary>
        /// Header, Inline and Node are 1, 2 and 4, so this mask is 7, and mode &amp; NodeTypeMask
        /// isolates the node type.
        /// </summary>
        NodeTypeMask = Node + Inline + Header,
        Boolean = Node << 1,
        FormatProvided = Boolean << 1,
        /// <summary>
        /// Shifted four places from FormatProvided (16), so this is 256 and the values 32 to 128
        /// stay unused. The later flags double from 512 up to 8192 for Parent.
        /// </summary>
        Hyperlink = FormatProvided << 4,
        Ignore = Hyperlink << 1,
        PrimaryKey = Ignore << 1,
        IgnoreOld = PrimaryKey << 1,
        AppendId = IgnoreOld << 1,
        Parent = AppendId << 1
    }

    #endregion Auto Log

    public enum BeakPosition
    {
        TopLeft = 00,
        TopCenter = 01,
        TopRight = 02,
        RightTop = 03,
        RightCenter = 04,
        RightBottom = 05,
        BottomRight = 06,
        BottomCenter = 07,
        BottomLeft = 08,
        LeftBottom = 09,
        LeftCenter = 10,
        LeftTop = 11,
        /// <summary>
        /// Auto and Default share 12, so Default equals Auto. The twelve fixed positions run
        /// clockwise from TopLeft.
        /// </summary>
        Auto = 12,
        Default = 12
    }

    public enum AnchorPosition
    {
        /// <summary>
        /// Each row uses its own hex digit: top 1, 2, 4; middle 16, 32, 64; bottom 256, 512, 1024.
        /// All are distinct powers of two, although the enum is not marked Flags.
        /// </summary>
        TopLeft = 1,
        TopCenter = 2,
        TopRight = 4,

        MiddleLeft = 16,
        MiddleCenter = 32,
        MiddleRight = 64,

        BottomLeft = 256,
        BottomCenter = 512,
        BottomRight = 1024,

        Default = MiddleRight
    }
}
