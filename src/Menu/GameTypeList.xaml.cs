/*
 * Shows the game type list, fetching it through ModCommon only when nothing is cached, and passes
 * a tapped entry's name and ID to OnSelectGameType subscribers.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelmeRa.UtilityClasses;

namespace WelmeRa.Views.Menu
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class GameTypeList : ContentView
	{
		dynamic TapData;
		public event SelectedGameTypeDelegate OnSelectGameType;

		//----------------------
		// contructor
		//-----------------------
		public GameTypeList()
		{
			InitializeComponent();
			// Not awaited, so the list fills in after the constructor returns.
			ShowGameList();
		}

		//----------------------------------
		// To load Game Type List
		//----------------------------------
		public async Task ShowGameList()
		{
			try
			{
				if (ModCommon.ObjGameTypeList == null)
				{
					await ModCommon.GetGameList();
				}
				// Any failure here, including one from the fetch, is only logged and leaves the
				// list unset.
				ListGameType.ItemsSource = ModCommon.ObjGameTypeList.ObjGameListDetails;
			}
			catch (Exception ex)
			{
				ModCommon.TraceLog("Error ShowSettingList : " + ex.Message);
			}
		}
		//------------------------------------------
		// To Pass Selected Game Type info to Call
		//------------------------------------------ 
		private void Handle_ItemTapped(object sender, ItemTappedEventArgs e)
		{
			try
			{
				if (e.Item == null)
					return;
				TapData = e.Item;

				// Members are resolved at run time, so an item without GameName or GameID throws
				// into the catch.
				OnSelectGameType(TapData.GameName, TapData.GameID);
			}
			catch (Exception ex)
			{
				ModCommon.TraceLog("Error Visualizer-Handle_ItemTapped " + ex.Message);
			}
		}
	}
}
