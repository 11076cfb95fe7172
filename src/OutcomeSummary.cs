/*
 * Holds one row of an action outcome report: the entity name, the outcome, the reason and free
 * text. Its Outcome and Reason property names match the field names that ActionOutcomeDialog
 * checks while painting cells, so a list of these rows shows localized labels.
 */
using BrariVan.Application.Framework.AOM;

namespace BrariVan.Application.Framework.WinForms
{
    public class OutcomeSummary
    {

        private string _entityName;
        private Outcome _outcome;
        private Reason _reason;
        private string _description;

        public string EntityName
        {
            get { return _entityName; }
            set { _entityName = value; }
        }

        public Outcome Outcome
        {
            get { return _outcome; }
            set { _outcome = value; }
        }
        public Reason Reason
        {
            get { return _reason; }
            set { _reason = value; }
        }
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public OutcomeSummary(string entityName, Outcome outcome, Reason reason, string description)
        {
            _entityName = entityName;
            _outcome = outcome;
            _reason = reason;
            _description = description;
        }

    }
}
