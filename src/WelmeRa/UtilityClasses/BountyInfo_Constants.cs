namespace WelmeRa.UtilityClasses
{
    /// <summary>The places of a bounty tournament's texts in the array the bounty popup shows.</summary>
    public enum BountyInfo_Constants
    {
        Event_Name,
        Event_Type,
        Fees,
        Bounty_Amount,
        Add_On_Bounty,
        Bounty_Description
    }
}
