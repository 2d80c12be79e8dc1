/*
 * Saves Russian as the language and applies it as a new launch would. It then checks that
 * catalogue titles and resource strings switch, while method ids and number parsing with a dot
 * stay the same.
 */
using MathRocks.Models;
using MathRocks.Resources;
using Xunit;

namespace MathRocks.Tests
{
    public class LanguageTests
    {
        [Fact]
        public void RussianSavedTakesEffectOnTheNextLaunchAndNumbersKeepTheDot()
        {
            PhoneSession.ClearStorage();
            try
            {
                var settings = new SettingsManager();
                settings.Settings.Setting[0].Value = "Russian";
                settings.SaveSettings();

                new SettingsManager().ApplySettings();
                // Clearing the singleton makes the next read load the catalogue in the applied
                // language. The finally block does the same after restoring the default settings.
                XmlResolverSingleton.Instance = null;

                Assert.Equal("Уравнения", XmlResolverSingleton.Instance[0].Title);
                Assert.Equal("Quadratic", XmlResolverSingleton.Instance[0].Methods[0].Id);
                Assert.Equal("Результаты", AppResources.Results);
                Assert.Equal(1.5, double.Parse("1.5"));
            }
            finally
            {
                PhoneSession.ClearStorage();
                new SettingsManager().ApplySettings();
                XmlResolverSingleton.Instance = null;
            }
        }
    }
}
