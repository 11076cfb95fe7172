namespace BrariVan.Application.Framework.WinForms{partial class EntitySearchLookUpEdit{private System.ComponentModel.IContainer components;protected override void Dispose(bool disposing){if(disposing&&(components!=null)){components.Dispose();}base.Dispose(disposing);}
#region Component Designer generated code
private void InitializeComponent(){this.components=new System.ComponentModel.Container();this.searchButton=new System.Windows.Forms.Button();this.lookUpEdit.Properties.BeginInit();this.SuspendLayout();//
// lookUpEdit
//
this.lookUpEdit.Margin=new System.Windows.Forms.Padding(0);this.lookUpEdit.Size=new System.Drawing.Size(176,20);//
// addOnTheFlyButton
//
this.addOnTheFlyButton.Location=new System.Drawing.Point(178,15);//
// searchButton
//
this.searchButton.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Right)));this.searchButton.Location=new System.Drawing.Point(200,15);this.searchButton.Margin=new System.Windows.Forms.Padding(2,0,0,0);this.searchButton.Name="searchButton";this.searchButton.Size=new System.Drawing.Size(22,20);this.searchButton.TabIndex=3;this.searchButton.Text="...";this.searchButton.Click+=new System.EventHandler(this.searchButton_Click);//
// EntitySearchLookUpEdit
//
this.AutoScaleDimensions=new System.Drawing.SizeF(6F,13F);this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;this.Controls.Add(this.searchButton);this.Name="EntitySearchLookUpEdit";this.Size=new System.Drawing.Size(220,EntitySearchComboBoxLengthDifference);this.Controls.SetChildIndex(this.searchButton,0);this.Controls.SetChildIndex(this.lookUpEdit,0);this.Controls.SetChildIndex(this.addOnTheFlyButton,0);this.lookUpEdit.Properties.EndInit();this.ResumeLayout(false);}
#endregion
private System.Windows.Forms.Button searchButton;}}
