using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BrariVan.Application.Framework.WinForms
{
	/// <summary>
	/// This is a control formatter for the top-level container. It changes the margin,
	/// padding, sizes, and docks or anchors the container.
	/// </summary>
	public class ContainerFormatter
	{
		private Control _containerControl;					// The control to manipulate. All modifications are based on this control.
		private ContainerControl _hostingContainerControl;	// The form housing the container.
		private int _controlIndex;							// The index of the container control.
		private bool _isBottommostControl;					// Indicates the bottommost control on a form. Used for zero bottom margin.
		private Control _theAboveControl;					// The control right above the container control - can be null.
		private bool _isSettingTabIndex;					// Indicates if the containment layout should reorder the controls.

		protected Control ContainerControl
		{
			get { return _containerControl; }
		}
		public ContainerControl HostingContainerControl
		{
			get { return _hostingContainerControl; }
			set { _hostingContainerControl = value; }
		}
		public int ControlIndex
		{
			get { return _controlIndex; }
			set { _controlIndex = value; }
		}
		public bool IsBottommostControl
		{
			get { return _isBottommostControl; }
			set { _isBottommostControl = value; }
		}
		public Control TheAboveControl
		{
			get { return _theAboveControl; }
			set { _theAboveControl = value; }
		}
		public bool IsSettingTabIndex
		{
			get { return _isSettingTabIndex; }
			set { _isSettingTabIndex = value; }
		}

		/// <summary>
		/// Test whether the hosting control container is a form.
		/// </summary>
		public bool IsHostingControlContainerAForm
		{
			get
			{
				bool isAForm = false;
				if (_hostingContainerControl != null)
				{
					isAForm = HostingContainerControl is Form;
				}
				return isAForm;
			}
		}

		/// <summary>
		/// The constructor.
		/// </summary>
		/// <param name="containerControl">The control container.</param>
		public ContainerFormatter( Control containerControl )
		{
			_containerControl = containerControl;
		}

		/// <summary>
		/// This method formats a container as a child of another container. Notice that this method can 
		/// only format top-level registerd container controls into their parent - the form control.
		/// </summary>
		public void FormatAsContainer()
		{
			if (IsFormattableTopLevelContainerControl())
			{
				SetHorizontalPostion();
				SetMarginsAndPadding();
				SetWidth();
				SetHeight();
				DockOrAnchor();
				SetVerticalPostion();
				SetTabIndex();
			}
		}

		#region Control Container Formatting Methods
		/// <summary>
		/// Sets the horizontal container position. If there is no control above, the container's X position
		/// will be set to the control left margin plus the parent control's left padding.
		/// </summary>
		protected virtual void SetHorizontalPostion()
		{
			Point newPosition = ContainerControl.Location;
            // If there's a control above, it may not have been properly formatted yet or not all of it's internal controls are laid out.
            // So we must completely ignore it's size.
            if ( _theAboveControl == null )
			{
				Padding controlMargin = ContainerControl.Margin;
				// Apply the container control's left margin and the parent's left padding.
				newPosition.X = controlMargin.Left + ContainerControl.Parent.Padding.Left;
			}
			ContainerControl.Location = newPosition;
		}

		/// <summary>
		/// Sets the container control's margins and padding.
		/// </summary>
		protected virtual void SetMarginsAndPadding()
		{
			if ( ControlHasSiblings() && !_isBottommostControl )
			{
				SetControlMarginsAndPadding( TableLayoutOrganizerConfiguration.SiblingControlsBottomMargin,
											 TableLayoutOrganizerConfiguration.TableLayoutPanelPadding);
			}
			else
			{
				SetControlMarginsAndPadding( TableLayoutOrganizerConfiguration.ZeroPadding,
											 TableLayoutOrganizerConfiguration.ZeroPadding);
			}
		}
		
		/// <summary>
		/// Sets the container control's width.
		/// </summary>
		protected virtual void SetWidth()
		{
			ContainerControl.Left = ContainerControl.Margin.Left;
			Control parent = ContainerControl.Parent;

			//Fixed the inconsistent form width where
			//Form.Width = controlwidth + (formwidth-viewablewidth)
			int width = parent.Width;
            if (parent is Form)
            {
                width -= TableLayoutOrganizerConfiguration.FormWidthDifference;
            }

			ContainerControl.Width = width -
									 ContainerControl.Margin.Left -
									 ContainerControl.Margin.Right -
									 parent.Padding.Left -
									 parent.Padding.Right;
		}

		/// <summary>
		/// Sets the container's height.
		/// </summary>
		protected virtual void SetHeight()
		{
			// at this time dialog button bar handles its own height calculation - bad design
			int minHeight = 0;
			foreach( Control control in ContainerControl.Controls )
			{
				if( control is TableLayoutPanel )
				{
					minHeight += GetCalculatedTableLayoutPanelHeight( (TableLayoutPanel) control );
				}
				else
				{
					minHeight += control.Height;
				}
				minHeight += (control.Margin.Top + control.Margin.Bottom);
			}

			ContainerControl.Height = minHeight + ContainerControl.Padding.Top + ContainerControl.Padding.Bottom;
			if ( ContainerControl is GroupBox )
			{
				ContainerControl.Height += TableLayoutOrganizerConfiguration.GroupBoxTitleHeight;
			}
		}

		/// <summary>
		/// Sets the tab index for the container control.
		/// </summary>
		protected virtual void SetTabIndex()
		{
			if ( _isSettingTabIndex )
			{
				ContainerControl.TabIndex = _controlIndex;
			}
		}

		/// <summary>
		/// Tests if a control is a top-level container control that is recognized by this the container
		/// control formatter.
		/// </summary>
		/// <returns>True if a control is a valid and registered formattable container control.</returns>
		protected bool IsFormattableTopLevelContainerControl()
		{
			bool canFormat = false;
			foreach( string registeredControlName in TableLayoutOrganizerConfiguration.FormattableTopLevelContainerControls )
			{
				if( ContainerControl.GetType().Name.Equals( registeredControlName ) )
				{
					canFormat = true;									
				}
			}
			return canFormat;
		}

		/// <summary>
		/// Sets the container control margin.
		/// </summary>
		/// <param name="margin">The container control margin (left, top, bottom, right).</param>
		/// <param name="padding">The container control padding (left, top, bottom, right).</param>
		protected void SetControlMarginsAndPadding( Padding margin, Padding padding )
		{
			ContainerControl.Margin = margin;
			ContainerControl.Padding = padding;
		}

		/// <summary>
		/// Sets the container control's vertical position, only if it has siblings. If the container does
		/// not have another control above it, the container's Y position will be set to its top margin.<para></para>
		/// If the container has another control above it, the container's Y will be set to the
		/// bottom of that control plus its bottom margin plus the container's top margin.
		/// </summary>
		protected virtual void SetVerticalPostion()
		{
			// only containers with siblings need to adjust
			if ( ControlHasSiblings() )
			{
				Point newPosition = ContainerControl.Location;
				// If there's a control above, it may not have been properly formatted yet or not all of it's internal controls are laid out.
				// So we must completely ignore it's size.
				if (_theAboveControl == null)
				{
					Padding controlMargin = ContainerControl.Margin;
					newPosition.Y = controlMargin.Top;
				}
				else
				{
					newPosition.Y = _theAboveControl.Location.Y + _theAboveControl.Size.Height + _theAboveControl.Margin.Bottom + ContainerControl.Margin.Top;
				}
				ContainerControl.Location = newPosition;
			}
		}

		/// <summary>
		/// Sets the container control to DockStyle.Fill if it is on a form together with only a DialogButtonBar
		/// or if it has no siblings; otherwise anchors it to the top, left and right.
		/// </summary>
		protected virtual void DockOrAnchor()
		{
            if( IsContainerControlOnFormWithDialogButtonBar() )
            {
                // Need this or all the child controls won't resize correctly when the form is resized.
                // May need to resize a parent control in order to get this to happen correctly.
                ContainerControl.Dock = DockStyle.Fill;
                // Need this to bring the control to the front in case there's already a control that's docked to the bottom of the form.
                ContainerControl.BringToFront();
            }
            else
            {
                if( ControlHasSiblings() )
                {
                    ContainerControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                }
                else
                {
                    ContainerControl.Dock = DockStyle.Fill;
                }
            }
		}

        private bool IsContainerControlOnFormWithDialogButtonBar()
        {
            bool isContainerControlOnFormWithDialogButtonBar = false;

            Control parent = ContainerControl.Parent;
            // The ContainerControl is on a form and the form only contains the ContainerControl and a DialogButtonBar.
            if( parent is Form && parent.Controls.Count == 2 )
            {
                // Need to verify that the Form has a DialogButtonBar.
                foreach( Control parentControl in parent.Controls )
                {
                    if( ! object.ReferenceEquals( parentControl, ContainerControl ) )
                    {
                        if( parentControl is DialogButtonBar )
                        {
                            isContainerControlOnFormWithDialogButtonBar = true;
                            break;
                        }
                    }
                }
            }

            return isContainerControlOnFormWithDialogButtonBar;
        }
		#endregion Control Container Formatting Methods

		#region Helper Methods
		/// <summary>
		/// Test if the control is located among a set of controls.
		/// </summary>
		/// <returns>True if the control has at least one sibling.</returns>
		protected bool ControlHasSiblings()
		{
			return ContainerControl.Parent.Controls.Count > 1;
		}

		/// <summary>
		/// This method is in terms of checking the number of rows in a table layout, and calculating
		/// the new layout height with the new given container control heights.
		/// </summary>
		/// <param name="tableLayoutPanel"></param>
		protected static int GetCalculatedTableLayoutPanelHeight( TableLayoutPanel tableLayoutPanel )
		{
			int height = 0;
			ArrayList foundControls = new ArrayList();
			// Retrieve minimum height for each row contained in this table layout.
			List<int> rowHeights = new List<int>( tableLayoutPanel.RowCount );
			for( int rowIndex = 0; rowIndex < tableLayoutPanel.RowCount; ++rowIndex )
			{
				int rowHeight = GetTableLayoutPanelRowHeight( tableLayoutPanel, foundControls, rowIndex, ref rowHeights );
				height += rowHeight;
			}
			height += tableLayoutPanel.Padding.Top + tableLayoutPanel.Padding.Bottom;
			return height;
		}

		/// <summary>
		/// This method get the minimum height for the given row in this TableLayoutPanel
		/// </summary>
		/// <param name="tableLayoutPanel"></param>
		/// <param name="row"></param>
		/// <returns></returns>
		protected static int GetTableLayoutPanelRowHeight( TableLayoutPanel tableLayoutPanel,
														   ArrayList foundControls,
														   int row,
														   ref List<int> rowHeights )
		{
			int rowHeight = TableLayoutOrganizerConfiguration.MinimumRowHeight;
			for( int columnIndex = 0; columnIndex < tableLayoutPanel.ColumnCount; ++ columnIndex )
			{
				Control control = tableLayoutPanel.GetControlFromPosition( columnIndex, row );
				if ( control == null || foundControls.Contains( control ) || IsSkippingOverControlWithRowSpan( row, control, tableLayoutPanel ))
				{
					continue;
				}
				foundControls.Add( control );
				// Use the control's preferred height unless the control is vertically stretchable,
				// in which case its current height is used.
				int uncorrectedHeight;
				if ( ! TableLayoutOrganizerHelper.IsControlVerticallyStretchable( control ) )
				{
					uncorrectedHeight = control.PreferredSize.Height;
				}
				else
				{
					uncorrectedHeight = control.Size.Height;
				}
                int correctedHeight = uncorrectedHeight;
				// If the control spans more than one row, then correct for preceding rows that are loaded height first with other single-span controls.
                if (tableLayoutPanel.GetRowSpan(control) > 1)
				{
					int firstSpannedRowIndex = tableLayoutPanel.GetRow( control );
					// The current row's height hasn't been set yet, so start subtracting from (row - 1).
					for (int spannedRowIndex = row - 1; spannedRowIndex >= firstSpannedRowIndex; spannedRowIndex--)
					{
						correctedHeight -= rowHeights[spannedRowIndex];
					}
				}
				int controlHeight =  correctedHeight + control.Margin.Top + control.Margin.Bottom + control.Padding.Top + control.Padding.Bottom;
				if ( controlHeight > rowHeight)
				{
					// assign new height to row if greater than default
					rowHeight = controlHeight;
				}
			}
			rowHeights.Add( rowHeight );
			return rowHeight;
		}

		/// <summary>
		/// Check if a row in a Table Layout Panel is skipping over control that has a row span.
		/// When a control spans multiple rows, the row height is only set on the first row that contains the control.
		/// </summary>
		/// <param name="rowIndex">The row to check for a control with a row span.</param>
		/// <param name="control"></param>
		/// <param name="tableLayoutPanel"></param>
		/// <returns></returns>
		static bool IsSkippingOverControlWithRowSpan( int rowIndex, Control control, TableLayoutPanel tableLayoutPanel )
		{
			return TableLayoutOrganizerHelper.IsSkippingOverControlWithRowSpan( rowIndex, control, tableLayoutPanel );
		}
		#endregion Helper Methods
	}

	#region Container Control Formatter
	/// <summary>
	/// A class that creates a specific container formatter based on the type of control that it gets.
	/// </summary>
	public static class ContainerFormatterFactory
	{
		public static ContainerFormatter CreateContainerFormatter( Control control )
		{
			ContainerFormatter controlFormatter = null;
			if( control is TableLayoutPanel )
			{
				controlFormatter = new TableLayoutPanelContainerFormatter( (TableLayoutPanel) control );
			}
			else if( control is GroupBox )
			{
				controlFormatter = new GroupBoxContainerFormatter( (GroupBox) control);
			}
            else if( control is DialogButtonBar )
            {
                controlFormatter = new DialogButtonBarContainerFormatter( (DialogButtonBar) control );
            }
			else
			{
				controlFormatter = new ContainerFormatter( control );
			}
			return controlFormatter;
		}
	}

    /// <summary>
    /// A class that formats a DialogButtonBar control to fit on a FlowLayoutPanel.
    /// </summary>
    public class DialogButtonBarContainerFormatter : ContainerFormatter
    {
        public DialogButtonBarContainerFormatter( DialogButtonBar control )
            : base( control )
        {
        }

        protected override void SetMarginsAndPadding()
        {
            SetControlMarginsAndPadding
                    ( TableLayoutOrganizerConfiguration.ZeroPadding,
                      TableLayoutOrganizerConfiguration.DialogButtonBarPadding );
        }

        protected override void DockOrAnchor()
        {
            if( ContainerControl.Parent is Form )
            {
                ContainerControl.Dock = DockStyle.Bottom;
            }
            else
            {
                base.DockOrAnchor();   
            }
        }

        protected override void SetHeight()
        {
            if ( ! ( ContainerControl.Parent is Form ) )
            {
                // if on a page, let it autosize to the controls on it (2 buttons)
                base.SetHeight();
            }
        }
    }

	/// <summary>
	/// A class that renders a GroupBox to be FlowLayoutPanel compatible.
	/// </summary>
	public class GroupBoxContainerFormatter : ContainerFormatter
	{
		public GroupBoxContainerFormatter( GroupBox control )
			: base ( control )
		{
		}

		protected override void SetMarginsAndPadding()
		{
			if ( ControlHasSiblings() && !IsBottommostControl )
			{
				SetControlMarginsAndPadding
						( TableLayoutOrganizerConfiguration.SiblingControlsBottomMargin,
						  TableLayoutOrganizerConfiguration.GroupBoxPadding );
			}
			else
			{
				SetControlMarginsAndPadding
						( TableLayoutOrganizerConfiguration.ZeroPadding,
						  TableLayoutOrganizerConfiguration.GroupBoxPadding );
			}
		}

		/// <summary>
		/// The GroupBox must have its title height taken into account.
		/// </summary>
		protected override void SetHeight()
		{
			base.SetHeight();
		}
	}
	#endregion Container Control Formatter
}
