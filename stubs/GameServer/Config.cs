// Stand-in for the game's servers: the game's rules where it needs them (prices, rewards, level exp), read from
// the config's readable source data/config/DataConfig.json (the rows the client's config binary is made from).
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
    public class Config
    {
        readonly JsonObject tables;

        public Config(string path)
        {
            tables = File.Exists(path) ? JsonNode.Parse(File.ReadAllText(path)).AsObject() : new JsonObject();
        }

        /// <summary>The row of a table with that ID, null when there is none.</summary>
        public JsonNode Row(string table, int id)
        {
            return tables[table]?.AsArray().FirstOrDefault(r => (int?)r["ID"] == id);
        }

        public JsonArray Rows(string table) => tables[table]?.AsArray() ?? new JsonArray();

        public static int Int(JsonNode row, string field) => (int?)row?[field] ?? 0;

        public static string Str(JsonNode row, string field) => (string)row?[field] ?? "";

        /// <summary>"type:count,type:count" as (type, count) pairs.</summary>
        public static (int, int)[] Pairs(string s)
        {
            return s.Split(',', System.StringSplitOptions.RemoveEmptyEntries)
                .Select(p => p.Split(':'))
                .Select(p => (int.Parse(p[0]), p.Length > 1 ? int.Parse(p[1]) : 1)).ToArray();
        }
    }
}
