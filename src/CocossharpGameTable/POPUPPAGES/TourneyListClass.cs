/*
 * Plain data holder pairing two settable strings, HeaderName and Value, both null until assigned.
 */
namespace WelmeRa.Views.CocossharpGameTable.POPUPPAGES
{
    public class TourneyListClass
    {
        public string HeaderName { get; set; }

        public string Value { get; set; }

        public TourneyListClass()
        {
            
        }


    }
}
