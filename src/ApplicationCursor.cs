using System;
using System.Windows.Forms;
using BrariVan.Utility.Threading;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// ApplicationCursor class provides a base implementation for a ApplicationCursor.
    /// </summary>
    /// <remarks>
    /// Changes the cursor during the processing of specific operation.
    /// </remarks>
    public class ApplicationCursor : IDisposable, IThreadable
    {
        #region Protected Member

        protected Cursor _oldCursor;
        protected Cursor _newCursor;
        protected double _delayInterval;
        private System.Timers.Timer _delayTimer;
        private bool _delayTimerElapsed;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="newCursor">New cursor that will be used on this ApplicationCursor.</param>
        /// <param name="delayInterval">Delay interval.</param>
        public ApplicationCursor(Cursor newCursor, double delayInterval)
        {
            _newCursor = newCursor;
            _delayInterval = delayInterval;

            _oldCursor = Cursor.Current;
            Cursor.Current = _newCursor;
        }

        #endregion

        #region IThreadable Members

        /// <summary>
        /// Execute the actions in the new Thread.
        /// </summary>
        /// <param name="threadWorker">ThreadWorker instance.</param>
        public void Run(ThreadWorker threadWorker)
        {
            _delayTimer = new System.Timers.Timer(_delayInterval);
            _delayTimer.Elapsed += new System.Timers.ElapsedEventHandler(delayTimer_Elapsed);
            _delayTimer.Start();

            while (_delayTimerElapsed == false)
            {
                if (threadWorker.IsAbortRequested)
                {
                    threadWorker.AbortExecution();
                }
            }
        }

        /// <summary>
        /// Occurs when the worker thread execution has been finished.
        /// </summary>
        /// <param name="sender">ThreadWorker instance.</param>
        /// <param name="e">ThreadFinishedEventArgs instance with finish data.</param>
        private void worker_WorkerThreadFinishedEvent(object sender, ThreadFinishedEventArgs e)
        {
            Cursor.Current = _newCursor;
            System.Windows.Forms.Application.DoEvents();
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when delay timer has elapsed
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">ElapsedEventArgs instance.</param>
        private void delayTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            _delayTimerElapsed = true;
            _delayTimer.Stop();
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Release held resources by this ApplicationCursor.
        /// </summary>
        public void Dispose()
        {
            if (_delayTimer != null)
            {
                _delayTimer.Stop();
                _delayTimer.Dispose();
            }
            Cursor.Current = _oldCursor;
        }

        #endregion
    }
}
