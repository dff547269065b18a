/*
 * Walks the sample app through its demo pages, one per test, by feeding input lines and searching
 * the returned screen text. Each test calls Plugin.Start first, opens a demo with a mouse-up on
 * its text block, then sets properties or raises events by name and checks the printed
 * suggestions, list pages, viewport numbers, init parameters, navigation or update messages. The
 * update test also sets PluginHost's outcome fields to steer what the app reports.
 */
using System;
using System.IO;
using System.Linq;
using Silverlight;
using Xunit;

namespace QuasaRa.Samples.Tests
{
    public class DemoTests
    {
        [Fact]
        public void AutoCompleteBoxSuggestsByChosenModeAndCompletesText()
        {
            Plugin.Start();
            // The mode combo lists its modes and shows Contains as selected, so the first filter
            // ignores case and matches inside words.
            Assert.Contains("StartsWithOrdinalCaseSensitive [Contains]", Plugin.Input("_tbAutoCompleteBox MouseLeftButtonUp"));
            Assert.Contains("_acbDemo: blau [Blau | Dunkelblau | Himmelblau | Nachblau | Navyblau | Stahlblau]", Plugin.Input("_acbDemo Text blau"));
            Assert.Contains("_acbDemo: b [Bordeauxrot | Beige | Blau | Braun]", Plugin.Input("_cbAutoCompletionMode SelectedIndex 8", "_acbDemo Text b"));
            Assert.Contains("_acbDemo: Blau [Blau]", Plugin.Input("_cbAutoCompletionMode SelectedIndex 1", "_acbDemo Text Blau"));
            // Every colour stays listed for xyz, which fits FilterMode None, whose Matches accepts
            // any item.
            Assert.Contains("_acbDemo: xyz [Bordeauxrot | Beige", Plugin.Input("_cbAutoCompletionMode SelectedIndex 7", "_acbDemo Text xyz"));
            // With completion on, Hi becomes Himmelblau, the first suggestion starting with Hi;
            // with it off the text stays as typed.
            Assert.Contains("_acbDemo: Himmelblau [", Plugin.Input("_chkTextComplete IsChecked True", "_acbDemo Text Hi"));
            Assert.Contains("_acbDemo: Hi [", Plugin.Input("_chkTextComplete IsChecked False", "_acbDemo Text Hi"));
        }

        [Fact]
        public void DataPagerMovesListToExistingPage()
        {
            Func<int, string> Page = iFirst => "_lbDemo: " + string.Join(" | ", Enumerable.Range(iFirst, 10).Select(i => i + ". Element")) + "\n";
            Plugin.Start();
            Assert.Contains(Page(1), Plugin.Input("_tbDataPager MouseLeftButtonUp"));
            Assert.Contains(Page(21), Plugin.Input("_dbDemo PageIndex 2"));
            // MoveToPage refuses index 15 as past the last page, so the list stays on page 14,
            // items 141 to 150.
            Assert.Contains(Page(141), Plugin.Input("_dbDemo PageIndex 14", "_dbDemo PageIndex 15"));
        }

