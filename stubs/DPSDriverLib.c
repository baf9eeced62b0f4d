/* Stand-in for the DPS audio driver library (DPSDriverLib.dll), a device that can't be had here.
 * It exports every function that DPSDriverManager declares and keeps the driver's state in
 * memory: what is set is read back, a preset text (key=value lines) sets that state, a few
 * output devices are listed, and the RTA levels are computed from the state. */
#include <math.h>
#include <stdio.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define kNumBands 2
#define kNumRtaBands 40

static const char *kDevices[] = {
    "Speakers (High Definition Audio)",
    "Headphones (USB Audio)",
    "External Speakers (HDMI)",
    "Digital Power Station (Virtual)",
};
#define kNumDevices ((int)(sizeof(kDevices) / sizeof(kDevices[0])))

static struct {
    int created;
    int dpsEnabled;
    int stereoWidenEnabled;
    float stereoWidenGain;
    int headphonesEnabled;
    int headphonesMode;
    int kidSafeEnabled;
    int fc[kNumBands], q[kNumBands], gain[kNumBands];
    int limEnabled, limSoftClip, fastLimEnabled;
    float limInputGain, limThreshold, limCeiling, limRelease;
    float fastLimThreshold, fastLimCeiling, fastLimRelease;
    int rtaEnabled;
    int outputDevice;
} s = { 0, 0, 0, 1.0f, 0, 0, 0, { 15, 44 }, { 6, 6 }, { 24, 24 } };

void *DPSDriverLib_Create(void) { s.created = 1; return &s; }
void DPSDriverLib_Destroy(void *dps) { s.created = 0; }
int DPSDriverLib_ConfigureDrivers(void *dps, const char *appId, const char *licFile, int setMaxVol, int isFixed) { return 0; }
void DPSDriverLib_RestoreDrivers(void *dps) { s.dpsEnabled = 0; }

/* Writes the name as a wide (UTF-16) string; an empty one past the end of the list. */
void DPSDriverLib_GetDeviceNameAtIndex(void *dps, int idx, uint16_t *devName)
{
    int i = 0;
    if (idx >= 0 && idx < kNumDevices)
        for (; kDevices[idx][i]; i++)
            devName[i] = (uint16_t)kDevices[idx][i];
    devName[i] = 0;
}

int DPSDriverLib_SetOutputDevice(void *dps, const uint16_t *devName)
{
    for (int d = 0; d < kNumDevices; d++) {
        int i = 0;
        while (kDevices[d][i] && devName[i] == (uint16_t)kDevices[d][i])
            i++;
        if (!kDevices[d][i] && !devName[i]) {
            s.outputDevice = d;
            return 1;
        }
    }
    return 0;
}

int DPSDriverLib_DPSGetDPSEnabled(void) { return s.dpsEnabled; }
void DPSDriverLib_DPSSetDPSEnabled(int enable) { s.dpsEnabled = enable ? 1 : 0; }

static void SetPresetValue(const char *key, const char *value)
{
    float v = strtof(value, NULL);
    if (!strcmp(key, "StereoWidenEnabled")) s.stereoWidenEnabled = v != 0;
    else if (!strcmp(key, "StereoWidenGain")) s.stereoWidenGain = v;
    else if (!strcmp(key, "HeadphonesEnabled")) s.headphonesEnabled = v != 0;
    else if (!strcmp(key, "HeadphonesMode")) s.headphonesMode = (int)v;
    else if (!strcmp(key, "KidSafeEnabled")) s.kidSafeEnabled = v != 0;
    else if (!strcmp(key, "BassFc")) s.fc[0] = (int)v;
    else if (!strcmp(key, "BassQ")) s.q[0] = (int)v;
    else if (!strcmp(key, "BassGain")) s.gain[0] = (int)v;
    else if (!strcmp(key, "TrebleFc")) s.fc[1] = (int)v;
    else if (!strcmp(key, "TrebleQ")) s.q[1] = (int)v;
    else if (!strcmp(key, "TrebleGain")) s.gain[1] = (int)v;
    else if (!strcmp(key, "LimiterEnabled")) s.limEnabled = v != 0;
    else if (!strcmp(key, "LimiterThreshold")) s.limThreshold = v;
    else if (!strcmp(key, "LimiterCeiling")) s.limCeiling = v;
    else if (!strcmp(key, "LimiterRelease")) s.limRelease = v;
}

/* Reads key=value lines; returns the number of values read, -1 for no text. */
int DPSDriverLib_DPSLoadPresetBuf(const char *buffer, int length)
{
    if (!buffer)
        return -1;
    int count = 0;
    const char *p = buffer, *end = buffer + length;
    while (p < end && *p) {
        char line[256];
        int n = 0;
        while (p < end && *p && *p != '\n' && *p != '\r') {
            if (n < (int)sizeof(line) - 1)
                line[n++] = *p;
            p++;
        }
        line[n] = 0;
        while (p < end && (*p == '\n' || *p == '\r'))
            p++;
        char *eq = strchr(line, '=');
        if (eq) {
            *eq = 0;
            SetPresetValue(line, eq + 1);
            count++;
        }
    }
    return count;
}

