// Stand-in for the game's servers: the game server's request handlers, one line of the table each (see GameSession).
using System;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;
using Pb;

namespace GameServer
{
    public partial class GameSession
    {
        static void Register()
        {
            // The init requests after login (UILogin.RequestInitData): the answer to the last enters the game.
            On<C2GSReqStageInfoMsg>((s, m) => s.Send(s.player.Get<GS2CStageInfoMsg>()));
            On<C2GSReqNpcShopInfoMsg>((s, m) => s.Send(s.player.Get<GS2CNpcShopInfoMsg>()));
            On<C2GSReqTowerInfoMsg>((s, m) => s.Send(s.player.Get<GS2CTowerInfoMsg>()));
        }
    }
}
