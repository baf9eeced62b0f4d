using System;

namespace DPSApp2
{
    #region Event handlers
    /// <summary>
    /// Raised when a profile is added; the arguments carry the profile.
    /// </summary>
    public delegate void ProfileAddedEventHandler(object sender, ProfileAddedEventArgs e);
    public delegate void ChangedEventHandler(object sender, System.EventArgs e);
    #endregion

    /// <summary>
    /// The profile added and the output type (Settings.OutputTypes) it is added to.
    /// </summary>
    public class ProfileAddedEventArgs : EventArgs
    {
        public ProfileInfo ProfileAdded { get; set; }
        public int OutputType { get; set; }
    }
}
