// Stand-in for the game's servers: the HTTP side on 127.0.0.1 - the version-file URL, the version file, the
// server list (one account server and one game server, both behind this program's gate), the notices, and the
// resource files under --assets DIR at /res/.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace GameServerStub
{
    public class HttpSite
    {
        private readonly HttpListener listener_ = new HttpListener();
        private readonly string base_;
        private readonly int gatePort_;
        private readonly string assets_;
        private readonly PlayerState state_;

        public HttpSite(int port, int gatePort, string assets, PlayerState state)
        {
            base_ = "http://127.0.0.1:" + port;
            listener_.Prefixes.Add(base_ + "/");
            gatePort_ = gatePort;
            assets_ = assets;
            state_ = state;
        }

        public void Start()
        {
            listener_.Start();
            new Thread(() =>
            {
                while (true)
                {
                    var context = listener_.GetContext();
                    try { Answer(context); }
                    catch (Exception e) { Console.WriteLine("http: " + e.Message); }
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        private void Answer(HttpListenerContext context)
        {
            string[] parts = context.Request.Url.AbsolutePath.Trim('/').Split('/');
            Console.WriteLine("http: GET " + context.Request.Url.AbsolutePath);
            switch (parts[0])
            {
                case "GetVersionFileURL":   // /GetVersionFileURL/{version}/{channel}
                    Json(context, new { URL = base_ + "/version/" + parts[1], Error = "" });
                    break;
                case "version":             // /version/{version}: the client's own version is current
                    Json(context, new
                    {
                        lauguage = "zh", serverIPListUrl = base_ + "/serverlist", clientVersion = parts[1],
                        serverVersion = parts[1], resVersion = (string)state_.Root["resVersion"], fileSizeBytes = 0,
                        androidAppURL = "", resPath = base_ + "/res", trackViewURL = "",
                    });
                    break;
                case "serverlist":
                    Json(context, new
                    {
                        reviewVersion = "",
                        accountList = new[] { Entry("Account", Servers.AccountSID) },
                        gameList = new[] { Entry("Test server", Servers.GameSID) },
                    });
                    break;
                case "GetNotice":
                    Send(context, "application/json", Encoding.UTF8.GetBytes(state_.Root["notices"].ToJsonString()));
                    break;
                case "res":
                    string path = assets_ == null ? null : Path.GetFullPath(Path.Combine(assets_, string.Join("/", parts, 1, parts.Length - 1)));
                    if (path != null && path.StartsWith(Path.GetFullPath(assets_)) && File.Exists(path))
                        Send(context, "application/octet-stream", File.ReadAllBytes(path));
                    else
                        context.Response.StatusCode = 404;
                    break;
                default:
                    context.Response.StatusCode = 404;
                    break;
            }
        }

        private object Entry(string name, uint sid)
        {
            return new
            {
                Name = name, Zone = "1", Id = sid.ToString(), GateServerAddr = "127.0.0.1",
                GateServerPort = gatePort_.ToString(), SID = (int)sid, IsReview = false,
            };
        }

        private static void Json(HttpListenerContext context, object value)
        {
            Send(context, "application/json", JsonSerializer.SerializeToUtf8Bytes(value));
        }

        private static void Send(HttpListenerContext context, string type, byte[] data)
        {
            context.Response.ContentType = type;
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
        }
    }
}
