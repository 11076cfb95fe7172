/*
 * Pairs the inherited labeled look-up edit with a "..." search button that opens an entity search
 * dialog and puts the chosen entity into the list. Setting EntitySearchItem also looks up
 * CreateEntityCommand in the item's module commands by CreateCommandName. LayoutControls narrows
 * the look-up edit by the button's width plus left margin when it spans the whole control, then
 * places the button after the edit and the add-on-the-fly area. For example, width 220, button 22
 * and margin 2 give an edit width of 196 and a button x of 198 plus AddOnTheFlyTotalWidth().
 * ErrorIconPadding adds the same width so the error icon sits past the button, ReadOnly disables
 * the button, and a HelpContextId of -1 means no help id.
 */
namespace BrariVan.Application.Framework.WinForms{using System;using System.Collections.Generic;using System.ComponentModel;using BrariVan.Application.Framework.AOM;public partial class EntitySearchLookUpEdit:BrariVanLabeledLookUpEdit,IReadOnlyCapable{private const int EntitySearchComboBoxLengthDifference=35;private const int EmptyHelpContextId=-1;private EntitySearchItem _entitySearchItem;private Dictionary<string,object> _searchAttributes;[DefaultValue(EmptyHelpContextId)]
[Category("Behavior")]
[Browsable(true)]
[Description("This is the context sensitive help map id for form level help.")]
public int HelpContextId{get{return _helpContextId;}set{_helpContextId=value;}}[Browsable(true)]
[Category("Accessibility")]
public string ButtonAccessibleName{get{return searchButton.AccessibleName;}set{searchButton.AccessibleName=value;}}[Category("Accessibility")]
[Browsable(true)]
public string ButtonAccessibleDescription{get{return searchButton.AccessibleDescription;}set{searchButton.AccessibleDescription=value;}}[Browsable(true)]
[Category("Accessibility")]
public string ButtonAccessibleDefaultActionDescription{get{return searchButton.AccessibleDefaultActionDescription;}set{searchButton.AccessibleDefaultActionDescription=value;}}[Category("Accessibility")]
[Browsable(true)]
public System.Windows.Forms.AccessibleRole ButtonAccessibleRole{get{return searchButton.AccessibleRole;}set{searchButton.AccessibleRole=value;}}private int _helpContextId=EmptyHelpContextId;public EntitySearchItem EntitySearchItem{get{return _entitySearchItem;}set{_entitySearchItem=value;if(_entitySearchItem!=null){var module=EntitySearchItem.Module;this.CreateEntityCommand=(CreateEntityCommand)module.Commands[EntitySearchItem.CreateCommandName];}}}public Dictionary<string,object> SearchAttributes{get{return _searchAttributes;}set{_searchAttributes=value;}}public EntitySearchLookUpEdit(){InitializeComponent();LayoutControls();}protected override void LayoutControls(){base.LayoutControls();if(HasControlAssigned){if(addOnTheFlyButton!=null){if(this.lookUpEdit.Width==this.Width){this.lookUpEdit.Width=this.lookUpEdit.Width-(this.searchButton.Width+this.searchButton.Margin.Left);}int x=(this.lookUpEdit.Width+this.AddOnTheFlyTotalWidth())+this.searchButton.Margin.Left;int y=this.searchButton.Location.Y;var point=new System.Drawing.Point(x,y);this.searchButton.Location=point;}}}public override int ErrorIconPadding{get{return base.ErrorIconPadding+this.searchButton.Width+this.searchButton.Margin.Left;}}[Category("Behavior")]
[DefaultValue(false)]
[Browsable(true)]
public override bool ReadOnly{get{return base.ReadOnly;}set{base.ReadOnly=value;this.searchButton.Enabled=!value;}}
#region private overrides
/// <summary>
/// Does nothing without an EntitySearchItem. The dialog is disposed when the block exits, and it
/// only gets a help id when one is set. After OK, a missing entity is added to an IBindingList data
/// source before it is selected, so the selection has an item to match. If the data source is not
/// an IBindingList, the chosen entity is dropped.
/// </summary>
private void searchButton_Click(object sender,EventArgs e){if(EntitySearchItem==null){return;}using(EntitySearchDialog dialog=new EntitySearchDialog()){dialog.EntitySearchItem=EntitySearchItem;dialog.AddOnTheFlySecurableOperation=AddOnTheFlySecurableOperation;dialog.SearchAttributes=SearchAttributes;if(HelpContextId!=EmptyHelpContextId){dialog.HelpContextId=HelpContextId;}if(dialog.ShowDialog()==System.Windows.Forms.DialogResult.OK){IBindingList bl=DataSource as IBindingList;if(bl!=null){if(!bl.Contains(dialog.SelectedEntity)){bl.Add(dialog.SelectedEntity);}LookUpEdit.SelectedItem=dialog.SelectedEntity;}}}}
#endregion
}}
