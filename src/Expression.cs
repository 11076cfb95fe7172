/*
 * Holds one parsed filter condition: its comparison operator, its value text, and the operator
 * that joins it to the next condition. ParseColumnFilter creates these in order and leaves the
 * join null on the last one.
 */
namespace BrariVan.Application.Framework.WinForms
{
    public class Expression
    {
        private ExpressionOperator _conditionOperator;
        private ExpressionOperator _joinOperator;
        private string _value;

        public Expression(ExpressionOperator conditionOperator, string value, ExpressionOperator joinOperator)
        {
            this._conditionOperator = conditionOperator;
            this._joinOperator = joinOperator;
            this._value = value;
        }

        public ExpressionOperator Join
        {
            get
            {
                return this._joinOperator;
            }
        }

        public ExpressionOperator Operator
        {
            get
            {
                return this._conditionOperator;
            }
        }

        public string Value
        {
            get
            {
                return this._value;
            }
        }

        /// <summary>
        /// A null operator prints as empty text, and operators print their localized display text
        /// rather than their filter value.
        /// </summary>
        public override string ToString()
        {
            return string.Concat(new object[] { this._conditionOperator, " ", this._value, " ", this._joinOperator });
        }
    }
}
