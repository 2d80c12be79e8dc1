// Stand-in for the phone's launchers and license check: the launchers print what they would
// open, and the license always answers unpaid (trial) unless a test's own call says otherwise.
using System;

namespace Microsoft.Phone.Tasks
{
    public class EmailComposeTask
    {
        public string To { get; set; }

        public string Subject { get; set; }

        public string Body { get; set; }

        public void Show()
        {
            Console.WriteLine("== email ==");
            Console.WriteLine("To: " + To);
            Console.WriteLine("Subject: " + Subject);
            Console.WriteLine(Body);
        }
    }

    public class MarketplaceDetailTask
    {
        public void Show()
        {
            Console.WriteLine("== marketplace: this app's details page ==");
        }
    }
}

namespace Microsoft.Phone.Marketplace
{
    public class LicenseInformation
    {
        private static bool trial = true;

        public bool IsTrial()
        {
            return trial;
        }

        /// <summary>
        /// Only tests call this; nothing in the app or the host does.
        /// </summary>
        public static void SetTrialForTest(bool isTrial)
        {
            trial = isTrial;
        }
    }
}
