/*
 * All three make the identical plugin call, so the duration and position are the same whichever
 * one is used.
 */
using Plugin.Toast;

namespace WelmeRa.UtilityClasses
{
    public static class CustomToast
    {
        public static void ShortMessage(string message) => CrossToastPopUp.Current.ShowToastMessage(message);

        public static void LongMessage(string message) => CrossToastPopUp.Current.ShowToastMessage(message);

        public static void LongMessageBottom(string message) => CrossToastPopUp.Current.ShowToastMessage(message);
    }
}
