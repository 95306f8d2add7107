using System;
using WelmeRa.UtilityClasses;

namespace Phone
{
    static class Program
    {
        /// <summary>
        /// dotnet run --project stubs/Phone [-- --lobby HOST:PORT --web URL --picture FILE]
        /// (FILE: the picture the device's image picker returns).
        /// Reads one command a line (tap, type, pick, toggle, row, slide, tab, back, rotate, wait, show, quit) and prints the screen.
        /// NAME is an x:Name or a shown text; quote it when it holds spaces; tap takes an index among equal texts.
        /// </summary>
        static int Main(string[] args)
        {
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--lobby":
                        var hostPort = args[i + 1].Split(':');
                        ModCommon.IP_ADDRESS = hostPort[0];
                        ModCommon.PORT = int.Parse(hostPort[1]);
                        break;
                    case "--web":
                        ModCommon.BaseURL = args[i + 1].TrimEnd('/');
                        break;
                    case "--picture":
                        WelmeRa.NativeControls.ImageCropper.PickedFile = args[i + 1];
                        break;
                }
            }
            var phone = Phone.Start();
            Console.Write(phone.Execute("show"));
            string line;
            while (!phone.Closed && (line = Console.ReadLine()) != null)
            {
                if (line.Trim() == "quit")
                    break;
                Console.Write(phone.Execute(line));
            }
            if (!phone.Closed)
                phone.Sleep();
            Console.WriteLine(phone.Closed ? "[phone] the app closed" : "[phone] off");
            return 0;
        }
    }
}
