// Stand-in for the game's servers: not the real servers, a plain program on 127.0.0.1 that lets the client run.
// Usage: GameServer --http PORT --gate PORT [--state FILE] [--assets DIR]
// The client finds it through GameSetting's GAME_SERVER_URL (http://127.0.0.1:HTTP_PORT).
using System;
using System.IO;
using System.Threading;

namespace GameServerStub
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int httpPort = 8900, gatePort = 8901;
            string statePath = Path.Combine(AppContext.BaseDirectory, "state.json"), assets = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--http": httpPort = int.Parse(args[i + 1]); break;
                    case "--gate": gatePort = int.Parse(args[i + 1]); break;
                    case "--state": statePath = args[i + 1]; break;
                    case "--assets": assets = args[i + 1]; break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            }
            var state = PlayerState.Load(statePath);
            var site = new HttpSite(httpPort, gatePort, assets, state);
            var gate = new Gate(gatePort);
            gate.Servers[Servers.AccountSID] = new AccountServer(state);
            gate.Servers[Servers.GameSID] = new GameServer(state);
            site.Start();
            gate.Start();
            Console.WriteLine("game server stand-in: http://127.0.0.1:{0}/ gate 127.0.0.1:{1}", httpPort, gatePort);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
