/*
 * Bridges the socket client's events to the table's command pipeline. Once connected, received
 * text is split into lines, which are queued and then processed together. A disconnect the player
 * did not ask for feeds a synthetic CLEARTABLE line through the same path. CloseSocketConnection
 * sets the isCloseApplication flag that suppresses that clearing, then tears down the socket,
 * detaches the handlers and cancels TokenSource. Network count changes reach
 * UpdateGameTableAllCommands as a NETWORKCOUNT command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WelmeRa.UtilityClasses;
using WelmeRa.Views.GameTables;

namespace WelmeRa.ViewModels.GameTables
{
    public partial class GameTablesViewModel : Models.Table
    {
        private Task ObjAsyncSocketClient_OnNetworkStateChange(int NetworkCount)
        {
            // The count travels as the only string argument, so 3 becomes "3", and nothing is
            // raised when no listener is attached.
            UpdateGameTableAllCommands?.Invoke(new CmdEventArgs(0, "NETWORKCOUNT", new string[] { NetworkCount.ToString() }));
            return Task.CompletedTask;
        }
        public void CloseSocketConnection()
        {
            // The flag is set before teardown so a Disconnected handler running from here on skips
            // clearing the table.
            isCloseApplication = true;
            try
            {
                if (objAsyncSocketClient != null)
                {
                    try
                    {
                        objAsyncSocketClient.ObjSocket.Disconnect(false);
                    }
                    catch (System.Net.Sockets.SocketException)
                    {
                        // Already disconnected; continue tearing down the client.
                    }
                    objAsyncSocketClient.ObjSocket.Close();
                    objAsyncSocketClient.ObjSocket = null;
                    objAsyncSocketClient.Connected = false;
                    objAsyncSocketClient.OnCommandReceived -= ObjAsyncSocketClient_CommandReceivedAsync;
                    objAsyncSocketClient.OnDisconnected -= ObjAsyncSocketClient_Disconnected;
                    objAsyncSocketClient.OnConnected -= ObjAsyncSocketClient_OnConnected;
                    objAsyncSocketClient = null;
                }
                // TokenSource is cancelled even when no client was present.
                TokenSource.Cancel();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>Runs once for each new client, so each handler is added once.</summary>
        void ObjAsyncSocketClient_OnConnected(bool obj)
        {
            objAsyncSocketClient.OnCommandReceived += ObjAsyncSocketClient_CommandReceivedAsync;
            objAsyncSocketClient.OnDisconnected += ObjAsyncSocketClient_Disconnected;
        }

        void ObjAsyncSocketClient_Disconnected(System.Net.Sockets.SocketAsyncEventArgs obj)
        {
            // A table the player did not leave was lost: it is cleared like any table the server drops.
            if (!isCloseApplication)
            {
                clearTableOnDisconnection();
            }
        }
        void clearTableOnDisconnection()
        {
            try
            {
                // The trailing newline is required, because the receiver ignores any text that has
                // none.
                ObjAsyncSocketClient_CommandReceivedAsync("CLEARTABLE" + "\n");
            }
            catch (Exception ex)
            {
            }
        }

        public void ObjAsyncSocketClient_CommandReceivedAsync(string strcmd)
        {
            // Text with no newline is dropped, not buffered for a later chunk.
            if (strcmd.Contains("\n"))
            {
                try
                {
                    strcmd = strcmd.Replace("\r", "");
                    // For "A\r\nB\n", removing carriage returns gives "A\nB\n", which splits into
                    // "A", "B" and an empty piece, and only "A" and "B" are queued.
                    foreach (var cmd in strcmd.Split('\n'))
                    {
                        if (!string.IsNullOrWhiteSpace(cmd))
                        {
                            MessageQueue.Enqueue(cmd);

                        }
                    }
                    // This runs once per received chunk, after all of its lines are queued.
                    ProcessAllCommands();

                }
                catch (Exception ex)
                {

                }
            }
        }
    }
}
