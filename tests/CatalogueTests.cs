/*
 * Checks the numbers the app prints, not just its layout. It solves each section's first method
 * with the catalogue's defaults, toggles the bisection plot with the plot button, and reads the
 * settings file that SettingsManager copies into isolated storage. The plot test switches the
 * license to paid and restores trial in finally, because the license is static state shared with
 * later tests.
 */
using System.IO.IsolatedStorage;
using System.Linq;
using MathRocks.Models;
using Microsoft.Phone.Marketplace;
using Xunit;

namespace MathRocks.Tests
{
    /// <summary>
    /// The catalogue's default values solved on each section's first method, the plot, and the
    /// settings file.
    /// </summary>
    public class CatalogueTests
    {
        [Theory]
        [InlineData(0, "Results\n\n2\n1\n")]
        [InlineData(1, "x = 1; y = 2.71828\n")]
        [InlineData(2, "Results\n\n0.333333\n")]
        [InlineData(3, "Results\n\nx1 = 1\nx2 = 2\nx3 = 3\n")]
        [InlineData(4, "x = 0; y = 0.398942\n")]
        [InlineData(5, "x = 2; f(x) = 1\n")]
        public void FirstMethodSolvesItsDefaults(int section, string result)
        {
            // Taps the section, then method 0, then solve. The expected text is the tail of the
            // printed results.
            var screen = PhoneSession.Run("tap FirstListBox " + section, "tap FirstListBox 0", "press solve");

            Assert.Contains(result, screen);
        }

        [Fact]
        public void PlotShowsTheFunctionOverTheRangeAndHidesItAgain()
        {
            LicenseInformation.SetTrialForTest(false);
            try
            {
                var shown = PhoneSession.Run("tap FirstListBox 0", "tap FirstListBox 4", "press plot");
                var hidden = PhoneSession.Run("tap FirstListBox 0", "tap FirstListBox 4", "press plot", "press plot");

                // Points print as "x; y" from 0 to 2. f(0) = 0 - 2 = -2 and f(0.02) = 0.0004 - 2 =
                // -1.9996. While the plot is shown, the input boxes are not.
                Assert.Contains("bisection\n  0; -2\n  0.02; -1.9996\n", shown);
                Assert.Contains("  2; 2\n", shown);
                Assert.DoesNotContain("[fx: ", shown);
                Assert.DoesNotContain("  0; -2\n", hidden);
                Assert.Contains("[fx: x^2-2]", hidden);
            }
            finally
            {
                LicenseInformation.SetTrialForTest(true);
            }
        }

        [Fact]
        public void SettingsAreCopiedOnFirstLaunchAndSavedForTheNext()
        {
            PhoneSession.ClearStorage();

            var first = new SettingsManager();
            Assert.True(IsolatedStorageFile.GetUserStoreForApplication().FileExists("settings.xml"));
            Assert.Equal(new[] { "English", "Russian", "Ukrainian" }, first.Settings.Setting.Single().StringItem.Select(i => i.Value));
            first.Settings.Setting.Single().Value = "Ukrainian";
            first.SaveSettings();

            // A new SettingsManager reads the saved "Ukrainian" back from the file and maps it to
            // the culture "uk-UA".
            Assert.Equal("uk-UA", new SettingsManager().CurrentCulture);
            PhoneSession.ClearStorage();
        }
    }
}
