/*
 * Drives the app end to end through PhoneSession.Run, which starts a fresh phone host on each
 * call, replays the given commands and returns the printed text with line ends turned into "\n".
 * Each test asserts on substrings of that text: page headers such as "---- MainPage ----",
 * numbered list rows, and message or launcher blocks marked with "==". Commands name a control
 * with an index, or a button, so the assertions depend on the catalogue's order. No license is set
 * here, so the pages run in trial mode, as the title expected in SectionOpensItsMethods shows.
 */
using Xunit;

namespace MathRocks.Tests
{
    /// <summary>
    /// The app's pages as the phone host drives them.
    /// </summary>
    public class AppTests
    {
        [Fact]
        public void MainPageListsTheSections()
        {
            var screen = PhoneSession.Run();

            Assert.Contains("---- MainPage ----", screen);
            Assert.Contains("  0. Equations | ", screen);
            Assert.Contains("  5. Optimization | ", screen);
        }

        [Fact]
        public void SectionOpensItsMethods()
        {
            // Section 3 of the main list opens the linear systems index, and the expected block
            // fixes the trial title and the first two method rows in order.
            var screen = PhoneSession.Run("tap FirstListBox 3");

            Assert.Contains("---- Index ----\nMATH ROCKS! / TRIAL MODE\nlinear systems\n  0. Gauss\n  1. Gauss-Jordan\n", screen);
        }

        [Fact]
        public void LockedMethodInTrialOffersTheMarketplaceAndStays()
        {
            // Method 4 of section 0 is locked in trial. Tapping it prints the trial message and
            // opens the marketplace, and the Index page stays on screen instead of a method page.
            var screen = PhoneSession.Run("tap FirstListBox 0", "tap FirstListBox 4");

            Assert.Contains("== message: Trial mode ==", screen);
            Assert.Contains("== marketplace", screen);
            Assert.Contains("---- Index ----", screen);
        }

        [Fact]
        public void MethodPageBuildsItsBoxesAndShowsTheDescription()
        {
            var screen = PhoneSession.Run("tap FirstListBox 0", "tap FirstListBox 0");

            // Each box prints as its label and then "[name: value]", prefilled with the
            // quadratic's defaults 1, -3 and 2.
            Assert.Contains("EQUATIONS\nquadratic\na\n[a: 1]\nb\n[b: -3]\nc\n[c: 2]\nDescription\n", screen);
            Assert.Contains("To learn more, see https://en.wikipedia.org/wiki/Quadratic_equation", screen);
            Assert.Contains("[solve] [plot (disabled)] [info] [save] [email]", screen);
        }

        [Fact]
        public void BadFieldsGiveTheirMessageAndTheDescriptionAgain()
        {
            // Each run starts its own host, so the three bad inputs don't affect each other. A
            // bare "type n" leaves the n box empty.
            var notANumber = PhoneSession.Run("tap FirstListBox 0", "tap FirstListBox 0", "type b three", "press solve");
            var outOfRange = PhoneSession.Run("tap FirstListBox 2", "tap FirstListBox 0", "type n 1001", "press solve");
            var empty = PhoneSession.Run("tap FirstListBox 2", "tap FirstListBox 0", "type n", "press solve");

            Assert.Contains("Please check b: it must be a number, such as 1.5.", notANumber);
            Assert.Contains("Please check n: it must be a whole number from 1 to 1000.", outOfRange);
            Assert.Contains("Please enter a value for n.", empty);
            Assert.All(new[] { notANumber, outOfRange, empty }, screen => Assert.Contains("Description\n", screen));
        }

        [Fact]
        public void AboutSendsFeedbackAndOpensTheMarketplace()
        {
            // Pivot item 3 is the About page. Both launchers print their own block, in the order
            // they were clicked.
            var screen = PhoneSession.Run("tap pivot 3", "click send feedback", "click buy");

            Assert.Contains("== email ==\nTo: support@example.com\nSubject: MATH ROCKS!\n", screen);
            Assert.Contains("== marketplace", screen);
        }

        [Fact]
        public void ResumeStillShowsTheSections()
        {
            // Going back from a section's index and resuming must still show the full main list.
            var screen = PhoneSession.Run("tap FirstListBox 0", "back", "resume");

            Assert.Contains("---- MainPage ----", screen);
            Assert.Contains("  0. Equations | ", screen);
        }
    }
}
