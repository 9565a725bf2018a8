// The game server stand-in: answers the game's requests (by the path's last segment) from in-memory
// state seeded from data.txt. Usage: GameServer [prefix, default http://127.0.0.1:5080/] [data.txt path]
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

public class GameServer
{
    readonly Dictionary<string, int> coupons = new Dictionary<string, int>();            // code -> gems
    readonly Dictionary<string, List<string>> gifts = new Dictionary<string, List<string>>(); // gift-box id -> "number#type#count#text"
    readonly HashSet<string> cashknightIds = new HashSet<string>();
    readonly HashSet<string> usedCoupons = new HashSet<string>();   // code + "\n" + gift id
    readonly HashSet<string> converted = new HashSet<string>();     // gift ids
    readonly HashSet<string> sentGifts = new HashSet<string>();     // Cashknight id + "\n" + tier
    readonly Dictionary<string, string> saves = new Dictionary<string, string>(); // cloud id -> data
    HttpListener listener;

    public GameServer(string dataPath)
    {
        int n = 0;
        foreach (string raw in File.ReadLines(dataPath))
        {
            n++;
            string line = raw.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            string[] p = line.Split(' ', 6, StringSplitOptions.RemoveEmptyEntries);
            if (p[0] == "coupon" && p.Length == 3) coupons[p[1]] = int.Parse(p[2]);
            else if (p[0] == "gift" && p.Length == 6)
            {
                if (!gifts.TryGetValue(p[1], out var list)) gifts[p[1]] = list = new List<string>();
                list.Add(p[2] + "#" + int.Parse(p[3]) + "#" + int.Parse(p[4]) + "#" + p[5]);
            }
            else if (p[0] == "cashknight" && p.Length == 2) cashknightIds.Add(p[1]);
            else throw new FormatException(dataPath + ":" + n + ": bad line: " + raw);
        }
    }

    public void Start(string prefix)
    {
        listener = new HttpListener();
        listener.Prefixes.Add(prefix);
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public void Stop() { listener?.Close(); listener = null; }

    void Serve()
    {
        var l = listener;
        while (true)
        {
            HttpListenerContext c;
            try { c = l.GetContext(); } catch (Exception) { return; }   // closed by Stop
            string body = new StreamReader(c.Request.InputStream, Encoding.UTF8).ReadToEnd();
            string reply = Reply(c.Request.Url.AbsolutePath.TrimEnd('/').Split('/').Last(), HttpUtility.ParseQueryString(body));
            if (reply == null) c.Response.StatusCode = 404;
            byte[] bytes = Encoding.UTF8.GetBytes(reply ?? "Not Found");
            c.Response.ContentType = "text/plain; charset=utf-8";
            c.Response.OutputStream.Write(bytes, 0, bytes.Length);
            c.Response.Close();
        }
    }

    string Reply(string path, NameValueCollection f)
    {
        string F(string name) => f[name] ?? "";
        switch (path)
        {
            case "sc_excalibur_userinfo":
                return "OK$" + DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            case "sc_cashknight_event_join_converting":
                return converted.Add(F("giftid")) ? "OK$SUCCESS" : "OK$ALREADY";
            case "sc_excalibur_coupon":
                if (!coupons.TryGetValue(F("coupon"), out int gems)) return "OK$INVALID";
                return usedCoupons.Add(F("coupon") + "\n" + F("giftid")) ? "OK$SUCCESS$" + gems : "OK$ALREADY";
            case "sc_excalibur_gift_info":
            {
                var list = gifts.TryGetValue(F("id"), out var l) ? l : new List<string>();
                return "OK$" + list.Count + string.Concat(list.Select(g => "$" + g));
            }
            case "sc_excalibur_gift_get":
            {
                // A gift that is not (or no longer) in the box is refused, so it cannot be credited twice.
                if (!gifts.TryGetValue(F("id"), out var l) || l.RemoveAll(g => g.Split('#')[0] == F("gift")) == 0) return "NO$GIFT";
                return "OK$";
            }
            case "sc_cashknight_event_join_checkid":
                return cashknightIds.Contains(F("id")) ? "OK$FIND" : "OK$EMPTY";
            case "sc_cashknight_event_sendgfit":
                return sentGifts.Add(F("id") + "\n" + F("gift")) ? "OK$SUCCESS" : "OK$ALREADY";
            case "sc_excalibur_data_move":
            {
                bool first = !saves.ContainsKey(F("cloudid"));
                saves[F("cloudid")] = F("data");
                return first ? "OK$FIRST" : "OK$SUCCESS";
            }
            case "sc_excalibur_data_load":
                return saves.TryGetValue(F("cloudid"), out string data) ? "OK$SUCCESS$" + data : "OK$EMPTY";
        }
        return null;
    }
}

static class Program
{
    static void Main(string[] args)
    {
        string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:5080/";
        string data = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "data.txt");
        var server = new GameServer(data);
        server.Start(prefix);
        Console.WriteLine("game server stand-in listening on " + prefix);
        Thread.Sleep(Timeout.Infinite);
    }
}
