/*
 * Static trial and activation bookkeeping kept in HKEY_CURRENT_USER registry values. The install
 * date is written once as DateTime ticks, and the trial ends 30 days after it. The activation
 * check date and the failed-attempt counter share one subkey under different value names. A
 * one-shot timer sets the trial-mode and expired flags, and the beta properties are constant
 * false.
 */
using System;
using Microsoft.Win32;
using System.Timers;
using System.Security.Cryptography;


namespace DPSApp2
{
    class BetaTrialMgr
    {
        static string kUSerRoot = "HKEY_CURRENT_USER";
        static string kTimeoutSubKey = @"Software\{07862B02-7C85-40b1-86DE-126302A9D3CA}"; // not a UUID, but random nonetheless
        /// <summary>
        /// Registry.SetValue and GetValue take a full path, so each subkey is prefixed with the
        /// hive name.
        /// </summary>
        static string kTimeoutKeyName = kUSerRoot + "\\" + kTimeoutSubKey;
        static string kTimeoutValueName = "ks941mv7e2";
        
        static string kTrialDateSubKey = @"Software\{BC1AC50C-927D-4B7A-978F-B1DA710D7C2C}"; // not a UUID, but random nonetheless
        static string kTrialDateKeyName = kUSerRoot + "\\" + kTrialDateSubKey;
        static string kTrialDateValueName = "nu34ns850";

        static string kActivationCheckSubKey = @"Software\{2B86F89E-E1BD-4A08-A1D3-D14B57D76307}"; // not a UUID, but random nonetheless
        static string kActivationCheckDateKeyName = kUSerRoot + "\\" + kActivationCheckSubKey;
        static string kActivationCheckDateValueName = "jd82894nd6w";
        static string kActivationCheckAttemptsValueName = "02nmd73sgf3o";

        public static bool TrialExpired
        { 
            get
            {
                // Both conditions must hold: the calendar must be past the end date, and
                // StopTrialTimer must have set the flag.
                return (DateTime.Today > TrialEndDate()) && fTrialExpired;
            }
            set
            {
                fTrialExpired = value;
            }
        }


        public static bool TrialMode
        {
            get { return fTrialMode; }
            set { fTrialMode = value; }
        }


        public static bool IsBetaApp
        {
            // Constant false, so the beta branches elsewhere (staging server, beta shop link) are
            // never taken.
            get 
            { 
                return false;
            }
        }


        public static bool BetaExpired
        {
            get
            { 
                return false;
            }
        }


        public static DateTime TrialEndDate()
        {
            // With no install date saved, GetInstallDate returns 0, giving DateTime.MinValue plus
            // 30 days, which is always in the past.
            return new DateTime(GetInstallDate()).AddDays(30);
        }


        public static int TrialDaysLeft()
        {
            // Rounds partial days up and floors at zero: 2.3 days remaining gives 3, an end date
            // already passed gives 0.
            int daysLeft = (int)Math.Max(0, Math.Ceiling((TrialEndDate() - DateTime.Now).TotalDays)); 
            return daysLeft;
        }

        
        public static uint TrialTimerSubsequent
        {
            get { return kTrialTimerSubsequent; }
        }


        public static void CheckBetaStatus()
        {
            if (BetaExpired)
                DpsMessages.ShowInfoMsg(Properties.Resources.BetaExpired);
        }


        static void OnTrialTimerElapsed(object source, ElapsedEventArgs args)
        {
            StopTrialTimer();
        }


        public static void StartTrialTimer()
        {
            // The timer is only started once no trial days remain.
            if (TrialDaysLeft() > 0)
                return;

            // A one-shot 10-minute timer whose only effect is the StopTrialTimer call in its
            // handler.
            fTrialTimer.Interval = kTrialTimerSubsequent;
            fTrialTimer.AutoReset = false;

            fTrialTimer.Elapsed += OnTrialTimerElapsed;

            fTrialTimer.Start();

            TrialMode = true;
        }


        public static void StopTrialTimer()
        {
            TrialMode = false;
            TrialExpired = true;
        }


        public static void SaveInstallDate()
        {
            // Writes only when nothing is stored (0), so the first recorded install date is kept
            // across runs.
            long installDate = GetInstallDate();
            if (installDate == 0)
            {
                Registry.SetValue(kTrialDateKeyName, kTrialDateValueName,
                    DateTime.Now.Ticks, RegistryValueKind.QWord);
            }
        }


        public static long GetInstallDate()
        {
            // Passing 0 as the default covers a missing value, and a missing key makes GetValue
            // return null, so both cases yield 0.
            Object o = Registry.GetValue(kTrialDateKeyName, kTrialDateValueName, 0);
            if (o != null)
                return Convert.ToInt64(o);

            return 0;
        }


        public static void SaveActivationCheckDate()
        {
            Registry.SetValue(kActivationCheckDateKeyName, kActivationCheckDateValueName,
                DateTime.Now.Ticks, RegistryValueKind.QWord);
        }


        public static DateTime GetActivationCheckDate()
        {
            Object o = Registry.GetValue(kActivationCheckDateKeyName, kActivationCheckDateValueName, 0);
            // A missing check date becomes DateTime(0), i.e. DateTime.MinValue.
            return new DateTime(o == null ? 0 : Convert.ToInt64(o));
        }


        public static void SaveActivationAttempts(int attempts)
        {
            Registry.SetValue(kActivationCheckDateKeyName, kActivationCheckAttemptsValueName,
                attempts, RegistryValueKind.DWord);
        }


        public static int GetActivationAttempts()
        {
            Object o = Registry.GetValue(kActivationCheckDateKeyName, kActivationCheckAttemptsValueName, 0);
            if (o != null)
                return Convert.ToInt32(o);

            return 0;
        }


        public static System.Timers.Timer fTrialTimer = new System.Timers.Timer();
        /// <summary>
        /// Milliseconds: 600000 is 10 minutes.
        /// </summary>
        static uint kTrialTimerSubsequent = 600000; //update every 10 minutes. 
        static long fTrialTimeStart = 0;

        static bool fTrialExpired = false;
        static bool fTrialMode = false;
    }
}
