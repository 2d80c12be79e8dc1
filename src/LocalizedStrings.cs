/*
 * Exposes the generated AppResources strings through an instance property so XAML can bind to
 * localized text.
 */
namespace MathRocks
{
    using MathRocks.Resources;

    /// <summary>
    /// Provides access to string resources.
    /// </summary>
    public class LocalizedStrings
    {
        private static AppResources localizedResources = new AppResources();

        public LocalizedStrings()
        {
        }

        public AppResources LocalizedResources { get { return localizedResources; } }
    }
}
