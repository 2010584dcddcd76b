// Stand-in for the game's servers: the console program. Listens on 127.0.0.1 only.
//   dotnet run --project stubs/GameServer -- --http 8900 --gate 8901 [--assets DIR] [--state FILE] [--save]
//     [--client-version 1.0.0]
// The client finds it through GAME_SERVER_URL (default http://127.0.0.1:8900).
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
    public class Options
    {
        public int HttpPort = 8900;
        public int GatePort = 8901;
        public string Assets = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../assets")); // the repo's assets/
        public string State = Path.Combine(AppContext.BaseDirectory, "state.json");
        public bool Save;
        public string ClientVersion = "1.0.0";
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            var opt = new Options();
            for (int i = 0; i < args.Length; i++)
            {
                string next() => ++i < args.Length ? args[i] : throw new ArgumentException("a value after " + args[i - 1]);
                switch (args[i])
                {
                    case "--http": opt.HttpPort = int.Parse(next()); break;
                    case "--gate": opt.GatePort = int.Parse(next()); break;
                    case "--assets": opt.Assets = Path.GetFullPath(next()); break;
                    case "--state": opt.State = Path.GetFullPath(next()); break;
                    case "--save": opt.Save = true; break;
                    case "--client-version": opt.ClientVersion = next(); break;
                    default:
                        Console.Error.WriteLine("unknown argument " + args[i]);
                        return 2;
                }
            }
            var world = World.Load(opt.State);
            new Http(opt, world).Start();
            new Gate(opt.GatePort, world).Start();
            var quit = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; quit.Set(); };
            AppDomain.CurrentDomain.ProcessExit += (s, e) => quit.Set();
            quit.Wait();
            if (opt.Save)
            {
                lock (world.Lock) world.Save(opt.State);
                Console.WriteLine("[state] saved " + opt.State);
            }
            return 0;
        }
    }
}
