/*
 * Adds to the generated settings one ListeningModeSetting for each of the six output and content
 * type pairs, plus accessors for the current pair. Every getter and setter picks the object
 * through CurrentListeningMode. Each setter changes that object and passes it to
 * SaveListeningMode, which stores it under the same key, so OutputType and ContentType must not
 * change between the two calls. Nothing here calls Save.
 */
namespace DPSApp2.Properties
{
    /// <summary>
    /// The enums' numbers are the stored OutputType and ContentType values. The helpers read and
    /// write the ListeningModeSetting of the current output and content type: headphones keep
    /// their effect mode, the speakers their stereo gain; band 0 is bass, band 1 treble.
    /// </summary>
    internal sealed partial class Settings
    {
        public enum OutputTypes
        {
            Headphones = 0,
            BuiltIn = 1,
            External = 2
        }

        public enum ContentTypes
        {
            Music = 0,
            Movies = 1
        }

        private bool IsHeadphones
        {
            get { return OutputType == (int)OutputTypes.Headphones; }
        }

        private ListeningModeSetting CurrentListeningMode()
        {
            // Any content value other than Music counts as Movies, and any output value other than
            // 0 or 1 counts as external.
            bool music = ContentType == (int)ContentTypes.Music;
            switch (OutputType)
            {
                case (int)OutputTypes.Headphones:
                    return music ? HeadphoneMusic : HeadphoneMovies;
                case (int)OutputTypes.BuiltIn:
                    return music ? BuiltInMusic : BuiltInMovies;
                default:
                    return music ? ExternalMusic : ExternalMovies;
            }
        }

        // Assigning the changed object back marks the setting as changed, so Save writes it.
        private void SaveListeningMode(ListeningModeSetting mode)
        {
            bool music = ContentType == (int)ContentTypes.Music;
            switch (OutputType)
            {
                case (int)OutputTypes.Headphones:
                    if (music) { HeadphoneMusic = mode; } else { HeadphoneMovies = mode; }
                    break;
                case (int)OutputTypes.BuiltIn:
                    if (music) { BuiltInMusic = mode; } else { BuiltInMovies = mode; }
                    break;
                default:
                    if (music) { ExternalMusic = mode; } else { ExternalMovies = mode; }
                    break;
            }
        }

        public bool GetCurrentStereoWideOn()
        {
            ListeningModeSetting mode = CurrentListeningMode();
            // Headphones read the effect switch and both speaker types read the stereo switch of
            // the same object.
            return IsHeadphones ? mode.HeadphoneEffectOn : mode.SpeakerStereoOn;
        }

        public void SetCurrentStereoWideOn(bool on)
        {
            ListeningModeSetting mode = CurrentListeningMode();
            if (IsHeadphones) { mode.HeadphoneEffectOn = on; } else { mode.SpeakerStereoOn = on; }
            SaveListeningMode(mode);
        }

        public float GetCurrentStereoWideIdx()
        {
            ListeningModeSetting mode = CurrentListeningMode();
            return IsHeadphones ? mode.HeadphoneEffectMode : mode.SpeakerStereoGain;
        }

        public void SetCurrentStereoWideIdx(float idx)
        {
            ListeningModeSetting mode = CurrentListeningMode();
            // Headphones keep an integer mode, so a fractional index is truncated: 2.7 is stored
            // as 2. Speakers keep the float gain as given.
            if (IsHeadphones) { mode.HeadphoneEffectMode = (int)idx; } else { mode.SpeakerStereoGain = idx; }
            SaveListeningMode(mode);
        }

        public float GetCurrentStereoWideDefault()
        {
            ListeningModeSetting mode = CurrentListeningMode();
            // Headphones return their integer default widened to float.
            return IsHeadphones ? mode.HeadphoneEffectDefault : mode.StereoGainDefault;
        }

        public void SetCurrentStereoWideDefault(float gain)
        {
            ListeningModeSetting mode = CurrentListeningMode();
            // The same truncation applies here: a headphone default of 1.9 is stored as 1.
            if (IsHeadphones) { mode.HeadphoneEffectDefault = (int)gain; } else { mode.StereoGainDefault = gain; }
            SaveListeningMode(mode);
        }

        public int GetCurrentGainIdx(int band)
        {
            ListeningModeSetting mode = CurrentListeningMode();
            // Any band other than 0 reads treble, so band 1 and band 5 both give TrebleGainIdx.
            return band == 0 ? mode.BassGainIdx : mode.TrebleGainIdx;
        }

        public void SetCurrentGainIdx(int band, int idx)
        {
            ListeningModeSetting mode = CurrentListeningMode();
            // Any band other than 0 writes treble.
            if (band == 0) { mode.BassGainIdx = idx; } else { mode.TrebleGainIdx = idx; }
            SaveListeningMode(mode);
        }

        public int GetCurrentFcIdx(int band)
        {
            ListeningModeSetting mode = CurrentListeningMode();
            // Any band other than 0 reads the treble frequency index.
            return band == 0 ? mode.BassFreqIdx : mode.TrebleFreqIdx;
        }

        public void SetCurrentFcIdx(int band, int idx)
        {
            ListeningModeSetting mode = CurrentListeningMode();
            if (band == 0) { mode.BassFreqIdx = idx; } else { mode.TrebleFreqIdx = idx; }
            SaveListeningMode(mode);
        }
    }
}
