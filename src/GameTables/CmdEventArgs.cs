using System;

namespace WelmeRa.Views.GameTables
{
    /// <summary>A command for the table: the seat it is about (0 for the whole table), its name and its fields.</summary>
    public class CmdEventArgs : EventArgs
    {
        public CmdEventArgs(int SeatNo, string Command, string[] Values)
        {
            this.SeatNo = SeatNo;
            this.Command = Command;
            this.Values = Values;
        }

        public int SeatNo { get; }
        public string Command { get; }
        public string[] Values { get; }
    }
}
