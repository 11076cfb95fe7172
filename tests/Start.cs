using System;
using System.IO;
using BrariVan.Application.Framework.AOM;
using BrariVan.Example;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BrariVan.Tests
{
    /// <summary>
    /// Starts the example once per test run, on a new database file, as the start does.
    /// </summary>
    public static class Start
    {
        private static MainWindow _window;

        public static MainWindow Window
        {
            get
            {
                if (_window == null)
                {
                    string file = Path.Combine(Path.GetTempPath(), "brarivan-tests-" + Guid.NewGuid().ToString("N") + ".db");
                    Environment.SetEnvironmentVariable("BRARIVAN_DB", file);
                    _window = Program.Start();
                }
                return _window;
            }
        }
    }
}
