// Stand-in for the phone's Microsoft.Phone.Shell: the application service that the host drives
// through the app's lifetime, and the application bar as plain objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Markup;

namespace Microsoft.Phone.Shell
{
    /// <summary>
    /// Raises Launching, Activated, Deactivated and Closing when the host says so.
    /// </summary>
    public class PhoneApplicationService
    {
        public PhoneApplicationService()
        {
            Current = this;
        }

        public static PhoneApplicationService Current { get; private set; }

        public event EventHandler<LaunchingEventArgs> Launching;

        public event EventHandler<ActivatedEventArgs> Activated;

        public event EventHandler<DeactivatedEventArgs> Deactivated;

        public event EventHandler<ClosingEventArgs> Closing;

        public void RaiseLaunching()
        {
            Launching?.Invoke(this, new LaunchingEventArgs());
        }

        public void RaiseActivated()
        {
            Activated?.Invoke(this, new ActivatedEventArgs());
        }

        public void RaiseDeactivated()
        {
            Deactivated?.Invoke(this, new DeactivatedEventArgs());
        }

        public void RaiseClosing()
        {
            Closing?.Invoke(this, new ClosingEventArgs());
        }
    }

    public class LaunchingEventArgs : EventArgs
    {
    }

    public class ActivatedEventArgs : EventArgs
    {
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
    }

    [ContentProperty("Buttons")]
    public class ApplicationBar
    {
        public ApplicationBar()
        {
            Buttons = new List<object>();
            MenuItems = new List<object>();
        }

        /// <summary>
        /// Both flags default to false here, whereas the phone's ApplicationBar starts visible with
        /// its menu enabled.
        /// </summary>
        public bool IsVisible { get; set; }

        public bool IsMenuEnabled { get; set; }

        public IList Buttons { get; private set; }

        public IList MenuItems { get; private set; }
    }

    public class ApplicationBarMenuItem
    {
        public ApplicationBarMenuItem()
        {
            IsEnabled = true;
        }

        public string Text { get; set; }

        public bool IsEnabled { get; set; }

        public event EventHandler Click;

        /// <summary>
        /// Not part of the phone's API; it stands in for the user's tap by raising Click.
        /// </summary>
        public void Tap()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }

    public class ApplicationBarIconButton : ApplicationBarMenuItem
    {
        public Uri IconUri { get; set; }
    }
}
