/*
 * Holds one listening mode's stereo widening, headphone effect and bass/treble index settings as
 * plain properties; the SettingsSerializeAs attribute makes the settings system store an instance
 * as XML.
 */
using System.Configuration;

namespace DPSApp2
{
    [SettingsSerializeAs(SettingsSerializeAs.Xml)]
    public class ListeningModeSetting
    {
        public bool SpeakerStereoOn { get; set; }
        public float SpeakerStereoGain { get; set; }
        public float StereoGainDefault { get; set; }
        public bool HeadphoneEffectOn { get; set; }
        public int HeadphoneEffectMode { get; set; }
        public int HeadphoneEffectDefault { get; set; }
        public int BassGainIdx { get; set; }
        public int BassFreqIdx { get; set; }
        public int TrebleGainIdx { get; set; }
        public int TrebleFreqIdx { get; set; }
    }
}
