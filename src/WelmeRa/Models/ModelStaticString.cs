namespace WelmeRa.Models
{
    public static class ModelStaticString
    {
        /// <summary>The bank list popup's caller name for showing a saved bank's details.</summary>
        public const string CallFromBankDetail = "CallFromBankDetails";
    }
}
