// Stand-in for Plugin.Toast: the platform that hosts the app installs the toast it can show.
using System;

namespace Plugin.Toast
{
    public interface IToastPopUp
    {
        void ShowToastMessage(string message);
    }

    public static class CrossToastPopUp
    {
        public static IToastPopUp Current { get; set; } = new ConsoleToast();

        class ConsoleToast : IToastPopUp
        {
            public void ShowToastMessage(string message) => Console.WriteLine("[toast] " + message);
        }
    }
}
