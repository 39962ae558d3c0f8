// Stand-in for the ad network's Android plugin (com.brirevio.superad.SuperADManager): no ads; it answers the listener object as the plugin would.
using System;
using com.unity3d.player;

namespace com.brirevio.superad
{
    public class SuperADManager
    {
        static SuperADManager instance = new SuperADManager();
        string listener;

        public static SuperADManager getInstance() { return instance; }

        public void init(object activity) { Console.WriteLine("SuperADManager init"); }
        public void login(object activity) { Console.WriteLine("SuperADManager login"); }
        public void onPause(object activity) { Console.WriteLine("SuperADManager onPause"); }
        public void onResume(object activity) { Console.WriteLine("SuperADManager onResume"); }
        public void loadIns(object activity) { Console.WriteLine("SuperADManager loadIns"); }
        public void Ins(object activity) { Console.WriteLine("SuperADManager Ins"); }
        public void setListener(object activity, string gameObject) { listener = gameObject; }

        // The video loads at once and is always watched to the end.
        public void loadVideo(object activity, int placementID) { UnityPlayer.UnitySendMessage(listener, "VideoAdsLoadSuccess", ""); }
        public void video(object activity) { UnityPlayer.UnitySendMessage(listener, "VideoAdsCallBack", ""); }
        public void exit(object activity) { UnityPlayer.UnitySendMessage(listener, "ExitWindows", ""); }
    }
}