/* A preset file holds the same text as a preset buffer. */
static int LoadFile(const char *fname)
{
    FILE *f = fopen(fname, "rb");
    if (!f)
        return -1;
    char buf[4096];
    size_t n = fread(buf, 1, sizeof(buf) - 1, f);
    fclose(f);
    buf[n] = 0;
    return DPSDriverLib_DPSLoadPresetBuf(buf, (int)n);
}

int DPSDriverLib_DPSLoadPreset(const char *fname) { return LoadFile(fname); }
int DPSDriverLib_DPSLoadStereoWidenProfile(const char *fname) { return LoadFile(fname); }

int DPSDriverLib_DPSGetStereoWidenEnabled(void) { return s.stereoWidenEnabled; }
void DPSDriverLib_DPSSetStereoWidenEnabled(int enabled) { s.stereoWidenEnabled = enabled ? 1 : 0; }
float DPSDriverLib_DPSGetStereoWidenGain(void) { return s.stereoWidenGain; }
void DPSDriverLib_DPSSetStereoWidenGain(float gain) { s.stereoWidenGain = gain; }
float DPSDriverLib_DPSGetStereoWidenGain_dB(void) { return 20.0f * log10f(s.stereoWidenGain); }
void DPSDriverLib_DPSSetStereoWidenGain_dB(float gain) { s.stereoWidenGain = powf(10.0f, gain / 20.0f); }
int DPSDriverLib_DPSGetKidSafeEnabled(void) { return s.kidSafeEnabled; }
void DPSDriverLib_DPSSetKidSafeEnabled(int enable) { s.kidSafeEnabled = enable ? 1 : 0; }

void DPSDriverLib_FcKnobMoved(int i, int Fc) { if (i >= 0 && i < kNumBands) s.fc[i] = Fc; }
void DPSDriverLib_QKnobMoved(int i, int Q) { if (i >= 0 && i < kNumBands) s.q[i] = Q; }
void DPSDriverLib_GKnobMoved(int i, int gain) { if (i >= 0 && i < kNumBands) s.gain[i] = gain; }
int DPSDriverLib_GetFcKnob(int i) { return (i >= 0 && i < kNumBands) ? s.fc[i] : 0; }
int DPSDriverLib_GetQKnob(int i) { return (i >= 0 && i < kNumBands) ? s.q[i] : 0; }
int DPSDriverLib_GetGKnob(int i) { return (i >= 0 && i < kNumBands) ? s.gain[i] : 0; }

void DPSDriverLib_YLimSetEnabled(int enable) { s.limEnabled = enable ? 1 : 0; }
void DPSDriverLib_YLimSetInputGain(float gain) { s.limInputGain = gain; }
void DPSDriverLib_YLimSetThreshold(float thresh) { s.limThreshold = thresh; }
void DPSDriverLib_YLimSetCeiling(float amp) { s.limCeiling = amp; }
void DPSDriverLib_YLimSetReleaseTime(float time) { s.limRelease = time; }
void DPSDriverLib_YLimEnableSoftClip(int enable) { s.limSoftClip = enable ? 1 : 0; }
void DPSDriverLib_W1FastLimSetEnabled(int enable) { s.fastLimEnabled = enable ? 1 : 0; }
void DPSDriverLib_W1FastLimSetInputs(float thresh, float ceil, float release)
{
    s.fastLimThreshold = thresh;
    s.fastLimCeiling = ceil;
    s.fastLimRelease = release;
}

void DPSSetHeadphonesEnabled(int enable) { s.headphonesEnabled = enable ? 1 : 0; }
int DPSGetHeadphonesEnabled(void) { return s.headphonesEnabled; }
void DPSSetHeadphonesMode(int mode) { s.headphonesMode = mode; }
int DPSGetHeadphonesMode(void) { return s.headphonesMode; }

void DPSDriverLib_SetRtaEnabled(int enable) { s.rtaEnabled = enable ? 1 : 0; }

/* Levels (power, 1 = 0 dB) of 40 bands spread over the frequency table: -40 dB, shaped by each
 * EQ band's gain (index 24 = 0 dB, half a dB a step) around its Fc, raised by the stereo gain. */
int DPSDriverLib_GetRtaValues(float *rtaVals)
{
    if (!s.rtaEnabled || !s.dpsEnabled)
        return 0;
    for (int i = 0; i < kNumRtaBands; i++) {
        float pos = i * 57.0f / (kNumRtaBands - 1);
        float db = -40.0f + 20.0f * log10f(s.stereoWidenEnabled ? s.stereoWidenGain : 1.0f);
        for (int b = 0; b < kNumBands; b++) {
            float d = (pos - s.fc[b]) / (2.0f + s.q[b]);
            db += (s.gain[b] - 24) * 0.5f * expf(-d * d);
        }
        rtaVals[i] = powf(10.0f, db / 10.0f);
    }
    return kNumRtaBands;
}
