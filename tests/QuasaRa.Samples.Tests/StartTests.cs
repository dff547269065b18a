/*
 * Drives the plugin through its text host: each test starts it, feeds lines naming an element and
 * an event or property, and checks the printed screen.
 */
using Xunit;

namespace QuasaRa.Samples.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsMenuAndEachEntryShowsItsDemo()
        {
            string strScreen = Plugin.Start();
            foreach (string strEntry in "Dialog AutoCompleteBox HyperlinkButton MultiScaleImage DataPager StyleTemplate PlugInBrowser Update".Split(' '))
            {
                Assert.Contains("    TextBlock #_tb" + strEntry + ": ", strScreen);
            }
            Assert.EndsWith("    Border #_bdDemo\n", strScreen);

            foreach (string strDemo in "DataPager UpdateCheck AutoCompleteBox HyperlinkButton MultiScaleImage PlugInBrowser".Split(' '))
            {
                // Only UpdateCheck differs from its menu entry: clicking _tbUpdate shows
                // CwlbDemoUpdateCheck inside _bdDemo.
                Assert.Contains("#_bdDemo\n      CwlbDemo" + strDemo, Plugin.Input("_tb" + strDemo.Replace("Check", "") + " MouseLeftButtonUp"));
            }
        }

        [Fact]
        public void UnhandledErrorIsReportedToPageOnNextPass()
        {
            Plugin.Start();
            // Index -1 raises a null reference error, which shows up in the printout as a page
            // script call.
            string strScreen = Plugin.Input("_tbAutoCompleteBox MouseLeftButtonUp", "_cbAutoCompletionMode SelectedIndex -1");
            Assert.Contains("Eval: throw new Error(\"Unhandled Error in Silverlight Application Object reference not set", strScreen);
            // A later input still gets a screen back.
            Assert.Contains("[StartsWith]", Plugin.Input("_cbAutoCompletionMode SelectedIndex 8"));
        }
    }
}
