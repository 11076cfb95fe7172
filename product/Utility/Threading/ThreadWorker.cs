using System;
using System.Threading;

namespace BrariVan.Utility.Threading
{
    /// <summary>Work that a ThreadWorker runs on its thread.</summary>
    public interface IThreadable
    {
        void Run(ThreadWorker threadWorker);
    }

    /// <summary>
    /// Runs an IThreadable on a background thread; the work polls IsAbortRequested and may stop itself
    /// through AbortExecution. WorkerThreadFinishedEvent is raised (on the worker thread) when it ends.
    /// </summary>
    public class ThreadWorker
    {
        private readonly IThreadable _threadable;
        private volatile bool _isAbortRequested;
        private Thread _thread;

        public ThreadWorker(IThreadable threadable)
        {
            _threadable = threadable;
        }

        public event EventHandler<ThreadFinishedEventArgs> WorkerThreadFinishedEvent;

        public bool IsAbortRequested
        {
            get { return _isAbortRequested; }
        }

        public void Start()
        {
            _thread = new Thread(Execute);
            _thread.IsBackground = true;
            _thread.Start();
        }

        /// <summary>Asks the work to stop.</summary>
        public void RequestAbort()
        {
            _isAbortRequested = true;
        }

        /// <summary>Called by the work itself: ends it now, as aborted.</summary>
        public void AbortExecution()
        {
            throw new OperationCanceledException();
        }

        private void Execute()
        {
            try
            {
                _threadable.Run(this);
            }
            catch (OperationCanceledException)
            {
            }
            EventHandler<ThreadFinishedEventArgs> handler = WorkerThreadFinishedEvent;
            if (handler != null)
            {
                handler(this, new ThreadFinishedEventArgs());
            }
        }
    }

    /// <summary>Raised when a ThreadWorker's work has ended (done or aborted).</summary>
    public class ThreadFinishedEventArgs : EventArgs
    {
    }
}
