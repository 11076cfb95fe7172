using BrariVan.Core.BOM.Common;

namespace BrariVan.Application.Framework.WinForms
{
   public partial class DailyRecurrenceControl : BrariVanPanel, IRecurrenceControl
   {

      /// <summary>
      /// Gets or sets the schedule that is displayed.
      /// </summary>
      public BrariVan.Core.BOM.Common.Recurrence Recurrence { get { return _recurrence; } set { _recurrence = value; } }
      protected Recurrence _recurrence = new Recurrence(BrariVan.Core.BOM.Common.ScheduledTasks.FrequencyType.Daily);

      /// <summary>
      /// Constructor 
      /// </summary>
      public DailyRecurrenceControl()
      {
         InitializeComponent();
         //This is not part of InitializeComponent because it is overridden in the control.
         //Editing the InitilizeComponent does not remove the data from the localization spreadsheet, which causes errors.
         //To fix this, the code is included in the constructor but kept it as close to the InitializeComponent(). 
         startTimePicker.TimeEdit.Properties.EditMask = "t";
      }

      protected internal override void EndApplyMetadata()
      {
         base.EndApplyMetadata();
         bindingSource.DataSource = _recurrence;
      }
   }
}
