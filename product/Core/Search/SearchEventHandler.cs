using System;
using System.Threading;

namespace BrariVan.Core.Search
{
    /// <summary>
    /// Runs a search on a worker thread; IsCompleted turns true when it has ended (Result or Error
    /// then holds its outcome). A wait dialog polls it.
    /// </summary>
    public class SearchEventHandler
    {
        private volatile bool _isCompleted;
        private object _result;
        private Exception _error;

        /// <summary>Starts the search at once.</summary>
        public SearchEventHandler(Func<object> search)
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    _result = search();
                }
                catch (Exception e)
                {
                    _error = e;
                }
                finally
                {
                    _isCompleted = true;
                }
            });
        }

        public bool IsCompleted
        {
            get { return _isCompleted; }
        }

        /// <summary>What the search returned; null until it is completed.</summary>
        public object Result
        {
            get { return _result; }
        }

        /// <summary>The exception the search ended with, if any.</summary>
        public Exception Error
        {
            get { return _error; }
        }
    }
}
