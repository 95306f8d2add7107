/*
 * Holds the UpdateMultiTable event; NotifyMultiGameTableControl passes dynamic table data to each
 * subscribed handler and does nothing when none are attached.
 */
using Xamarin.Forms;

namespace WelmeRa.Views.Lobby
{
	public class ObjInvokeGameTable
	{
		#region Events / Delegates
        public event NotifyChildDelegate UpdateMultiTable;
        public void NotifyMultiGameTableControl(dynamic tableData)
        {
            if (UpdateMultiTable != null)
            {
                UpdateMultiTable?.Invoke(tableData);
            }
        }
        #endregion
    }
}
