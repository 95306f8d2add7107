using Xamarin.Forms;

namespace WelmeRa
{
    /// <summary>Has the platform draw a shadow under the element.</summary>
    public class ServiceShadowEffect : RoutingEffect
    {
        public ServiceShadowEffect() : base("WelmeRa.ServiceShadowEffect")
        {
        }
    }
}
