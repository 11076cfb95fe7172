/*
 * Lets the user pick an hourly, daily, weekly or monthly recurrence and keeps one matching detail
 * panel visible. An assigned Recurrence is only stored at first; BindPanelToData later reads its
 * Frequency, checks the matching radio button, shows the matching child panel and hands the same
 * object to every child. Each radio button's handler writes the new frequency into that object and
 * switches the visible panel. Reading Recurrence asks the visible child, so the result reflects
 * that panel's edits.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BrariVan.Core.BOM.Common;
using BrariVan.Core.BOM.Common.ScheduledTasks;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Recurrence information such as Hourly, Daily, Weekly and Monthly information.
    /// </summary>
    public partial class RecurrenceControl : BrariVanPanel, IRecurrenceControl
    {
        /// <summary>
        /// The recurrence being edited; when null, the handlers only switch panels and the children
        /// receive no recurrence.
        /// </summary>
        Recurrence _recurrence;

        /// <summary>
        /// Gets the recurrence of the visible recurrence control, or sets the recurrence to display.
        /// </summary>
        public Recurrence Recurrence
        {
            get
            {
                // Uses the visible IRecurrenceControl child, which ConfigureFrequencyControls
                // arranges by hiding all but one, else the one matching the checked frequency.
                return GetVisibleRecurrenceControl().Recurrence;
            }
            set
            {
                // Nothing is shown until BindPanelToData runs, so assigning after binding does not
                // refresh the children.
                _recurrence = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of <see cref="RecurrenceControl"/> class.
        /// </summary>
        public RecurrenceControl()
        {
            InitializeComponent();
        }

        void hourlyRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            var hourlyRadioButton = (BrariVanRadioButton)sender;
            // CheckedChanged also fires on unchecking; this guard lets only the newly checked
            // button act, so the unchecking in ConfigureFrequencyControls causes no further work.
            if (hourlyRadioButton.Checked)
            {
                if (_recurrence != null)
                {
                    _recurrence.Frequency = FrequencyType.Hourly;
                }
                this.ConfigureFrequencyControls(hourlyRadioButton, hourlyRecurrenceControl);
            }
            
        }

        void dailyRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            var dailyRadioButton = (BrariVanRadioButton)sender;
            if (dailyRadioButton.Checked)
            {
                if (_recurrence != null)
                {
                    _recurrence.Frequency = FrequencyType.Daily;
                }
                this.ConfigureFrequencyControls(dailyRadioButton, dailyRecurrenceControl);
            }
        }

        void weeklyRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            var weeklyRadioButton = (BrariVanRadioButton)sender;
            if (weeklyRadioButton.Checked)
            {
                if (_recurrence != null)
                {
                    _recurrence.Frequency = FrequencyType.Weekly;
                }
                this.ConfigureFrequencyControls(weeklyRadioButton, weeklyRecurrenceControl);
            }
        }

        void monthlyRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            var monthlyRadioButton = (BrariVanRadioButton)sender;
            if (monthlyRadioButton.Checked)
            {
                if (_recurrence != null)
                {
                    _recurrence.Frequency = FrequencyType.Monthly;
                }
                this.ConfigureFrequencyControls(monthlyRadioButton, monthlyRecurrenceControl);
            }
        }

        /// <summary>
        /// Activates / de-activate controls related to the passed in <see cref="BrariVanRadioButton"/>.
        /// </summary>
        /// <param name="sender">The selected <see cref="BrariVanRadioButton"/> control.</param>
        /// <param name="recurrenceControl">The recurrence control associated with the specifed<see cref="BrariVanRadioButton"/> control.</param>
        /// <param name="initialize">Intialize other peripheral controls.</param>
        void ConfigureFrequencyControls(BrariVanRadioButton sender, Control recurrenceControl, bool initialize = false)
        {
            // If the sender was unchecked, this raises its handler, which re-enters this method
            // without initialize and switches panels first; the outer call then repeats the loops
            // and initializes. Example: binding a Weekly recurrence while Hourly is checked runs
            // the weekly handler inside this line.
            sender.Checked = true;

            // Unchecking is done by hand across radioButtonPanel, so only one frequency stays
            // checked even when set from code.
            foreach (var button in radioButtonPanel.Controls
                                                    .Cast<Control>()
                                                    .Where(button => button is BrariVanRadioButton && button != sender))
            {
                ((BrariVanRadioButton)button).Checked = false;
            }


            if (recurrenceControl != null)
            {
                // Only direct children implementing IRecurrenceControl are considered; each is
                // also cast to BrariVanPanel when initializing.
                foreach (var recurrence in Controls.Cast<Control>().Where(recurrence => recurrence is IRecurrenceControl))
                {
                    recurrence.Visible = recurrence == recurrenceControl;

                    // Every child, hidden or not, gets the parent form and the same _recurrence
                    // object, so a later frequency switch shows a panel already bound to it.
                    if (initialize)
                    {
                        ((BrariVanPanel)recurrence).ParentBrariVanForm = this.ParentBrariVanForm;

                        if (_recurrence != null)
                        {
                            ((IRecurrenceControl)recurrence).Recurrence = _recurrence;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the visible <see cref="IRecurrenceControl"/> control.
        /// </summary>
        IRecurrenceControl GetVisibleRecurrenceControl()
        {
            // Returns the first visible IRecurrenceControl in Controls order, or the control matching
            // the checked frequency when none is visible (for example while the form is not shown).
            return (IRecurrenceControl)(Controls.Cast<Control>()
                                               .FirstOrDefault(recurrence => (recurrence as IRecurrenceControl) != null && recurrence.Visible)
                                        ?? (monthlyRadioButton.Checked ? (Control)monthlyRecurrenceControl
                                            : weeklyRadioButton.Checked ? (Control)weeklyRecurrenceControl
                                            : dailyRadioButton.Checked ? (Control)dailyRecurrenceControl
                                            : (Control)hourlyRecurrenceControl));
        }

        /// <summary>
        /// Load a frequency type <see cref="RadioButton"/>s.
        /// </summary>
        void InitializeFrequencyControls()
        {
            // A null _recurrence is replaced by a fresh Recurrence only to read its default
            // Frequency; that object is not stored, so the children receive nothing.
            switch ((_recurrence ?? new Recurrence()).Frequency)
            {
                case FrequencyType.Hourly:
                    ConfigureFrequencyControls(hourlyRadioButton, hourlyRecurrenceControl, true);
                    break;

                case FrequencyType.Daily:
                    ConfigureFrequencyControls(dailyRadioButton, dailyRecurrenceControl, true);
                    break;

                case FrequencyType.Weekly:
                    ConfigureFrequencyControls(weeklyRadioButton, weeklyRecurrenceControl, true);
                    break;

                case FrequencyType.Monthly:
                    ConfigureFrequencyControls(monthlyRadioButton, monthlyRecurrenceControl, true);
                    break;

                // For any other frequency no button or panel is changed, leaving Hourly checked as
                // the designer set it.
                default:
                    break;
            }
        }

        #region Infrastructure

        /// <summary>
        /// Binds the panel to its data and shows the frequency controls matching the current recurrence.
        /// </summary>
        protected override void BindPanelToData()
        {
            // The buttons and panels are set from _recurrence only here, after the base binding.
            base.BindPanelToData();
            InitializeFrequencyControls();
        }

        #endregion

    }
}
