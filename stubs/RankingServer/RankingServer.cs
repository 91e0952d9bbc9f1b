// Stand-in for the game's ranking web server: players' best scores per song, from a table file (setting RANKING_TABLE).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

// Requests (GET): /song?music=M&user=U&start=S&count=C&type=T and /total?user=U&start=S&count=C&type=T (type 1: friends).
// Answer (UTF-8): one line per player, "rank<TAB>name<TAB>avatar<TAB>score<TAB>userId", in ranked order from place start+1, at most count;
// then the asker's own line (rank 0 when unranked). Friends rankings hold nobody: there is no sign-in service here.
public class RankingServer
{
    // The table: lines "userId,name,avatar,musicId,score"; blank lines and lines starting with # are skipped.
    public readonly string Table;

    public RankingServer(string table = null)
    {
        Table = table ?? Environment.GetEnvironmentVariable("RANKING_TABLE");
        if (string.IsNullOrEmpty(Table)) Table = Path.Combine(AppContext.BaseDirectory, "RankingServer", "ranking.txt");
    }

    public byte[] Handle(string url, byte[] post)
    {
        var uri = new Uri(url);
        var q = new Dictionary<string, string>();
        foreach (var p in uri.Query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            var kv = p.Split('=', 2);
            q[kv[0]] = Uri.UnescapeDataString(kv.Length > 1 ? kv[1] : "");
        }
        string Q(string k) => q.TryGetValue(k, out var v) ? v : "";
        string what = uri.AbsolutePath.Trim('/');
        if (what != "song" && what != "total") throw new ArgumentException("unknown request " + url);

        // Best score per player and song; a player's names and avatar.
        var best = new Dictionary<(string user, string music), long>();
        var who = new Dictionary<string, string[]>();
        foreach (var line in File.ReadAllLines(Table))
        {
            var f = line.Split(',');
            if (f.Length < 5 || line.StartsWith("#")) continue;
            who[f[0]] = f;
            long s = long.Parse(f[4]);
            if (!best.TryGetValue((f[0], f[3]), out var b) || s > b) best[(f[0], f[3])] = s;
        }
        if (who.Count == 0) throw new IOException("the ranking table is empty: no ranking to serve");
        var ranked = best.Where(e => what == "total" || e.Key.music == Q("music"))
            .GroupBy(e => e.Key.user, e => e.Value).Select(g => (id: g.Key, score: g.Sum()))
            .OrderByDescending(e => e.score).ThenBy(e => e.id, StringComparer.Ordinal).ToList();
        if (Q("type") == "1") ranked.Clear();

        var sb = new StringBuilder();
        void Line(int rank, string id, long score)
        {
            var f = who.TryGetValue(id, out var w) ? w : new[] { id, "", "" };
            sb.Append(rank + "\t" + f[1] + "\t" + f[2] + "\t" + score + "\t" + id + "\n");
        }
        int start = int.TryParse(Q("start"), out var st) ? Math.Max(0, st) : 0;
        int count = int.TryParse(Q("count"), out var c) ? c : 10;
        for (int i = start; i < ranked.Count && i < start + count; i++) Line(i + 1, ranked[i].id, ranked[i].score);
        int me = ranked.FindIndex(e => e.id == Q("user"));
        Line(me + 1, Q("user"), me < 0 ? 0 : ranked[me].score);
        return Encoding.UTF8.GetBytes(sb.ToString());
    }
}
