// Stand-in for the game's servers: the state they keep, read at start from a small JSON file (state.json beside
// the program, or --state FILE) and kept in memory: the resource version, the notices, and per account its
// password and player (null until a role is created).
using System.IO;
using System.Text.Json.Nodes;

namespace GameServerStub
{
    public class PlayerState
    {
        public JsonObject Root;

        public static PlayerState Load(string path)
        {
            return new PlayerState { Root = JsonNode.Parse(File.ReadAllText(path)).AsObject() };
        }

        public JsonObject Accounts
        {
            get { return Root["accounts"].AsObject(); }
        }
    }
}
