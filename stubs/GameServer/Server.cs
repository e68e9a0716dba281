// Stand-in for the game's server: answers the six GET requests that Lobby and VegasSlots make, in plain
// text, from its data file (data.json: accounts and coupons) and the state that the requests leave
// (each device's coins, gifts, spin and event counts, log lines, mini code handed out, schedule round;
// used coupons). Kept in memory; it binds 127.0.0.1 only.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace GameServer
{
    public sealed class Server : IDisposable
    {
        private sealed class Account
        {
            public string id { get; set; }
            public string password { get; set; }
            public string name { get; set; }
            public string allper { get; set; }
            public int section { get; set; }
            public int slot_speed { get; set; }
            public int coins { get; set; }
            public int gifts { get; set; }
            public int bet { get; set; }
            public string @event { get; set; }
            public string st37 { get; set; }
            public string mini { get; set; }
            public string schedule { get; set; }
            public int spin_count;
            public string event_count = "0_0_0_0_0_0_0";
            public int round;
            public bool miniGiven;
        }

        private sealed class Data
        {
            public List<Account> accounts { get; set; }
            public Dictionary<string, int> coupons { get; set; }
        }

        private readonly HttpListener listener = new HttpListener();
        private readonly Data data;
        private readonly object gate = new object();

        /// <summary>The log lines that setlog.php was sent, oldest first.</summary>
        public readonly List<string> Log = new List<string>();

        public Server(string dataFile, int port)
        {
            data = JsonSerializer.Deserialize<Data>(File.ReadAllText(dataFile));
            Url = "http://127.0.0.1:" + port;
            listener.Prefixes.Add(Url + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Url { get; private set; }

        public void Dispose()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return;
                }
                int status = 200;
                string body;
                lock (gate)
                {
                    try
                    {
                        body = Answer(context.Request.Url.AbsolutePath, context.Request.QueryString);
                    }
                    catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException)
                    {
                        body = e.Message;
                        status = 400;
                    }
                }
                if (body == null)
                {
                    status = 404;
                    body = "unknown request or device";
                }
                Console.WriteLine(status + " " + context.Request.Url.PathAndQuery + " -> " + body);
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = status;
                context.Response.ContentType = "text/plain; charset=utf-8";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        /// <summary>The answer to one request, or null for an unknown path or device.</summary>
        private string Answer(string path, NameValueCollection query)
        {
            Account device = data.accounts.FirstOrDefault(a => a.id == query["device_id"]);
            if (path == "/ajax/network.php")
                return "Y";
            if (path == "/ajax/login.php")
            {
                if (device == null || device.password != query["device_pwd"])
                    return "0,0,,0";
                return device.allper + "," + device.section + "," + device.name + "," + device.slot_speed;
            }
            if (device == null)
                return path == "/ajax/coupon_chk.php" ? "0" : null;
            switch (path)
            {
                case "/ajax/stats.php":
                    return string.Join(",", device.coins, device.gifts, device.spin_count, device.event_count, device.bet, device.@event);
                case "/ajax/setlog.php":
                    device.coins = int.Parse(query["coins"], CultureInfo.InvariantCulture);
                    device.gifts = int.Parse(query["gifts"], CultureInfo.InvariantCulture);
                    device.spin_count = (int)float.Parse(query["spin_count"], CultureInfo.InvariantCulture);
                    device.event_count = query["event_count"];
                    Log.Add(string.Join("&", query.AllKeys.Select(k => k + "=" + query[k])));
                    string mini = device.miniGiven ? string.Empty : device.mini;
                    device.miniGiven = true;
                    return device.st37 + "," + mini;
                case "/ajax/coupon_chk.php":
                    int coins;
                    string code = query["coupon_id"] ?? string.Empty;
                    if (!data.coupons.TryGetValue(code, out coins))
                        return "0";
                    data.coupons.Remove(code);
                    return coins.ToString(CultureInfo.InvariantCulture);
                case "/ajax/lottery_spin.php":
                    if (device.round == 0 || query["lottery_spin_seq"] != device.round.ToString(CultureInfo.InvariantCulture))
                        device.round++;
                    return device.round + "/" + device.schedule;
            }
            return null;
        }
    }
}
