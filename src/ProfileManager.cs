using System;
using System.Collections.Generic;
using System.IO;

namespace DPSApp2
{
    /// <summary>
    /// The profiles chosen for each output type, in the order of their ids in the settings.
    /// </summary>
    static class ProfileManager
    {
        public static string ProfilesDir()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Profiles") + Path.DirectorySeparatorChar;
        }

        public static List<ProfileInfo> HeadphoneProfiles()
        {
            return ProfilesForIds(Properties.Settings.Default.HeadphoneProfileIds);
        }

        public static List<ProfileInfo> BuiltInProfiles()
        {
            return ProfilesForIds(Properties.Settings.Default.BuiltinProfileIds);
        }

        public static List<ProfileInfo> ExternalProfiles()
        {
            return ProfilesForIds(Properties.Settings.Default.ExternalProfileIds);
        }

        /// <summary>
        /// Ids with no profile in the data are left out.
        /// </summary>
        private static List<ProfileInfo> ProfilesForIds(int[] ids)
        {
            List<ProfileInfo> profiles = new List<ProfileInfo>();
            foreach (int id in ids)
            {
                ProfileInfo pi = ProfileDb2Manager.Instance.ProfileForId(id);
                if (pi != null)
                {
                    profiles.Add(pi);
                }
            }
            return profiles;
        }
    }
}
