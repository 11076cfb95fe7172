/*
 * Base for commands that look up an entity by a named key field, turning an
 * ObjectNotFoundException during execution into a null result instead of an error.
 */
using BrariVan.Application.Framework.AOM;
using BrariVan.Core.DataAccess;

namespace BrariVan.Application.Framework.WinForms
{
    public abstract class GetEntityFromDataRowCommand : ApplicationCommand
    {
        private string _keyField;
        public string KeyField
        {
            get { return _keyField; }
            set { _keyField = value; }
        }

        public FieldObject KeyFieldObject
        {
            // Builds a new FieldObject from KeyField on each read.
            get { return (new FieldObject(KeyField)); }
        }

        public GetEntityFromDataRowCommand(ApplicationModule module)
            : base(module)
        {
        }

        protected override void InitiateExecuteCore(object source, CommandExecutionEventArgs args)
        {
            try
            {
                ExecuteCore(source, args);
            }
            catch (ObjectNotFoundException)
            {
                base.Result = null;
            }
        }

    }
}
