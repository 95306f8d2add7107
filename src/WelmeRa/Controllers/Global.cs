namespace WelmeRa.Controllers
{
    public static class Global
    {
        /// <summary>What the screen reader says for the element that takes the AccessibilityEffect next.</summary>
        public static string AccessibilityText;
    }
}
