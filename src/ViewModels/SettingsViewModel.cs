/*
 * Settings view model that adds no members of its own to BaseViewModel.
 */
namespace MathRocks.ViewModels
{
    public class SettingsViewModel : BaseViewModel
    {
    }
}
