/*
 * Wraps the server's game types, each a name with a string id, in a list that starts empty.
 */
using System.Collections.Generic;

namespace WelmeRa.Models
{
    /// <summary>The game types the server offers.</summary>
    public class GameTypeData
    {
        public List<GameListDetails> ObjGameListDetails { get; set; } = new List<GameListDetails>();
    }

    public class GameListDetails
    {
        public string GameName { get; set; }
        public string GameID { get; set; }
    }
}
