/*
 * Declares plain data classes for a hand's history: a wrapper holds a list of status entries, and
 * each entry carries its action, amount, date text and a list of per-player records. Every member
 * is a public get/set auto-property with no logic, so values are only whatever the code filling
 * them assigns.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Extensions;
using Microsoft.CSharp;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Newtonsoft.Json;
using Plugin.Settings;


using SkiaSharp;
using DLToolkit.Forms.Controls;
using XamForms.Controls;

using System.Timers;

using WelmeRa.Views.CocossharpGameTable;

using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Extensions;
using System.Net.Http;

using System.Net.Http.Headers;


using Newtonsoft.Json;
using System.Collections.Generic;


using Xamarin.Forms;
using Rg.Plugins.Popup.Extensions;
using Plugin.SimpleAudioPlayer;
using Xamarin.Essentials;

namespace WelmeRa.Views.CocossharpGameTable.POPUPPAGES
{
    public partial class PlayerHandHistory : Rg.Plugins.Popup.Pages.PopupPage, System.IDisposable
    {
    
    }

    /// <summary>
    /// Wraps the list of status entries under the single property ObjGamestatus.
    /// </summary>
    public class HandHistoryDetails
    {
        public HandLevelDetails ObjGamestatus { get; set; }
    }

    /// <summary>
    /// Adds no members of its own; it is a List&lt;HandHDetails&gt;, so it is indexed and
    /// enumerated like that list.
    /// </summary>
    public class HandLevelDetails : List<HandHDetails>
    {

    }
    public class HandHDetails
    {
        public string GameStatus { get; set; }
        public string ActionValues { get; set;  }
       
        public Double ActionAmount { get; set;  }

        /// <summary>
        /// Held as a string, so no date parsing or validation happens here.
        /// </summary>
        public string TransDate { get; set; }

        /// <summary>
        /// Null until assigned, since no initializer creates the list.
        /// </summary>
        public List<HandPlayerDetails> GHH { get; set; }

    }

    public class HandPlayerDetails
    {
        public string Userid { get; set; }

        public string Nickname { get; set; }

        public string PlayerPosition { get; set; }

        public Double PlayerCurrentCredit { get; set;}

        public string ActionType { get; set; }

        /// <summary>
        /// Separate from HandHDetails.ActionAmount; neither value is rounded or checked here.
        /// </summary>
        public Double ActionAmount { get; set; }
    }
}
