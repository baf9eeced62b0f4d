/*
 * Holds the lookup tables behind the EQ indices and formats their entries for display. A gain
 * index selects a linear factor in GainArray, shown in decibels, and a frequency index selects a
 * value in FcArray, shown in Hz or kHz.
 */
using System;

namespace DPSApp2
{
  class DPSDefines
  {
    #region Gains, Freqs, and Qs
    public static double[] GainArray = { 0.251189, 0.266073, 0.281838, 0.298538, 0.316228, 0.334965, 0.354813, 0.375837, 0.398107, 0.421697, 0.446684, 0.473151, 0.501187, 0.530884, 0.562341, 0.595662, 0.630957, 0.668344, 0.707946, 0.749894, 0.794328, 0.841395, 0.891251, 0.944061, 1, 1.059254, 1.122018, 1.188502, 1.258925, 1.333521, 1.412538, 1.496236, 1.584893, 1.678804, 1.778279, 1.883649, 1.995262, 2.113489, 2.238721, 2.371374, 2.511886, 2.660725, 2.818383, 2.985383, 3.162278, 3.349654, 3.548134, 3.758374, 3.981072, 4.216965, 4.466836, 4.731513, 5.011872, 5.308845, 5.623413, 5.956622, 6.309574, 6.683439, 7.079458, 7.498942, 7.943282 };

    public static double[] FcArray = { 28, 31, 35, 40, 45, 50, 56, 63, 70, 80, 90, 100, 112, 125, 141, 160, 180, 200, 225, 250, 280, 315, 350, 400, 450, 500, 560, 630, 700, 800, 900, 1000, 1120, 1250, 1400, 1600, 1800, 2000, 2250, 2500, 2800, 3150, 3500, 4000, 4500, 5000, 5600, 6300, 7000, 8000, 9000, 10000, 11200, 12500, 14100, 16000, 18000, 20000 };

    public static double[] QArray = { 0.4, 0.5, 0.6, 0.7, 0.8, 0.9, 1.0, 1.2, 1.4, 2.0, 2.5, 3.0, 4.0, 5.0, 6.5, 8.0 };
    #endregion

    public static double getGDb(double gain)
    {
      // 10·log10(g²) equals 20·log10(g); for example, 1.995262 gives 6.0 dB, 1 gives 0.0 dB and
      // 0.316228 gives -10.0 dB.
      return Math.Log10(Math.Pow(gain, 2)) * 10;
    }

    public static String getGDbString(double gain)
    {
      double dB = getGDb(gain);
      return String.Format("{0:N1} dB", dB);
    }

    public static String getFHzString(int index)
    {
      double freq = FcArray[index];

      // From 1000 up, the value is shown in kHz with one decimal, so 4500 gives 4.5 kHz; below
      // that it is shown in whole hertz, so 160 gives 160 Hz.
      if (freq >= 1000)
        return String.Format("{0:N1} kHz", freq/1000);
      else
        return String.Format("{0:N0} Hz", FcArray[index]);
    }
  }
}
