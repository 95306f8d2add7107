/*
 * Keeps one TCP connection to a game server. Connect opens it and starts a receive loop through
 * ProcessReceive, commands go out through SendCommand, and text comes back through
 * OnCommandReceived. When a read ends or fails, Lost clears Connected and SendCommand and raises
 * OnDisconnected. Dispose sets disposed first, so its own close raises nothing; Disconnect leaves
 * that flag unset, so its close is reported as a loss.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace WelmeRa.UtilityClasses
{
    /// <summary>
    /// TCP line client of the game servers. Commands go out as written (each ends with '\n');
    /// received text is handed on only as whole '\n'-terminated lines, a partial line waits for the rest.
    /// </summary>
    public class AsyncSocketClient : IDisposable
    {
        public Socket ObjSocket { get; set; }
        public bool Connected { get; set; }
        /// <summary>Null until the socket is connected, and again once it is lost.</summary>
        public ICommand SendCommand { get; private set; }

        public event Action<string> OnCommandReceived;
        public event Action<SocketAsyncEventArgs> OnDisconnected;
        public event Action<bool> OnConnected;

        private readonly IPEndPoint endPoint;
        private readonly Decoder decoder = Encoding.UTF8.GetDecoder();
        private readonly StringBuilder pending = new StringBuilder();
        private readonly object sendGate = new object();
        private bool disposed;

        /// <summary>Connects before returning, or in the background when ConnectInBackground is set.</summary>
        public AsyncSocketClient(IPAddress Address, int Port, bool ConnectInBackground)
        {
            endPoint = new IPEndPoint(Address, Port);
            if (ConnectInBackground)
                Task.Run(() => Connect());
            else
                Connect();
        }

        private void Connect()
        {
            try
            {
                ObjSocket = new Socket(endPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp) { NoDelay = true };
                ObjSocket.Connect(endPoint);
                Connected = true;
                SendCommand = new Command<string>(Send);
                var args = new SocketAsyncEventArgs();
                args.SetBuffer(new byte[8192], 0, 8192);
                args.Completed += (s, e) => ProcessReceive(e);
                // False means the read finished at once and Completed will not fire, so the result
                // is handled on a pool thread.
                if (!ObjSocket.ReceiveAsync(args))
                    Task.Run(() => ProcessReceive(args));
            }
            catch (Exception ex)
            {
                Connected = false;
                ModCommon.TraceLog("Error AsyncSocketClient-Connect " + endPoint + " " + ex.Message);
            }
            // Raised on success and on failure alike. When connecting in the foreground, it runs
            // inside the constructor, before any handler can be attached.
            OnConnected?.Invoke(Connected);
        }

        private void Send(string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            // Stops commands sent from different threads from interleaving their bytes on the
            // stream.
            lock (sendGate)
            {
                ObjSocket.Send(bytes);
            }
        }

        private void ProcessReceive(SocketAsyncEventArgs args)
        {
            try
            {
                while (args.SocketError == SocketError.Success && args.BytesTransferred > 0)
                {
                    // The decoder keeps state, so a UTF-8 character split across two reads is
                    // completed on the next one.
                    var chars = new char[decoder.GetCharCount(args.Buffer, 0, args.BytesTransferred)];
                    decoder.GetChars(args.Buffer, 0, args.BytesTransferred, chars, 0);
                    pending.Append(chars);
                    var text = pending.ToString();
                    // Example: buffered "A\nB\nC" hands on "A\nB\n" in one event and keeps "C" for
                    // later. A single event may therefore hold several lines.
                    var end = text.LastIndexOf('\n');
                    if (end >= 0)
                    {
                        pending.Remove(0, end + 1);
                        OnCommandReceived?.Invoke(text.Substring(0, end + 1));
                    }
                    var socket = ObjSocket;
                    // True means Completed will call back here later; false means data is already
                    // in, so the loop goes on. A zero-byte read, which means the peer closed, ends
                    // the loop and falls through to Lost.
                    if (socket == null || socket.ReceiveAsync(args))
                        return;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error AsyncSocketClient-Receive " + ex.Message);
            }
            Lost(args);
        }

        private void Lost(SocketAsyncEventArgs args)
        {
            // Makes OnDisconnected fire at most once per connection, and never after Dispose.
            if (!Connected || disposed)
                return;
            Connected = false;
            SendCommand = null;
            OnDisconnected?.Invoke(args);
        }

        public void Disconnect()
        {
            try
            {
                ObjSocket?.Shutdown(SocketShutdown.Both);
            }
            catch (Exception)
            {
            }
            ObjSocket?.Close();
        }

        public void Dispose()
        {
            disposed = true;
            Connected = false;
            SendCommand = null;
            ObjSocket?.Close();
        }
    }
}
