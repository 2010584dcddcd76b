// Stand-in for the game's servers: the HTTP side (update check, version file, server list, notices, asset files).
// The resource root is {base}/res/android: its manifest `android` names, one "name:" line each, every file found
// under the asset folders, and each file is served as it is (a plain file is a one-asset bundle to the engine
// stand-in).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
    public class Http
    {
        const string Target = "android";
        readonly HttpListener listener = new HttpListener();
        readonly string baseUrl;
        readonly Options opt;
        readonly World world;

        public Http(Options opt, World world)
        {
            this.opt = opt;
            this.world = world;
            baseUrl = "http://127.0.0.1:" + opt.HttpPort;
            listener.Prefixes.Add(baseUrl + "/");
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); } catch (Exception) { return; }
                    ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
                }
            }) { IsBackground = true }.Start();
            Console.WriteLine("[http] " + baseUrl);
        }

        void Serve(HttpListenerContext ctx)
        {
            string path = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath);
            var parts = path.Trim('/').Split('/');
            byte[] body = null;
            string type = "application/json";
            try
            {
                if (parts[0] == "GetVersionFileURL" && parts.Length == 3)
                {
                    body = Json(new JsonObject { ["URL"] = baseUrl + "/version", ["Error"] = "" });
                }
                else if (path == "/version")
                {
                    body = Json(new JsonObject
                    {
                        ["lauguage"] = "zh",
                        ["serverIPListUrl"] = baseUrl + "/serverlist",
                        ["clientVersion"] = opt.ClientVersion,
                        ["serverVersion"] = opt.ClientVersion,
                        ["resVersion"] = opt.ClientVersion,
                        ["fileSizeBytes"] = 0,
                        ["androidAppURL"] = baseUrl + "/app",
                        ["resPath"] = baseUrl + "/res",
                        ["trackViewURL"] = "",
                    });
                }
                else if (path == "/serverlist")
                {
                    body = Json(new JsonObject
                    {
                        ["reviewVersion"] = "",
                        ["accountList"] = new JsonArray(Servers(Gate.AccountSids, "账号服务器")),
                        ["gameList"] = new JsonArray(Servers(Gate.GameSids, "测试服")),
                    });
                }
                else if (parts[0] == "GetNotice" && parts.Length == 2)
                {
                    int channel = int.Parse(parts[1]);
                    lock (world.Lock)
                    {
                        body = Json(new JsonArray(world.Notices.Where(n => (int?)n["ChannelID"] is null or 0 || (int)n["ChannelID"] == channel)
                            .Select(n => n.DeepClone()).ToArray()));
                    }
                }
                else if (path == "/res/" + Target + "/" + Target)
                {
                    body = Encoding.UTF8.GetBytes(string.Concat(AssetFiles().Select(n => n + ":\n")));
                    type = "application/octet-stream";
                }
                else if (path.StartsWith("/res/" + Target + "/"))
                {
                    string file = AssetFile(path.Substring(("/res/" + Target + "/").Length));
                    if (file != null) { body = File.ReadAllBytes(file); type = "application/octet-stream"; }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("[http] " + path + ": " + e.Message);
                body = null;
            }
            Console.WriteLine("[http] GET " + path + (body == null ? " -> 404" : ""));
            var res = ctx.Response;
            res.StatusCode = body == null ? 404 : 200;
            res.ContentType = type;
            body ??= Encoding.UTF8.GetBytes("not found");
            res.ContentLength64 = body.Length;
            res.OutputStream.Write(body, 0, body.Length);
            res.Close();
        }

        JsonNode[] Servers(int[] sids, string name)
        {
            return sids.Select(sid => (JsonNode)new JsonObject
            {
                ["Name"] = name + sid,
                ["Zone"] = "1",
                ["Id"] = sid.ToString(),
                ["GateServerAddr"] = "127.0.0.1",
                ["GateServerPort"] = opt.GatePort.ToString(),
                ["SID"] = sid,
                ["IsReview"] = false,
            }).ToArray();
        }

        /// <summary>The folders assets are served from: the --assets folder, then the build's res folder (the config).</summary>
        IEnumerable<string> Roots()
        {
            if (opt.Assets != null) yield return opt.Assets;
            yield return Path.Combine(AppContext.BaseDirectory, "res");
        }

        IEnumerable<string> AssetFiles()
        {
            return Roots().Where(Directory.Exists)
                .SelectMany(r => Directory.GetFiles(r, "*", SearchOption.AllDirectories).Select(f => Path.GetRelativePath(r, f).Replace('\\', '/')))
                .Where(n => n != Target).Distinct().OrderBy(n => n, StringComparer.Ordinal);
        }

        string AssetFile(string name)
        {
            if (name.Split('/').Any(s => s == ".." || s == "")) return null;
            return Roots().Select(r => Path.Combine(r, name)).FirstOrDefault(File.Exists);
        }

        static byte[] Json(JsonNode node) => Encoding.UTF8.GetBytes(node.ToJsonString(new System.Text.Json.JsonSerializerOptions
        {
            Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
        }));
    }
}
