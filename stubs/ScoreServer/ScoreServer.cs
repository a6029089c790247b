// Stand-in for the game's score server, which is not here: a small HTTP server on this machine that
// keeps players and scores in memory and answers the four calls the game's Leaderboard makes.
// Every value it sends is a JSON string.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

public class ScoreServer
{
    readonly HttpListener listener = new HttpListener();
    readonly Dictionary<int, string> players = new Dictionary<int, string>();
    readonly Dictionary<(string mode, int player), int> best = new Dictionary<(string, int), int>();

    /// <summary>Starts listening on a prefix such as http://127.0.0.1:5080/.</summary>
    public ScoreServer(string prefix)
    {
        listener.Prefixes.Add(prefix);
        listener.Start();
        Task.Run(Serve);
    }

    public void Stop() => listener.Close();

    async Task Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try { context = await listener.GetContextAsync(); }
            catch (Exception) { return; }
            object answer;
            lock (players) answer = Answer(context.Request.Url.AbsolutePath.Trim('/'), context.Request.QueryString);
            byte[] body = Encoding.UTF8.GetBytes(answer == null ? "{\"error\":\"unknown call\"}" : JsonSerializer.Serialize(answer));
            context.Response.StatusCode = answer == null ? 404 : 200;
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }

    object Answer(string call, System.Collections.Specialized.NameValueCollection query)
    {
        string mode = query["gamemode"];
        int.TryParse(query["player_id"], out int player);
        switch (call)
        {
            case "addplayer.php":
                int id = players.Count + 1;
                players[id] = query["nickname"] ?? string.Empty;
                return new Dictionary<string, string> { ["player_id"] = id.ToString() };
            case "addscore.php":
                if (!players.ContainsKey(player) || !int.TryParse(query["score"], out int score))
                    return new Dictionary<string, string> { ["result"] = "unknown player or score" };
                if (!best.TryGetValue((mode, player), out int old) || score > old) best[(mode, player)] = score;
                return new Dictionary<string, string> { ["result"] = "ok" };
            case "getscores.php":
                return Ranking(mode).Take(10).Select(e => new Dictionary<string, string>
                {
                    ["nickname"] = players[e.player],
                    ["score"] = e.score.ToString(),
                }).ToList();
            case "getplayerposition.php":
                int position = Ranking(mode).FindIndex(e => e.player == player) + 1;
                return new Dictionary<string, string> { ["position"] = position > 0 ? position.ToString() : "-" };
            default:
                return null;
        }
    }

    /// <summary>Each player's best score in a mode, best first; equal scores in the order the players came.</summary>
    List<(int player, int score)> Ranking(string mode) =>
        best.Where(e => e.Key.mode == mode).Select(e => (e.Key.player, e.Value))
            .OrderByDescending(e => e.Value).ThenBy(e => e.player).ToList();
}

public static class Program
{
    public static void Main()
    {
        string url = Environment.GetEnvironmentVariable("SCORES_URL") ?? "http://127.0.0.1:5080/";
        new ScoreServer(url);
        Console.WriteLine("Score server stand-in listening on " + url + " (Ctrl+C stops it)");
        System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
    }
}
