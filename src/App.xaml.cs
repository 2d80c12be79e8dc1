/*
 * Sets up the phone application. The constructor hooks the unhandled-exception handler and turns
 * on the frame-rate counter when a debugger is attached. It then creates a PhoneApplicationFrame,
 * which becomes the root visual only after its first navigation. Lifecycle handlers apply stored
 * settings at launch and, on activation, load the shared MainViewModel if it has no data yet.
 * ViewModel is one static instance created on first read, so every page and model reading
 * App.ViewModel sees the same sections and saved list.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using MathRocks.Models;

namespace MathRocks
{
    public partial class App : Application
    {
        /// <summary>
        /// Created on the first read of ViewModel and reused after that; the null check has no
        /// locking.
        /// </summary>
        private static MainViewModel viewModel;
        private bool phoneApplicationInitialized;

        public static MainViewModel ViewModel
        {
            get
            {
                if (viewModel == null)
                    viewModel = new MainViewModel();

                return viewModel;
            }
        }

        public PhoneApplicationFrame RootFrame { get; private set; }

        public App()
        {
            UnhandledException += Application_UnhandledException;

            if (Debugger.IsAttached)
            {
                Application.Current.Host.Settings.EnableFrameRateCounter = true;
            }

            InitializeComponent();
            InitializePhoneApplication();
        }

        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
            Application.Current.Host.Settings.EnableFrameRateCounter = false;

            var settingsManager = new SettingsManager();
            settingsManager.ApplySettings();
        }

        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
            // The flag stops an activation from calling LoadData again after it has already run,
            // which would replace Items.
            if (!ViewModel.IsDataLoaded)
            {
                ViewModel.LoadData();
            }
        }

        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
        }

        private void Application_Closing(object sender, ClosingEventArgs e)
        {
        }

        private void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
        }

        private void InitializePhoneApplication()
        {
            // The guard turns a second call into a no-op, so there is only one frame with one set
            // of handlers.
            if (phoneApplicationInitialized)
                return;

            RootFrame = new PhoneApplicationFrame();
            RootFrame.Navigated += CompleteInitializePhoneApplication;
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            phoneApplicationInitialized = true;
        }

        /// <summary>
        /// Runs on the first navigation only: it shows the frame and then unsubscribes itself, so
        /// later navigations skip it.
        /// </summary>
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }
    }
}
