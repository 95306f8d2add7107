/*
 * Builds a horizontal row of player buttons, each registered with the panel types it belongs to;
 * setting ControlPNLType walks that registry and shows only the buttons listed for the new type,
 * hiding the rest. Each tap raises OnButtonClickEvent with the button's fixed action word. The
 * invite button is kept apart so OnDisableInviteFriendPanel can enable or disable it without
 * touching visibility.
 */
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using WelmeRa.UtilityClasses;

namespace WelmeRa.Views.GameTables.SubViews
{
    /// <summary>
    /// The player's buttons beside the game: the panel type decides which show. A tap tells the table its action
    /// (JOINWAITLIST, SITOUT, STANDUP, SITBACK, BACK, POSTBB, POSTSB, INVITEFRIEND).
    /// </summary>
    public class ActionControlPanel : StackLayout
    {
        private GameActionPanel controlPNLType;
        private readonly Button invite;
        private readonly Dictionary<Button, GameActionPanel[]> panelsOf = new Dictionary<Button, GameActionPanel[]>();

        public event ButtonClickDelegate OnButtonClickEvent;
        public bool IsPlayerSitout { get; set; }

        public ActionControlPanel()
        {
            Orientation = StackOrientation.Horizontal;
            Add("BtnJoinWaitList", "Join waitlist", "JOINWAITLIST", GameActionPanel.STANDARDPANEL);
            Add("BtnSitOut", "Sit out", "SITOUT", GameActionPanel.STANDARDPANEL);
            Add("BtnStandUp", "Stand up", "STANDUP", GameActionPanel.STANDARDPANEL);
            Add("BtnSitBack", "Sit back", "SITBACK", GameActionPanel.SITBACKPANEL);
            Add("BtnIamBack", "I am back", "BACK", GameActionPanel.IAMBACKPANEL, GameActionPanel.IAMSITOUTPANEL);
            Add("BtnPostBB", "Post BB", "POSTBB", GameActionPanel.IAMSITOUTPANEL);
            Add("BtnPostSB", "Post SB", "POSTSB", GameActionPanel.IAMSITOUTPANEL);
            invite = Add("BtnInviteFriend", "Invite friend", "INVITEFRIEND", GameActionPanel.INVITEFRIENDPANEL);
            // Setting the property rather than the field runs the visibility pass, so the panel
            // starts with only Join waitlist, Sit out and Stand up shown.
            ControlPNLType = GameActionPanel.STANDARDPANEL;
        }

        private Button Add(string name, string text, string action, params GameActionPanel[] panels)
        {
            var button = new Button { StyleId = name, Text = text };
            panelsOf[button] = panels;
            // Each button keeps its own action word and always sends 0 as the value, so the table
            // tells taps apart by the word alone; with no subscriber a tap does nothing.
            button.Clicked += (s, e) => OnButtonClickEvent?.Invoke(action, 0);
            Children.Add(button);
            return button;
        }

        public GameActionPanel ControlPNLType
        {
            get => controlPNLType;
            set
            {
                controlPNLType = value;
                foreach (var button in panelsOf)
                    button.Key.IsVisible = button.Value.Contains(value);
            }
        }

        /// <summary>Once a friend was invited, the invite button stays off.</summary>
        public void OnDisableInviteFriendPanel(bool IsDisable)
        {
            invite.IsEnabled = !IsDisable;
        }
    }
}
