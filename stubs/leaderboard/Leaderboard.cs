// Replacement of the online leaderboard service that soloMenu calls (lb/CODE/add/NAME/SCORE/SECONDS/TEXT,
// lb/CODE/json and lb/CODE/pipe-get/NAME), which can't be reached here. It listens on 127.0.0.1 only
// and keeps its entries in memory; the game reaches it as its HTTP proxy (http_proxy setting).
// Start: dotnet run --project stubs/leaderboard -- PORT
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

public class Leaderboard
{
    class Entry { public string name, text, date; public int score, seconds; }

    readonly List<Entry> entries = new List<Entry>();
    readonly TcpListener listener;
    public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

    public static void Main(string[] args)
    {
        Leaderboard board = Start(args.Length > 0 ? int.Parse(args[0]) : 0);
        Console.WriteLine("leaderboard listening on 127.0.0.1:" + board.Port);
        Thread.Sleep(Timeout.Infinite);
    }

    Leaderboard(int port) { listener = new TcpListener(IPAddress.Loopback, port); }

    /// <summary>Listens on the port (0: any free one) until Stop.</summary>
    public static Leaderboard Start(int port)
    {
        Leaderboard board = new Leaderboard(port);
        board.listener.Start();
        Task.Run(board.Serve);
        return board;
    }

    public void Stop() => listener.Stop();

    async Task Serve()
    {
        while (true)
        {
            TcpClient client;
            try { client = await listener.AcceptTcpClientAsync(); }
            catch (Exception) { return; }
            using (client)
            {
                try { Answer(client.GetStream()); }
                catch (IOException) { }
            }
        }
    }

    void Answer(NetworkStream stream)
    {
        StreamReader reader = new StreamReader(stream, Encoding.ASCII);
        string[] request = (reader.ReadLine() ?? "").Split(' ');
        while (!string.IsNullOrEmpty(reader.ReadLine())) { }
        // Through a proxy the target is the whole URL; the service's path starts at /lb/.
        string target = request.Length > 1 ? request[1] : "/";
        int lb = target.IndexOf("/lb/", StringComparison.Ordinal);
        string[] path = lb < 0 ? new string[0] : target.Substring(lb + 4).Split('/').Select(Uri.UnescapeDataString).ToArray();
        string body = path.Length > 1 ? Handle(path[1], path.Skip(2).ToArray()) : null;
        string status = body == null ? "404 Not Found" : "200 OK";
        byte[] content = Encoding.UTF8.GetBytes(body ?? "not found");
        byte[] head = Encoding.ASCII.GetBytes($"HTTP/1.1 {status}\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: {content.Length}\r\nConnection: close\r\n\r\n");
        stream.Write(head);
        stream.Write(content);
    }

    string Handle(string verb, string[] args)
    {
        lock (entries)
        {
            List<Entry> ranked = entries.OrderByDescending(e => e.score).ThenBy(e => e.seconds).ToList();
            switch (verb)
            {
                case "add" when args.Length >= 2 && int.TryParse(args[1], out int score):
                    // One entry a name: the higher score stays.
                    Entry old = entries.FirstOrDefault(e => e.name == args[0]);
                    if (old != null && old.score >= score) return "OK";
                    entries.Remove(old);
                    entries.Add(new Entry
                    {
                        name = args[0], score = score,
                        seconds = args.Length > 2 && int.TryParse(args[2], out int s) ? s : 0,
                        text = args.Length > 3 ? args[3] : "", date = DateTime.Now.ToString("M/d/yyyy h:mm:ss tt"),
                    });
                    return "OK";
                case "json":
                    var list = ranked.Select(e => new Dictionary<string, string>
                    {
                        ["name"] = e.name, ["score"] = e.score.ToString(), ["seconds"] = e.seconds.ToString(), ["text"] = e.text, ["date"] = e.date,
                    });
                    return JsonSerializer.Serialize(new { dreamlo = new { leaderboard = new { entry = list } } });
                case "pipe-get" when args.Length >= 1:
                    int index = ranked.FindIndex(e => e.name == args[0]);
                    if (index < 0) return "";
                    Entry found = ranked[index];
                    return string.Join("|", found.name, found.score, found.seconds, found.text, found.date, index);
            }
            return null;
        }
    }
}
