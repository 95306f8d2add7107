using System;
using WelmeRa.Models;
using Xamarin.Forms;

namespace WelmeRa.NativeControls
{
    /// <summary>
    /// The payment gateway's web view: it opens the gateway's page for the order, and the page's
    /// script answers through the platform's bridge, which calls InvokeAction with a '|'-separated result.
    /// </summary>
    public class HybridWebView : WebView
    {
        private Action<string> action;
        private PayGatewayDetails payGatewayDetails;

        public PayGatewayDetails objPayGatewayDetails
        {
            get => payGatewayDetails;
            set
            {
                payGatewayDetails = value;
                Source = new UrlWebViewSource { Url = value?.PaymentURL };
            }
        }

        public void RegisterAction(Action<string> callback) => action = callback;

        public void InvokeAction(string data) => action?.Invoke(data);
    }
}
