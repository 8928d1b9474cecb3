// Stand-in support for the plug-ins in stubs/Plugins/: one place that puts every plug-in
// back to its starting state (no event handlers, nobody signed in, nothing kept), called
// by the engine stand-in's Engine.Reset().
using System;

namespace UnityEngine
{
    internal static class PluginState
    {
        internal static void Reset()
        {
            global::GoogleIABManager.Reset();
            global::PlayGameServices.Reset();
            global::GPGManager.Reset();
            global::AdMobAndroid.Reset();
            global::AdMobAndroidManager.Reset();
            global::FacebookAndroid.Reset();
            global::FacebookManager.Reset();
            global::TwitterAndroid.Reset();
            global::TwitterManager.Reset();
        }
    }
}
