/*
 * Wraps the pending transactions in a list that starts empty rather than null.
 */
using System.Collections.Generic;

namespace WelmeRa.Models
{
    public class PlayerPendingTransactions
    {
        public List<PendingTransList> ObjPendingTransactions { get; set; } = new List<PendingTransList>();
    }
}
