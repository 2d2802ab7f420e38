// Stand-ins for the plug-ins and services the game calls: Control Freak 2's touch input (the host
// sets keys and axes), Unity Standard Assets' camera rig (it moves no camera), the ZalrefenSdk ad
// and analytics SDK (it serves no ads, and keeps what was asked of it), and the Google Mobile Ads
// and Google Play services types that the game's interfaces name (empty: nothing calls into them).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ControlFreak2
{
    public static class CF2Input
    {
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKey(KeyCode key) => keys.Contains(key);

        public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0f;

        public static void SetKey(KeyCode key, bool held)
        {
            if (held) keys.Add(key);
            else keys.Remove(key);
        }

        public static void SetAxis(string name, float value) => axes[name] = value;

        internal static void Clear()
        {
            keys.Clear();
            axes.Clear();
        }
    }
}

namespace UnityStandardAssets.Cameras
{
    public class FreeLookCam : MonoBehaviour
    {
        public float m_LookAngle;

        public Transform Target { get; private set; }

        public void SetTarget(Transform newTransform) => Target = newTransform;
    }

    public class ProtectCameraFromWallClip : MonoBehaviour
    {
        public float closestDistance = 0.5f;
    }
}

public class ZalrefenSdk
{
    internal static ZalrefenSdk instance;

    public static ZalrefenSdk Instance => instance ??= new ZalrefenSdk();

    public bool BannerShown { get; private set; }
    public bool NativeShown { get; private set; }
    public int LastSequence { get; private set; } = -1;
    public string LastScreen { get; private set; }
    public (string category, string action, string label, long value) LastEvent { get; private set; }

    public void ShowBanner() => Log("ShowBanner", () => BannerShown = true);
    public void HideBanner() => Log("HideBanner", () => BannerShown = false);
    public void ShowNative() => Log("ShowNative", () => NativeShown = true);
    public void HideNative() => Log("HideNative", () => NativeShown = false);
    public void ShowSequence(int n) => Log("ShowSequence " + n, () => LastSequence = n);
    public void LogScreen(string name) => Log("LogScreen " + name, () => LastScreen = name);

    public void LogEvent(string category, string action, string label, long value)
        => Log("LogEvent " + category + " / " + action, () => LastEvent = (category, action, label, value));

    static void Log(string call, Action keep)
    {
        keep();
        Debug.Log("ZalrefenSdk: " + call);
    }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class AdSize { }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class Status { }

    public class PendingResult<R> { }

    public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject { }
}
