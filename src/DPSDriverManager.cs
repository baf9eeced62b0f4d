/*
 * Gives the app one shared object through which it drives the native DPSDriverLib.dll audio
 * library via P/Invoke. Create must run first: it stores the native handle that Destroy,
 * ConfigureDrivers, RestoreDrivers, GetDeviceNameAtIndex and SetOutputDevice pass back, while the
 * processing, band and limiter exports take no handle. The stereo-widen getters and setters read
 * Settings.Default.OutputType on every call and route to either the headphone exports or the
 * stereo-widen exports. DPSLoadPresetBuffer loads a preset from memory and then reconciles stereo
 * settings between the driver and the saved settings, raising NewProfileLoaded when the driver's
 * values win.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Linq.Expressions;
using System.IO;
using System.Runtime.InteropServices;

namespace DPSApp2
{
    public class DPSDriverManager
    {
        /// <summary>
        /// Native handle from DPSDriverLib_Create; it stays IntPtr.Zero until Create runs, and
        /// every handle-taking wrapper below passes it as it is.
        /// </summary>
        IntPtr fDpsDriverInterface;
        /// <summary>
        /// Created eagerly when the type initializes; the private constructor does nothing, so no
        /// native object exists until a caller invokes Create on Instance.
        /// </summary>
        static readonly DPSDriverManager instance = new DPSDriverManager();
        /// <summary>
        /// Built by plain concatenation with no separator between ProfilesDir()'s result and the
        /// subfolder name, so the path is only well formed if that directory string ends in a
        /// backslash.
        /// </summary>
        static string kHeadphoneSwPath = ProfileManager.ProfilesDir() + "Headphones" + @"\" + "stereo_widen.bswt";
        static string kBuiltInSwPath = ProfileManager.ProfilesDir() + "Built-In" + @"\" + "stereo_widen.bswt";
        static string kExternalSwPath = ProfileManager.ProfilesDir() + "External" + @"\" + "stereo_widen.bswt";

        [DllImport("DPSDriverLib.dll")]
        public static extern System.IntPtr DPSDriverLib_Create();
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_Destroy(IntPtr dps);
        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSDriverLib_ConfigureDrivers(IntPtr dps, string appId, string licFile, bool setMaxVol, bool isFixed);
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_RestoreDrivers(IntPtr dps);
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_GetDeviceNameAtIndex(IntPtr dps, int idx, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder devName);
        [DllImport("DPSDriverLib.dll")]
        public static extern bool DPSDriverLib_SetOutputDevice(IntPtr dps, [MarshalAs(UnmanagedType.LPWStr)] string devName);
        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSDriverLib_DPSGetDPSEnabled();
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_DPSSetDPSEnabled(int enable);
        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSDriverLib_DPSLoadPreset(string fname);

        /// <summary>
        /// DPSLoadPresetBuffer passes buffer.Length as the length, which is a count of UTF-16
        /// characters.
        /// </summary>
        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSDriverLib_DPSLoadPresetBuf(string buffer, int length);
        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSDriverLib_DPSLoadStereoWidenProfile(string fname);
        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSDriverLib_DPSGetStereoWidenEnabled();
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_DPSSetStereoWidenEnabled(int enabled);
        [DllImport("DPSDriverLib.dll")]
        public static extern float DPSDriverLib_DPSGetStereoWidenGain();
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_DPSSetStereoWidenGain(float gain);
        [DllImport("DPSDriverLib.dll")]
        public static extern float DPSDriverLib_DPSGetStereoWidenGain_dB();
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_DPSSetStereoWidenGain_dB(float gain);
        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSDriverLib_DPSGetKidSafeEnabled();
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_DPSSetKidSafeEnabled(int enable);
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_FcKnobMoved(int i, int Fc);
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_QKnobMoved(int i, int Q);
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_GKnobMoved(int i, int gain);
        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSDriverLib_GetFcKnob(int i);
        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSDriverLib_GetQKnob(int i);
        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSDriverLib_GetGKnob(int i);
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_YLimSetEnabled(bool enable);
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_YLimSetInputGain(float gain);
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_YLimSetThreshold(float thresh);
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_YLimSetCeiling(float amp);
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_YLimSetReleaseTime(float time);
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_YLimEnableSoftClip(bool enable);
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_W1FastLimSetEnabled(bool enable);
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_W1FastLimSetInputs(float thresh, float ceil, float release);
        /// <summary>
        /// These four exports have no DPSDriverLib_ prefix; the stereo-widen wrappers call them in
        /// headphones mode, passing 1 or 0 as the enable flag.
        /// </summary>
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSSetHeadphonesEnabled(int enable);
        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSGetHeadphonesEnabled();
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSSetHeadphonesMode(int mode);
        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSGetHeadphonesMode();
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_SetRtaEnabled(bool enable);
        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSDriverLib_GetRtaValues(float[] rtaVals);
        /// <summary>
        /// Signature for a native callback that receives four unmanaged pointers, the real and
        /// imaginary parts for the left and right channels, plus an int num.
        /// </summary>
        public delegate int FftCallback(IntPtr fftValsLeftRe, IntPtr fftValsLeftIm, IntPtr fftValsRightRe, IntPtr fftValsRightIm, int num);

        /// <summary>
        /// Raised only by DPSLoadPresetBuffer, after the driver's stereo values have been copied
        /// into the settings and saved.
        /// </summary>
        public event ChangedEventHandler NewProfileLoaded;
        protected virtual void OnNewProfileLoaded(EventArgs e)
        {
            if (NewProfileLoaded != null)
            {
                NewProfileLoaded.Invoke(this, e);
            }
        }

        private DPSDriverManager()
        {

        }

        public static DPSDriverManager Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Must be called before any wrapper that passes fDpsDriverInterface; calling it again
        /// overwrites the stored handle without destroying the previous one.
        /// </summary>
        public void Create()
        {
            fDpsDriverInterface = DPSDriverLib_Create();
        }

        public void Destroy()
        {
            DPSDriverLib_Destroy(fDpsDriverInterface);
        }

        /// <summary>
        /// Passes a fixed application id, the path of tables.dat in the application's base
        /// directory, the caller's setMaxVol flag and a constant false for isFixed, and returns the
        /// native status as it is. For a base directory of C:\App\ the file argument becomes
        /// C:\App\tables.dat, because Path.Combine supplies any missing separator.
        /// </summary>
        public int ConfigureDrivers(bool setMaxVol)
        {
            string appId = "657c6fa3-7d44-4110-b762-02f844d82393";
            string licFile = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "tables.dat");
            return DPSDriverLib_ConfigureDrivers(fDpsDriverInterface, appId, licFile, setMaxVol, false);
        }

        public void RestoreDrivers()
        {
            DPSDriverLib_RestoreDrivers(fDpsDriverInterface);
        }

        public string GetDeviceNameAtIndex(int idx)
        {
            // The 40-character capacity is the room the native call gets to fill; the result is
            // whatever it wrote.
            StringBuilder name = new StringBuilder(40);
            DPSDriverLib_GetDeviceNameAtIndex(fDpsDriverInterface, idx, name);
            return name.ToString();
        }

        public bool SetOutputDevice(string devName)
        {
            return DPSDriverLib_SetOutputDevice(fDpsDriverInterface, devName);
        }

        /// <summary>
        /// Only a native value of exactly 1 counts as enabled; 0, 2 or -1 all map to false.
        /// </summary>
        public bool DPSGetDPSEnabled()
        {
            if (1 != DPSDriverLib_DPSGetDPSEnabled() ) {
                return false;
            }
            return true;
        }

        public void DPSSetDPSEnabled(bool enable)
        {
            DPSDriverLib_DPSSetDPSEnabled(enable ? 1 : 0);
        }

        /// <summary>
        /// Runs the native load first, then reads the current stereo index from settings to decide
        /// which side is authoritative. With -1, the driver's enable flag and gain are copied into
        /// settings, with the gain also becoming the stored default, then saved, and
        /// NewProfileLoaded is raised. Otherwise the saved flag and index are pushed into the
        /// driver. In headphones mode the gain read or written is the headphone mode number. The
        /// native result is returned whichever branch runs, and a null buffer throws at
        /// buffer.Length before the native call.
        /// </summary>
        public int DPSLoadPresetBuffer(string buffer)
        {
            int result = DPSDriverLib_DPSLoadPresetBuf(buffer, buffer.Length);

            if (DPSApp2.Properties.Settings.Default.GetCurrentStereoWideIdx() == -1)
            { // file doesn't have stereo info -- use driver values
                DPSApp2.Properties.Settings.Default.SetCurrentStereoWideOn(DPSDriverManager.Instance.DPSGetStereoWidenEnabled());
                DPSApp2.Properties.Settings.Default.SetCurrentStereoWideIdx(DPSDriverManager.Instance.DPSGetStereoWidenGain());
                DPSApp2.Properties.Settings.Default.SetCurrentStereoWideDefault(DPSDriverManager.Instance.DPSGetStereoWidenGain());
                DPSApp2.Properties.Settings.Default.Save();
                DPSDriverManager.Instance.OnNewProfileLoaded(EventArgs.Empty);
            }
            else
            { // file has stereo info -- use file values
                DPSDriverManager.Instance.DPSSetStereoWidenEnabled(DPSApp2.Properties.Settings.Default.GetCurrentStereoWideOn());
                DPSDriverManager.Instance.DPSSetStereoWidenGain(DPSApp2.Properties.Settings.Default.GetCurrentStereoWideIdx());
            }

            return result;
        }

        public int DPSLoadStereoWidenProfile(string fname)
        {
            return DPSDriverLib_DPSLoadStereoWidenProfile(fname);
        }

        /// <summary>
        /// In headphones mode the headphone enable flag stands in for stereo widening; both paths
        /// treat only 1 as on.
        /// </summary>
        public bool DPSGetStereoWidenEnabled()
        {
            bool result = false;
            if (DPSApp2.Properties.Settings.Default.OutputType == (int)DPSApp2.Properties.Settings.OutputTypes.Headphones)
            {
                result = 1 == DPSGetHeadphonesEnabled();
            }
            else
            {
                result = 1 == DPSDriverLib_DPSGetStereoWidenEnabled();
            }
            return result;
        }

        /// <summary>
        /// Always turns the other path off before setting the requested one, so after this call at
        /// most one of headphone processing and stereo widening is enabled. Example: with
        /// OutputType Headphones and enabled true, it sends 0 to stereo widening and 1 to
        /// headphones; with enabled false, both end up 0.
        /// </summary>
        public void DPSSetStereoWidenEnabled(bool enabled)
        {
            if (DPSApp2.Properties.Settings.Default.OutputType == (int)DPSApp2.Properties.Settings.OutputTypes.Headphones)
            {
                DPSDriverLib_DPSSetStereoWidenEnabled(0);
                DPSSetHeadphonesEnabled(enabled ? 1 : 0);
            }
            else
            {
                DPSSetHeadphonesEnabled(0);
                DPSDriverLib_DPSSetStereoWidenEnabled(enabled ? 1 : 0);
            }
 
        }

        /// <summary>
        /// In headphones mode the integer headphone mode is widened to float, so mode 2 returns
        /// 2.0; otherwise the native stereo-widen gain is returned.
        /// </summary>
        public float DPSGetStereoWidenGain()
        {
            float result;
            if (DPSApp2.Properties.Settings.Default.OutputType == (int)DPSApp2.Properties.Settings.OutputTypes.Headphones)
            {
                result = DPSGetHeadphonesMode();
            }
            else
            {
                result = DPSDriverLib_DPSGetStereoWidenGain();
            }
            return result;
        }

        public void DPSSetStereoWidenGain(float gain)
        {
            if (DPSApp2.Properties.Settings.Default.OutputType == (int)DPSApp2.Properties.Settings.OutputTypes.Headphones)
            {
                // The cast truncates toward zero, so 2.7 selects mode 2 and -1.5 selects -1;
                // whole-number values round-trip exactly through the float settings index.
                DPSSetHeadphonesMode((int)gain);
            }
            else
            {
                DPSDriverLib_DPSSetStereoWidenGain(gain);
            }
        }

        /// <summary>
        /// The headphone-hear flag lives in the native kid-safe setting; only a native 1 means
        /// enabled.
        /// </summary>
        public bool DPSGetHeadphoneHearEnabled()
        {
            if (1 != DPSDriverLib_DPSGetKidSafeEnabled())
            {
                return false;
            }
            return true;
        }

        public void DPSSetHeadphoneHearEnabled(bool enabled)
        {
            DPSDriverLib_DPSSetKidSafeEnabled(enabled ? 1 : 0);
        }

        /// <summary>
        /// Band setters and getters forward the band index and value unchanged; no range checking
        /// happens on this side.
        /// </summary>
        public void DPSSetFcForBand(int i, int Fc)
        {
            DPSDriverLib_FcKnobMoved(i, Fc);
        }

        public void DPSSetQForBand(int i, int Q)
        {
            DPSDriverLib_QKnobMoved(i, Q);
        }

        public void DPSSetGainForBand(int i, int gain)
        {
            DPSDriverLib_GKnobMoved(i, gain);
        }

        public int DPSGetFcForBand(int i)
        {
            return DPSDriverLib_GetFcKnob(i);
        }

        public int DPSGetQForBand(int i)
        {
            return DPSDriverLib_GetQKnob(i);
        }

        public int DPSGetGainForBand(int i)
        {
            return DPSDriverLib_GetGKnob(i);
        }
    }
}
