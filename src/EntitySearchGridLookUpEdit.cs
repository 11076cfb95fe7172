/*
 * Extends the labeled grid lookup with a "..." search button that opens an entity search dialog
 * and puts the chosen entity into the lookup. Layout, error padding and read-only handling each
 * call the base version first and then account for the search button to the right of the optional
 * add button. The dialog gets this control's search item, search attributes, add-on-the-fly
 * operation and, if set, help context id.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms.XPO;
using System.Collections.Generic;

namespace BrariVan.Application.Framework.WinForms {
  public class EntitySearchGridLookUpEdit : BrariVanLabeledXpoGridLookUpEdit, IReadOnlyCapable {

    /// <summary>
    /// Sentinel meaning no help context id was set; a dialog never receives this value.
    /// </summary>
    private const int EmptyHelpContextId = -1;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button searchButton;

    #region BrariVan Properties

    private EntitySearchItem _entitySearchItem;
    public EntitySearchItem EntitySearchItem {
      get { return this._entitySearchItem; }
      set { this._entitySearchItem = value; }
    }

    private Dictionary<string, object> _searchAttributes;
    public Dictionary<string, object> SearchAttributes {
      get { return this._searchAttributes; }
      set { this._searchAttributes = value; }
    }

    private int _helpContextId = EmptyHelpContextId;
    [Category("Behavior")]
    [Description("This is the context sensitive help map id for form level help.")]
    [Browsable(true)]
    [DefaultValue(EmptyHelpContextId)]
    public int HelpContextId {
      get { return this._helpContextId; }
      set { this._helpContextId = value; }
    }

    #endregion

    #region Accessibility Properties

    [Category("Accessibility")]
    [Browsable(true)]
    public string ButtonAccessibleName {
      set { this.searchButton.AccessibleName = value; }
      get { return this.searchButton.AccessibleName; }
    }

    [Category("Accessibility")]
    [Browsable(true)]
    public string ButtonAccessibleDescription {
      set { this.searchButton.AccessibleDescription = value; }
      get { return this.searchButton.AccessibleDescription; }
    }

    [Category("Accessibility")]
    [Browsable(true)]
    public string ButtonAccessibleDefaultActionDescription {
      set { this.searchButton.AccessibleDefaultActionDescription = value; }
      get { return this.searchButton.AccessibleDefaultActionDescription; }
    }

    [Category("Accessibility")]
    [Browsable(true)]
    public AccessibleRole ButtonAccessibleRole {
      set { this.searchButton.AccessibleRole = value; }
      get { return this.searchButton.AccessibleRole; }
    }

    #endregion

    public EntitySearchGridLookUpEdit() {
      InitializeComponent();
      // Positions the search button immediately, without waiting for the first layout pass.
      LayoutControls();
    }

    #region Overrides

    protected override void LayoutControls() {
      base.LayoutControls();
      if (this.HasControlAssigned && this.addOnTheFlyButton != null) {
        // The grid still spans the full width only when the base reserved nothing. For a width of
        // 220 it becomes 220 - (22 + 2) = 196, and the search button goes to 196 + 0 + 2 = 198.
        if (this.gridLookUpEdit.Width == this.Width) {
          this.gridLookUpEdit.Width = this.gridLookUpEdit.Width - (this.searchButton.Width + this.searchButton.Margin.Left);
        }      
        int x = this.gridLookUpEdit.Width + base.AddOnTheFlyTotalWidth() + this.searchButton.Margin.Left;
        int y = this.searchButton.Location.Y;
        this.searchButton.Location = new System.Drawing.Point(x, y);
      }      
    }    

    public override int ErrorIconPadding {
      get {                
        // Adds the search button's width and margin to the base padding; with no add button that
        // is 2 + 22 + 2 = 26.
        return base.ErrorIconPadding + this.searchButton.Width + this.searchButton.Margin.Left;        
      }      
    }
    #region IReadOnlyCapable Members

    [DefaultValue(false)]
    [Category("Behavior")]
    [Browsable(true)]
    public override bool ReadOnly {
      get {
        return base.ReadOnly;
      }
      set {
        base.ReadOnly = value;        
        // Read-only also disables the search button, after the base has updated the grid and the
        // add button.
        this.searchButton.Enabled = !value;
      }
    }
    #endregion
    #endregion

    #region Event Handlers

    private void searchButton_Click(object sender, EventArgs e) {
      // Clicking does nothing until EntitySearchItem is set.
      if (this.EntitySearchItem != null) {
        using (EntitySearchDialog dlg = new EntitySearchDialog()) {
          dlg.EntitySearchItem = this.EntitySearchItem;
          dlg.AddOnTheFlySecurableOperation = this.AddOnTheFlySecurableOperation;
          dlg.SearchAttributes = this.SearchAttributes;

          if (this.HelpContextId != EmptyHelpContextId) {
            dlg.HelpContextId = this.HelpContextId;
          }
          if (dlg.ShowDialog() == DialogResult.OK) {
            if (dlg.EntitySearchItem.ShowNewButtonOnEntitySearchDialog) {
              // When the dialog's search item has ShowNewButtonOnEntitySearchDialog set, the
              // lookup reloads its data before the selected entity is assigned.
              LookUpEdit.RefreshData();
            }            
            LookUpEdit.SelectedItem = dlg.SelectedEntity;
          }
        }
      }
    }

    #endregion
    #region Designer-generated code

    protected override void Dispose(bool disposing) {
      if (disposing && (this.components != null)) {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Adjusts the base designer's grid size and add button position so the added search button
    /// fits at x = 200.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.searchButton = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // gridLookUpEdit
      // 
      this.gridLookUpEdit.Margin = new System.Windows.Forms.Padding(0);
      this.gridLookUpEdit.Size = new System.Drawing.Size(176, 20);
      // 
      // addOnTheFlyButton
      // 
      this.addOnTheFlyButton.Location = new System.Drawing.Point(178, 15);
      // 
      // searchButton
      //       
      this.searchButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.searchButton.Location = new System.Drawing.Point(200, 15);
      this.searchButton.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
      this.searchButton.Name = "searchButton";
      this.searchButton.Size = new System.Drawing.Size(22, 20);
      this.searchButton.TabIndex = 3;
      this.searchButton.Text = "...";
      this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
      // 
      // EntitySearchLookUpEdit
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.searchButton);
      this.Name = "EntitySearchLookUpEdit";
      this.Size = new System.Drawing.Size(220, 35);
      this.Controls.SetChildIndex(this.searchButton, 0);
      this.Controls.SetChildIndex(this.gridLookUpEdit, 0);
      this.Controls.SetChildIndex(this.addOnTheFlyButton, 0);
      ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit.Properties)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
