/*
 * Opens the sample's two dialog demos with a mouse-up on their text blocks, closes each with OK or
 * Cancel, and checks the screen text that each input returns. The info dialog must show product
 * and version and, on closing, a message naming the pressed button; both dialogs must be gone from
 * the screen afterwards.
 */
using Xunit;

namespace QuasaRa.Samples.Tests
{
    public class ChildWindowTests
    {
        [Fact]
        public void InfoDialogShowsProductAndVersionAndClosesWithItsMessage()
        {
            Plugin.Start();
            Assert.Contains("_tbName: QuasaRa.Samples\n    TextBlock #_tbVersion: 1.0.0.0\n", Plugin.Input("_tbDialog MouseLeftButtonUp"));
            string strScreen = Plugin.Input("OKButton Click");
            Assert.Contains("MessageBox: Die Schaltfläche 'OK' wurde betätigt\n", strScreen);
            Assert.DoesNotContain("CwlbDemoDialog", strScreen);

            // Both lines go in one call: open the dialog again, then cancel it.
            strScreen = Plugin.Input("_tbDialog MouseLeftButtonUp", "CancelButton Click");
            Assert.Contains("MessageBox: Die Schaltfläche 'Abbrechen' wurde betätigt\n", strScreen);
            Assert.DoesNotContain("CwlbDemoDialog", strScreen);
        }

        [Fact]
        public void StyleDemoClosesWithOkOrCancelWithoutMessage()
        {
            Plugin.Start();
            foreach (string strButton in new[] { "OKButton", "CancelButton" })
            {
                Assert.Contains("\nCwlbStyleDemo: ", Plugin.Input("_tbStyleTemplate MouseLeftButtonUp"));
                Assert.DoesNotContain("Cwlb", Plugin.Input(strButton + " Click"));
            }
        }
    }
}
