/*
 * Covers the saved-inputs list end to end. It runs the app through PhoneSession, then checks both
 * the printed screen and what Storage reads back from isolated storage. Tests that save clear the
 * store first. Tests that need a method locked in trial switch the license to paid and restore
 * trial in finally, since the license is static state shared with later tests. Renaming reads the
 * new name from the console, so that test replaces Console.In with its answers.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Phone.Marketplace;
using NumericalMethods;
using Xunit;

namespace MathRocks.Tests
{
    /// <summary>
    /// Saving a method page's inputs, opening, deleting and renaming a saved row, and mailing a
    /// result.
    /// </summary>
    public class SavedInputsTests
    {
        /// <summary>
        /// Opens the quadratic, types a = 2, saves, goes back twice to the main page and opens
        /// pivot item 1, the saved list.
        /// </summary>
        private static readonly string[] SaveQuadratic = { "tap FirstListBox 0", "tap FirstListBox 0", "type a 2", "press save", "back", "back", "tap pivot 1" };

        [Fact]
        public void SaveListsTheInputsUnderTheirSection()
        {
            PhoneSession.ClearStorage();

            var screen = PhoneSession.Run(SaveQuadratic);

            Assert.Contains("== message ==\nYour data has been saved!\n", screen);
            Assert.Contains("  0. Equations | no name\n", screen);
            var item = new Storage().GetItems().Single();
            // The row keeps the typed a with the defaults b = -3 and c = 2, under section 0 and
            // method 0. The values are doubles and the indexes ints, since the boxed types must
            // match for Equal.
            Assert.Equal(new object[] { 2d, -3d, 2d, 0, 0 }, new object[] { item.A, item.B, item.C, item.SectionIndex, item.MethodIndex });
        }

        [Fact]
        public void TappingASavedRowOpensItsMethodWithTheSavedValues()
        {
            PhoneSession.ClearStorage();

            var screen = PhoneSession.Run("tap FirstListBox 2", "tap FirstListBox 0", "type fx 2*x", "type b 3", "press save", "back", "back", "tap pivot 1", "tap SavedListBox 0", "press solve");

            // The saved row reopens Simpson with f(x) = 2*x on [0, 3] and the default n = 100, and
            // the integral of 2x over [0, 3] is 9.
            Assert.Contains("---- Equation ----\nINTEGRALS\nsimpson\nf(x)\n[fx: 2*x]\na\n[a: 0]\nb\n[b: 3]\nn\n[n: 100]\nResults\n\n9\n", screen);
        }

        [Fact]
        public void SavedRowOfALockedMethodIsNotOpenedInTrial()
        {
            PhoneSession.ClearStorage();
            LicenseInformation.SetTrialForTest(false);
            try
            {
                PhoneSession.Run("tap FirstListBox 0", "tap FirstListBox 4", "press save");
            }
            finally
            {
                LicenseInformation.SetTrialForTest(true);
            }

            // The row was saved in a paid run. In trial again, tapping it prints the trial message
            // and leaves the main page on screen.
            var screen = PhoneSession.Run("tap pivot 1", "tap SavedListBox 0");

            Assert.Contains("== message: Trial mode ==", screen);
            Assert.Contains("---- MainPage ----", screen);
        }

        [Fact]
        public void DeleteRemovesTheRow()
        {
            PhoneSession.ClearStorage();

            // The hold command picks delete from the row's menu. The confirmation is printed and
            // accepted, so the row and its stored item are gone.
            var screen = PhoneSession.Run(SaveQuadratic.Concat(new[] { "hold 0 delete" }).ToArray());

            Assert.Contains("Are you sure you want to delete this item?", screen);
            Assert.DoesNotContain("  0. Equations", screen);
            Assert.Empty(new Storage().GetItems());
        }

        [Fact]
        public void RenameStoresAndShowsTheNewNameAndCancelChangesNothing()
        {
            PhoneSession.ClearStorage();
            var keyboard = Console.In;
            // One answer per rename: first "my quadratic", then an empty line, which must leave
            // that name unchanged.
            Console.SetIn(new StringReader("my quadratic\n\n"));
            try
            {
                var screen = PhoneSession.Run(SaveQuadratic.Concat(new[] { "hold 0 rename", "hold 0 rename" }).ToArray());

                Assert.Contains("  0. Equations | my quadratic\n", screen);
                Assert.Equal("my quadratic", new Storage().GetItems().Single().CustomName);
            }
            finally
            {
                Console.SetIn(keyboard);
            }
        }

        [Fact]
        public void EmailIsRefusedInTrialAndComposesTheResultWhenPaid()
        {
            // In trial, email opens the marketplace instead. "resume" returns to the method page,
            // which must still hold the typed a = 2.
            var trial = PhoneSession.Run("tap FirstListBox 0", "tap FirstListBox 0", "type a 2", "press email", "resume");
            LicenseInformation.SetTrialForTest(false);
            string paid;
            try
            {
                paid = PhoneSession.Run("tap FirstListBox 0", "tap FirstListBox 0", "press email");
            }
            finally
            {
                LicenseInformation.SetTrialForTest(true);
            }

            Assert.Contains("== marketplace", trial);
            Assert.DoesNotContain("== email ==", trial);
            // Back from the marketplace, the page keeps its one set of boxes and what was typed.
            Assert.Contains("quadratic\na\n[a: 2]\nb\n[b: -3]\nc\n[c: 2]\nDescription", trial);
            Assert.Contains("== email ==\nTo: \nSubject: Quadratic\nDescription\n", paid);
            // The body lists the defaults a = 1, b = -3, c = 2 and the roots of x^2 - 3x + 2 = (x
            // - 1)(x - 2), printed as 2 then 1.
            Assert.Contains("Values\n\na: 1\nb: -3\nc: 2\n\n\nResults\n\n2\n1\n", paid);
        }
    }
}
