/*
 * Checks that the socket client passes on only whole, newline-ended lines, however the bytes are
 * split. A loopback listener acts as the server, sends one line split part-way through, and then
 * sends a tail that only the next send completes.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using WelmeRa.UtilityClasses;
using Xunit;

namespace WelmeRa.Tests
{
    public class AsyncSocketClientTests
    {
        [Fact]
        public void OnlyWholeLinesAreHandedOnWhateverTheChunks()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var received = new List<string>();
            // AcceptSocket below blocks until this client connects to the listener's free port.
            var client = new AsyncSocketClient(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port, false);
            client.OnCommandReceived += text => { lock (received) received.Add(text); };
            using (var server = listener.AcceptSocket())
            {
                var bytes = Encoding.UTF8.GetBytes("MESSAGE\tСайн\nADMIN");
                // Ends inside the two bytes of 'й' and inside a line.
                server.Send(bytes, 0, 12, SocketFlags.None);
                // The pauses let the client read each send separately before the next one arrives.
                Thread.Sleep(100);
                server.Send(bytes, 12, bytes.Length - 12, SocketFlags.None);
                Thread.Sleep(100);
                server.Send(Encoding.UTF8.GetBytes("BROADCAST\tok\n"));
                for (int i = 0; i < 100 && received.Count < 2; i++)
                    Thread.Sleep(20);
            }
            // Each line keeps its newline. "ADMIN" is held until the next send ends its line.
            Assert.Equal(new[] { "MESSAGE\tСайн\n", "ADMINBROADCAST\tok\n" }, received);
            client.Dispose();
            listener.Stop();
        }
    }
}
