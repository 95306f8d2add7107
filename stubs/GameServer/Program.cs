using System;
using System.IO;

namespace GameServer
{
    static class Program
    {
        /// <summary>dotnet run --project stubs/GameServer [-- --lobby PORT --table PORT --web PORT --data FILE]
        /// Console lines: kick EMAIL, say TEXT, chat EMAIL TEXT, tell EMAIL TEXT, the table lines of TableSession.Command, quit.</summary>
        static int Main(string[] args)
        {
            int lobby = 7001, table = 7002, web = 7080;
            var data = Path.Combine(AppContext.BaseDirectory, "data.json");
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--lobby": lobby = int.Parse(args[i + 1]); break;
                    case "--table": table = int.Parse(args[i + 1]); break;
                    case "--web": web = int.Parse(args[i + 1]); break;
                    case "--data": data = args[i + 1]; break;
                }
            }
            using (var server = new Server(data) { Log = Console.WriteLine }.Start(lobby, table, web))
            {
                Console.WriteLine($"lobby 127.0.0.1:{server.LobbyPort}  table 127.0.0.1:{server.TablePort}  web http://127.0.0.1:{server.WebPort}");
                string line;
                while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
                {
                    if (line.Trim().Length > 0)
                        Console.WriteLine(server.Command(line));
                }
                if (line == null)
                    System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
            return 0;
        }
    }
}
