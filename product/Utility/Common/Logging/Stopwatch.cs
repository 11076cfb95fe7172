namespace BrariVan.Utility.Common.Logging
{
    /// <summary>Measures elapsed time for timing logs; starts when created.</summary>
    public class Stopwatch
    {
        private readonly System.Diagnostics.Stopwatch _watch = System.Diagnostics.Stopwatch.StartNew();

        /// <summary>Stops the watch and returns it.</summary>
        public Stopwatch Stop()
        {
            _watch.Stop();
            return this;
        }

        public double ElapsedSeconds()
        {
            return _watch.Elapsed.TotalSeconds;
        }
    }
}