        [Fact]
        public void DeepZoomImageZoomsAboutMouseWithinLimitsAndPansByDrag()
        {
            string strSource = Path.Combine(Path.GetDirectoryName(typeof(App).Assembly.Location), "dzc_output.xml");
            Plugin.Start();
            Assert.Contains("_msiDemo: " + new Uri(strSource) + "\n", Plugin.Input("_tbMultiScaleImage MouseLeftButtonUp"));
            Assert.True(File.Exists(strSource));

            // The numbers fit an image 500 wide: point 250,200 is logical 0.5,0.4, and zooming by
            // 1.25 there gives width 1/1.25 = 0.8 and origin 0.5 − 0.5/1.25 = 0.1, 0.4 − 0.4/1.25
            // = 0.08.
            string strScreen = Plugin.Input("_msiDemo MouseMove 250 200", "_msiDemo MouseWheel 120");
            Assert.Contains("_tbViewportOrigin: X: 0.1000 / Y: 0.0800\n", strScreen);
            Assert.Contains("_tbViewportWidth: 0.80000000\n", strScreen);
            Assert.Contains("_tbZoom: 1.25000000\n", strScreen);
            Assert.Contains("_tbZoom: 1.00000000\n", Plugin.Input("_msiDemo MouseWheel -120"));
            // 1.25 to the 30th is about 808, and even from 100 forty steps of 0.8 fall far below
            // 0.1, so these checks show the zoom held at 100 and 0.1.
            Assert.Contains("_tbZoom: 100.00000000\n", Plugin.Input(Enumerable.Repeat("_msiDemo MouseWheel 120", 30).ToArray()));
            Assert.Contains("_tbZoom: 0.10000000\n", Plugin.Input(Enumerable.Repeat("_msiDemo MouseWheel -120", 40).ToArray()));

            Plugin.Input("_tbMultiScaleImage MouseLeftButtonUp", "_msiDemo MouseLeftButtonDown 100 100", "_msiDemo MouseMove 200 150");
            // Dragging 100 right and 50 down at viewport width 1 moves the origin by −100/500 and
            // −50/500, giving −0.2 and −0.1.
            Assert.Contains("_tbViewportOrigin: X: -0.2000 / Y: -0.1000\n", Plugin.Input("_msiDemo MouseLeftButtonUp 200 150"));
        }

        [Fact]
        public void PlugInInfoShowsInitParamsAndFollowsContent()
        {
            Plugin.Start();
            Assert.Contains("TextBlock: Keine Parameter übergeben.\n", Plugin.Input("_tbPlugInBrowser MouseLeftButtonUp"));

            Plugin.Start("name=Demo,lang=de");
            string strScreen = Plugin.Input("_tbPlugInBrowser MouseLeftButtonUp");
            Assert.Contains("TextBlock: " + new Uri(typeof(App).Assembly.Location) + "\n", strScreen);
            Assert.Contains("TextBlock: name: Demo / lang: de\n", strScreen);
            Assert.Contains("TextBlock: 1024\n", Plugin.Input("Content ActualWidth 1024"));
            Assert.Contains("TextBlock: 1.5\n", Plugin.Input("Content ZoomFactor 1.5"));
            Assert.Contains("TextBlock: True\n", Plugin.Input("_btnFullScreenOn Click"));
            Assert.Contains("TextBlock: False\n", Plugin.Input("_btnFullScreenOff Click"));
        }

        [Fact]
        public void HyperlinkButtonNavigatesToItsUriInItsTarget()
        {
            Plugin.Start();
            Assert.Contains("Navigate: https://www.microsoft.com/silverlight/ _blank\n", Plugin.Input("_tbHyperlinkButton MouseLeftButtonUp", "_hlbDemo Click"));
        }

        [Fact]
        public void UpdateCheckShowsOneMessagePerClickForEachOutcome()
        {
            Plugin.Start();
            Plugin.Input("_tbUpdate MouseLeftButtonUp");
            for (int i = 0; i < 2; i++)
            {
                string strScreen = Plugin.Input("_btnUpdate Click");
                Assert.Contains("MessageBox: Es ist kein Update verfügbar\n", strScreen);
                // Splitting on MessageBox: yields two parts only when exactly one message box
                // appeared for this click.
                Assert.Equal(2, strScreen.Split("MessageBox:").Length);
            }

            // These fields set the outcome that CheckAndDownloadUpdateAsync reports on the
            // dispatcher's next pass.
            PluginHost.UpdateAvailable = true;
            PluginHost.UpdateError = new PlatformNotSupportedException();
            Assert.Contains("MessageBox: Es ist ein Update verfügbar.", Plugin.Input("_btnUpdate Click"));
            PluginHost.UpdateAvailable = false;
            Assert.Contains("MessageBox: Es ist ein neuer Update verfügbar.", Plugin.Input("_btnUpdate Click"));
            PluginHost.UpdateError = new Exception("Server nicht erreichbar");
            Assert.Contains("MessageBox: Server nicht erreichbar\n", Plugin.Input("_btnUpdate Click"));
        }
    }
}
