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
}
