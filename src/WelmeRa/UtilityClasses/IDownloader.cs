using System;

namespace WelmeRa.UtilityClasses
{
    /// <summary>The platform's file downloader, from the DependencyService.</summary>
    public interface IDownloader
    {
    }

    public class DownloadEventArgs : EventArgs
    {
    }

    public class ProgressEventArgs : EventArgs
    {
        /// <summary>Share downloaded, 0 to 1.</summary>
        public double ProgressP { get; set; }
    }
}
