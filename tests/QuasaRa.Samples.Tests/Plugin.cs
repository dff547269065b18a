using System.Linq;
using Silverlight;
using Xunit;

// The host's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuasaRa.Samples.Tests
{
    internal static class Plugin
    {
        internal static string Start(string strInitParams = "") => PluginHost.Start(typeof(App).Assembly.Location, strInitParams);

        /// <summary>
        /// Plays the lines in order; returns what the last one printed.
        /// </summary>
        internal static string Input(params string[] astrLines) => astrLines.Aggregate("", (strLast, strLine) => PluginHost.Input(strLine));
    }
}
