/*
 * Reports whether the app is running as a trial, using a Marketplace LicenseInformation that each
 * instance creates once.
 */
using Microsoft.Phone.Marketplace;

namespace MathRocks
{
    public class ApplicationLicense
    {
        LicenseInformation info;

        public ApplicationLicense()
        {
            info = new LicenseInformation();
        }

        public bool IsTrial
        {
            get
            {
                return info.IsTrial();
            }
        }
    }
}
