/*
 * Splits the control into a left area that fills the space and a right area docked on the right,
 * with a narrow drawer strip between them whose button shows or hides the right area. The right
 * area's hidden state is IsMinimized. It is persisted per control through
 * BrariVanSplitPanelSettings: LoadComponentSettings reads it and disposing the panel writes it,
 * but only while TDE is running. ShowRightPanel hides the drawer and the right area together,
 * whereas minimizing leaves the drawer visible so the user can reopen it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Configuration;

using Color = System.Drawing.Color;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using Rectangle = System.Drawing.Rectangle;
using Font = System.Drawing.Font;
using FontStyle = System.Drawing.FontStyle;
using Brushes = System.Drawing.Brushes;
using SolidBrush = System.Drawing.SolidBrush;
using Pen = System.Drawing.Pen;
using Padding = System.Windows.Forms.Padding;
using SystemColors = System.Drawing.SystemColors;

using BrariVan.Core.Localization;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Splitted panel to allow some controls being hideable.
    /// </summary>
    public partial class BrariVanSplitPanel : BrariVanPanel, IPersistComponentSettings
    {
        /// <summary>
        /// Each area holds a single child, so index 0 is the only slot read or written.
        /// </summary>
        private const int RightWorkAreaControlIndex = 0;
        private const int LeftWorkAreaControlIndex = 0;

        private BrariVanSplitPanelSettings _userSettings;

        /// <summary>
        /// Gets/Sets the <see cref="RightPanel"/> control.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Control RightPanel
        {
            get
            {
                if (rightWorkArea.Controls.Count > 0)
                {
                    return rightWorkArea.Controls[RightWorkAreaControlIndex];
                }
                else
                {
                    return null;
                }
            }
            // Replaces any previous content. rightWorkArea has one column and one row, so the
            // control goes into cell (0, 0).
            set
            {
                rightWorkArea.Controls.Clear();
                rightWorkArea.Controls.Add(value, RightWorkAreaControlIndex, 0);
            }
        }

        /// <summary>
        /// Gets/Sets the left content panel.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Control LeftPanel
        {
            get
            {
                if (leftWorkArea.Controls.Count > 0)
                {
                    return leftWorkArea.Controls[LeftWorkAreaControlIndex];
                }
                else
                {
                    return null;
                }
            }
            // Clearing first means LeftPanel always returns the control set last.
            set
            {
                leftWorkArea.Controls.Clear();
                leftWorkArea.Controls.Add(value);
            }
        }

        /// <summary>
        /// Gets/Sets <see cref="BrariVanSplitPanel"/> drawer panel visibility.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowRightPanel
        {
            // True only when both parts are visible. For example, after minimizing, the drawer is
            // still visible but this returns false.
            get { return rightWorkArea.Visible && drawerPanel.Visible; }
            set
            {
                drawerPanel.Visible = value;
                rightWorkArea.Visible = value;
            }
        }

        /// <summary>
        /// Tracks only rightWorkArea, so a panel hidden through ShowRightPanel = false also reads
        /// as minimized.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsMinimized
        {
            get { return !rightWorkArea.Visible; }
            set { rightWorkArea.Visible = !value; }
        }

        /// <summary>
        /// Created on first use with a key from UiUtils.CalculateControlKey, so saved state is
        /// stored under that computed key.
        /// </summary>
        private BrariVanSplitPanelSettings UserSettings
        {
            get
            {
                if (_userSettings == null)
                {
                    _userSettings = new BrariVanSplitPanelSettings(this, UiUtils.CalculateControlKey(this));
                }

                return _userSettings;
            }
        }

        public BrariVanSplitPanel()
            : base()
        {
            InitializeComponent();         
        }

        /// <summary>
        /// Flips rightWorkArea visibility, the same state that IsMinimized reads and saves.
        /// </summary>
        private void OnOpenCloseDrawerButton(object sender, EventArgs e)
        {
            if (rightWorkArea.Visible)
            {
                rightWorkArea.Visible = false;
            }
            else
            {
                rightWorkArea.Visible = true;
            }
        }

        #region IPersistComponentSettings Members

        public void LoadComponentSettings()
        {
            if (AOM.TDE.IsRunning)
                IsMinimized = UserSettings.IsMinimized;
        }

        /// <summary>
        /// The designer's Dispose calls this, so the current minimized state is stored whenever the
        /// panel is disposed while TDE is running.
        /// </summary>
        public void SaveComponentSettings()
        {
            if (AOM.TDE.IsRunning)
            {
                UserSettings.IsMinimized = IsMinimized;
                UserSettings.Save();
            }
        }

        public void ResetComponentSettings()
        {
            UserSettings.Reset();
        }

        /// <summary>
        /// Always reports true and ignores assignments. SettingsKey likewise only exposes the key
        /// held by UserSettings and ignores assignments.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool SaveSettings { get { return true; } set { } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string SettingsKey { get { return UserSettings.SettingsKey; } set { } }

        #endregion
    }
}
