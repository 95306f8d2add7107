using System.Collections.Generic;

namespace WelmeRa.Models
{
    /// <summary>The feedback the player has sent, newest first.</summary>
    public class FeedBackData
    {
        public List<FeedBackDetails> ObjFeedBackList { get; set; } = new List<FeedBackDetails>();
    }

    public class FeedBackDetails
    {
        public string FeedbackTypeDetail { get; set; }
        public string Message { get; set; }
    }
}
