using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM.DAO;
using BrariVan.Application.Framework.BOM;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Licensing;
using BrariVan.Core.Security;
using BrariVan.Framework.ErrorHandling;

namespace BrariVan.Application.Framework.AOM
{
    /// <summary>
    /// The running application: who is signed in (Credentials, Session), what they may do (Security), what
    /// the licence allows (Licensing), the loaded modules and the active explorer and editor, and the
    /// dialogs shown to the user.
    /// </summary>
    /// <remarks>
    /// Start(userName) signs a user of the database in; LoadModule adds a module; setting ActiveExplorer
    /// shows a module's explorer; Exit (from the console window's closing) ends the run.
    /// </remarks>
    public static class TDE
    {
        private static bool _isRunning;
        private static SecurityCredentials _credentials;
        private static ClientSession _session = new ClientSession(null);
        private static SecurityService _security = new SecurityService(null);
        private static readonly LicenseService _licensing = new LicenseService(ProductName);
        private static readonly Dictionary<string, ApplicationModule> _modules = new Dictionary<string, ApplicationModule>();
        private static ApplicationExplorer _activeExplorer;
        private static IEditor _activeEditor;
        private static SharedDbConnection _sharedDbConnection;

        /// <summary>Raised by Exit before the run ends; a handler may cancel.</summary>
        public static event EventHandler<CancelableEventArgs> ApplicationExiting;

        /// <summary>Raised by Exit when the run ends.</summary>
        public static event EventHandler ApplicationExited;

        public static string ProductName
        {
            get { return "BrariVan"; }
        }

        public static bool IsRunning
        {
            get { return _isRunning; }
        }

        /// <summary>The signed-in user's credentials (null before Start).</summary>
        public static SecurityCredentials Credentials
        {
            get { return _credentials; }
        }

        public static ClientSession Session
        {
            get { return _session; }
        }

        public static SecurityService Security
        {
            get { return _security; }
        }

        public static LicenseService Licensing
        {
            get { return _licensing; }
        }

        /// <summary>The loaded modules by name.</summary>
        public static Dictionary<string, ApplicationModule> Modules
        {
            get { return _modules; }
        }

        /// <summary>
        /// The explorer the console window shows. Setting it brings its commands' state up to date (a command
        /// the user may not run is hidden).
        /// </summary>
        public static ApplicationExplorer ActiveExplorer
        {
            get { return _activeExplorer; }
            set
            {
                _activeExplorer = value;
                if (value != null)
                {
                    value.ExplorerCommands.ValidateCommandsState();
                }
            }
        }

        /// <summary>The editor window the user works in, if any.</summary>
        public static IEditor ActiveEditor
        {
            get { return _activeEditor; }
            set { _activeEditor = value; }
        }

        /// <summary>The folder where data of the signed-in user of this database is cached on this computer.</summary>
        public static string ClientDataCacheRootPath
        {
            get
            {
                string root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), ProductName);
                root = Path.Combine(Path.Combine(root, "ClientData"), Path.GetFileNameWithoutExtension(DataAccessFactory.DatabaseFile));
                return Path.Combine(root, _credentials == null ? "_" : _credentials.UserName);
            }
        }

        /// <summary>
        /// Signs in the user of the database of that name and starts the run. Throws
        /// UnauthorizedAccessException when the database has no such user.
        /// </summary>
        public static void Start(string userName)
        {
            if (_isRunning)
            {
                throw new InvalidOperationException("The application is already running.");
            }
            ApplicationUser user;
            DBSession session = DBSession.OpenNew(null);
            try
            {
                using (session.Connect())
                {
                    user = ApplicationUserDAO.FindByUserName(session, userName);
                }
            }
            finally
            {
                session.Close();
            }
            if (user == null)
            {
                throw new UnauthorizedAccessException("The database has no user named '" + userName + "'.");
            }
            _credentials = new SecurityCredentials(user.Id, user.UserName, user.FullName);
            _session = new ClientSession(_credentials);
            _security = new SecurityService(_credentials);
            _isRunning = true;
        }

        /// <summary>Adds the module to Modules.</summary>
        public static void LoadModule(ApplicationModule module)
        {
            _modules.Add(module.Name, module);
        }

        /// <summary>
        /// Ends the run unless a handler of ApplicationExiting cancels (then returns false): the other forms
        /// close, ApplicationExited is raised, the explorer is disposed, the modules unloaded, the user signed out.
        /// </summary>
        public static bool Exit()
        {
            var args = new CancelableEventArgs();
            if (ApplicationExiting != null)
            {
                ApplicationExiting(null, args);
            }
            if (args.Cancel)
            {
                return false;
            }
            if (ApplicationExited != null)
            {
                ApplicationExited(null, EventArgs.Empty);
            }
            if (_activeExplorer != null)
            {
                _activeExplorer.Dispose();
                _activeExplorer = null;
            }
            _activeEditor = null;
            _modules.Clear();
            CloseSharedDbConnection();
            _credentials = null;
            _session = new ClientSession(null);
            _security = new SecurityService(null);
            _isRunning = false;
            return true;
        }

        public static void ShowDialog(string text, string caption)
        {
            ShowDialog(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult ShowDialog(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }

        /// <summary>Shows the error's message (and that of the exception it wraps).</summary>
        public static void ShowErrorDialog(BaseException exception)
        {
            string text = exception.InnerException == null
                ? exception.Message
                : exception.Message + Environment.NewLine + Environment.NewLine + exception.InnerException.Message;
            MessageBox.Show(text, ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>Shows the error, told by the code, that the exception caused.</summary>
        public static void ShowErrorDialog(Exception exception, ErrorCode code)
        {
            ShowErrorDialog(new ApplicationErrorException(exception, code));
        }

        /// <summary>The connection to the database that the whole run shares (opened at the first call).</summary>
        public static IDbConnection GetSharedDbConnection()
        {
            if (_sharedDbConnection == null)
            {
                _sharedDbConnection = new SharedDbConnection(_credentials);
                _sharedDbConnection.Open();
            }
            return _sharedDbConnection;
        }

        /// <summary>Replaces the shared connection by a new one (after the old one was lost).</summary>
        public static void ReconnectSharedDbSession()
        {
            CloseSharedDbConnection();
            GetSharedDbConnection();
        }

        private static void CloseSharedDbConnection()
        {
            if (_sharedDbConnection != null)
            {
                _sharedDbConnection.Dispose();
                _sharedDbConnection = null;
            }
        }
    }
}
