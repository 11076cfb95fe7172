using System;
using BrariVan.Application.Framework.AOM;
using BrariVan.Core.DataAccess;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// A temporary command for prototyping entity creation.
    /// </summary>
    public abstract class CreateEntityCommand : ApplicationCommand
    {
        public CreateEntityCommand(ApplicationModule module)
            : base(module)
        {
        }

        private object _newEntity = null;
        /// <summary>
        /// Gets or sets the entity object.
        /// </summary>
        public object NewEntity
        {
            get { return _newEntity; }
            set { _newEntity = value; }
        }

        private object _newEntityInfo = null;
        /// <summary>
        /// Gets or sets the info entity object.
        /// </summary>
        public object NewEntityInfo
        {
            get { return _newEntityInfo; }
            set { _newEntityInfo = value; }
        }

        private string _entityName = null;
        /// <summary>
        /// Gets or sets the entity name.
        /// </summary>
        public string EntityName
        {
            get { return _entityName; }
            set { _entityName = value; }
        }

        /// <summary>
        /// Retreive updated InfoObject identified according to ID.
        /// To be used mostly by creation commands that return Info objects.
        /// </summary>
        /// <param name="Id">Unique entity ID.</param>
        /// <returns>the entity info object.</returns>
        protected object RefreshInfoObject(int Id)
        {
            object result = null;

            DBSession dbSession = DBSession.OpenNew(TDE.Credentials);
            try
            {
                using (dbSession = dbSession.Connect())
                {
                    result = GetInfoObject(dbSession, Id);
                }
            }
            finally
            {
                dbSession.Close();
            }
            return result;
        }

        protected virtual object GetInfoObject(DBSession dbSession, int Id)
        {
            throw new NotImplementedException();
        }

        protected override void InitiateExecuteCore(object source, CommandExecutionEventArgs args)
        {
            using (new WaitCursor())
            {
                base.InitiateExecuteCore(source, args);
            }
        }
    }
}
