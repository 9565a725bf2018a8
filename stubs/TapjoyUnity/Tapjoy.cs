// Stand-in for the Tapjoy SDK: connects and answers content requests on the next frame; every
// placement has content; tracking and shows print a line.
using System;
using UnityEngine;

namespace TapjoyUnity
{
    public static class Tapjoy
    {
        public static bool IsConnected { get; private set; }
        public static event Action OnConnectSuccess;
        public static event Action OnConnectFailure;

        public static void Connect() => EngineLoop.NextFrame(() => { IsConnected = true; OnConnectSuccess?.Invoke(); });
        // The balance answer has no listener in the game, so nothing comes back.
        public static void GetCurrencyBalance() { }
        public static void TrackEvent(string category, string name, string value) => Console.WriteLine($"tapjoy: TrackEvent({category}, {name}, {value})");
        public static void TrackPurchase(string productId, string currencyCode, double price) => Console.WriteLine($"tapjoy: TrackPurchase({productId}, {currencyCode}, {price})");
    }

    public sealed class TJPlacement
    {
        public static event Action<TJPlacement, string> OnRequestFailure;
        public static event Action<TJPlacement> OnRequestSuccess, OnContentReady, OnContentShow, OnContentDismiss;

        readonly string name;
        bool available;
        TJPlacement(string name) { this.name = name; }

        public static TJPlacement CreatePlacement(string name) => new TJPlacement(name);
        public string GetName() => name;
        public bool IsContentAvailable() => available;

        public void RequestContent() => EngineLoop.NextFrame(() =>
        {
            available = true;
            OnRequestSuccess?.Invoke(this);
            OnContentReady?.Invoke(this);
        });

        public void ShowContent()
        {
            if (!available) return;
            available = false;
            Console.WriteLine($"tapjoy: ShowContent({name})");
            EngineLoop.NextFrame(() => { OnContentShow?.Invoke(this); OnContentDismiss?.Invoke(this); });
        }
    }
}
