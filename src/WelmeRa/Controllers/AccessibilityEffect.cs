using Xamarin.Forms;

namespace WelmeRa.Controllers
{
    /// <summary>Has the platform's screen reader read Global.AccessibilityText for the element.</summary>
    public class AccessibilityEffect : RoutingEffect
    {
        public AccessibilityEffect() : base("WelmeRa.AccessibilityEffect")
        {
        }
    }
}
