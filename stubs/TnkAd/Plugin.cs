// Stand-in for the Tnk ad plugin: ads load on the next frame, where the plugin's message to the
// named handler object is logged; shows print a line.
using System;
using UnityEngine;

namespace TnkAd
{
    public sealed class Plugin
    {
        public static Plugin Instance { get; } = new Plugin();
        string userName = "";

        public void initInstance() { }
        public void applicationStarted() { }
        public void showVideoCloseButton(bool show) { }
        public void setUserName(string name) { userName = name; }
        public void showAdList(string title) => Console.WriteLine($"tnk: showAdList({title}) for {userName}");
        public void prepareVideoAd(string placement, string handlerName) => Message(handlerName, "onLoad", placement);
        public void prepareInterstitialAdForCPC() { }
        public void showInterstitialAd() => Console.WriteLine("tnk: showInterstitialAd()");
        public void actionCompleted() => Console.WriteLine("tnk: actionCompleted()");
        public void queryPoint(string handlerName) => Message(handlerName, "onReturnQueryPoint", "0");

        static void Message(string handlerName, string method, string arg) =>
            EngineLoop.NextFrame(() => Debug.Log($"[Tnk] {handlerName}.{method}({arg})"));
    }
}
