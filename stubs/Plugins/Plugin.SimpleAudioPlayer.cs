// Stand-in for Plugin.SimpleAudioPlayer: a player with no speaker that records, and prints, each sound it plays.
using System;
using System.Collections.Generic;

namespace Plugin.SimpleAudioPlayer
{
    public interface ISimpleAudioPlayer
    {
        bool Load(string fileName);
        void Play();
    }

    public static class CrossSimpleAudioPlayer
    {
        public static ISimpleAudioPlayer Current { get; } = new RecordingPlayer();

        /// <summary>The sound files played, oldest first.</summary>
        public static List<string> Played { get; } = new List<string>();

        class RecordingPlayer : ISimpleAudioPlayer
        {
            string loaded;

            public bool Load(string fileName)
            {
                loaded = fileName;
                return true;
            }

            public void Play()
            {
                lock (Played)
                    Played.Add(loaded);
                Console.WriteLine("[sound] " + loaded);
            }
        }
    }
}
