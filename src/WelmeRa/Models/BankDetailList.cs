/*
 * Models the bank details answer: status strings for the bank and the KYC documents, and the saved
 * banks, each with its account, branch and address fields.
 */
using System.Collections.Generic;

namespace WelmeRa.Models
{
    /// <summary>The player's saved banks and the state of the bank and KYC documents.</summary>
    public class BankDetailList
    {
        public string BankStatus { get; set; }
        public string KYCStatus { get; set; }
        /// <summary>
        /// Starts as an empty list, so a new BankDetailList holds no banks instead of null.
        /// </summary>
        public List<BankDetail> objdetails { get; set; } = new List<BankDetail>();
    }

    public class BankDetail
    {
        public string BankID { get; set; }
        public string BankName { get; set; }
        public string AccountName { get; set; }
        public string AccountNo { get; set; }
        public string IFSC_Code { get; set; }
        public string Branch { get; set; }
        public string City { get; set; }
        public string AccountType { get; set; }
        public string Address { get; set; }
    }
}
