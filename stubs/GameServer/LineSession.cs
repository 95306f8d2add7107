// A connection of the game server's line protocols (lobby and table): one tab-separated command a line, each way.
using System;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace GameServer
{
    public abstract class LineSession
    {
        protected readonly Server server;
        readonly TcpClient client;
        readonly StreamWriter writer;
        readonly object writeGate = new object();
        /// <summary>The protocol's name in the log.</summary>
        readonly string protocol;

        protected LineSession(Server server, TcpClient client, string protocol)
        {
            this.server = server;
            this.client = client;
            this.protocol = protocol;
            writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { NewLine = "\n", AutoFlush = true };
        }

        public async Task Run()
        {
            try
            {
                using (var reader = new StreamReader(client.GetStream(), Encoding.UTF8))
                {
                    string line;
                    while ((line = await reader.ReadLineAsync()) != null)
                    {
                        if (line.Trim().Length == 0)
                            continue;
                        server.Log(protocol + " <- " + line);
                        lock (server.Gate)
                            Handle(line.TrimEnd('\r').Split('\t'));
                    }
                }
            }
            catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException || ex is SocketException)
            {
            }
            finally
            {
                lock (server.Gate)
                    Closed();
                client.Dispose();
            }
        }

        protected abstract void Handle(string[] v);

        /// <summary>The connection ended.</summary>
        protected abstract void Closed();

        public void Send(params string[] fields)
        {
            var line = string.Join("\t", fields);
            server.Log(protocol + " -> " + line);
            try
            {
                lock (writeGate)
                    writer.WriteLine(line);
            }
            catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException || ex is InvalidOperationException)
            {
            }
        }

        public void Close() => client.Dispose();

        protected internal static string N(double value) => value.ToString(CultureInfo.InvariantCulture);
    }
}
