/*
 * Lets the player change their avatar, either by tapping one of the default avatars or by taking
 * or picking a photo that is cropped and uploaded. The camera and gallery handlers branch on
 * platform. On iOS the popup is closed before the cropper opens; on Android the cropper is shown
 * first and the popup is closed once that call returns. Every cropper success callback passes the
 * image path to UploadPlayerAvatar, which loads the bytes into the shared view model and uploads
 * them. Most paths catch exceptions and write them to the trace log instead of rethrowing.
 */
using DLToolkit.Forms.Controls;
using Rg.Plugins.Popup.Services;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelmeRa.NativeControls;
using WelmeRa.UtilityClasses;
using WelmeRa.ViewModels.Profile;

namespace WelmeRa.Views.CocossharpGameTable.POPUPPAGES
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SetPlayerAvatarPopup : Rg.Plugins.Popup.Pages.PopupPage
    {
        /// <summary>
        /// This view model is also the BindingContext. ImageArray and AvatarName are written onto
        /// it just before the upload or save calls that read them.
        /// </summary>
        ProfilePageViewModel vm = new ProfilePageViewModel();
        public object objEmoji = null;
        public bool IsPageOpen;

        #region Page life cycle 
        public SetPlayerAvatarPopup()
        {
            // BindingContext is assigned before InitializeComponent, so the bindings declared in
            // XAML resolve against the view model from the start.
            BindingContext = vm;
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The list is rebuilt from AnimationCLS.ObjDefaultAvatar each time the page appears,
            // using a fresh ToList copy.
            DefaultAvatarList.FlowItemsSource = AnimationCLS.ObjDefaultAvatar.ToList();
            // Jumps back to the first item without animation, so a reopened popup always starts at
            // the top of the list.
            DefaultAvatarList.FlowScrollTo(0, ScrollToPosition.Start, false);
        }
        #endregion

        private async void OnCameraIcon(object sender, EventArgs args)
        {
            try
            {
                // Only iOS and Android are handled; on any other platform the tap does nothing.
                if (Device.RuntimePlatform == Device.iOS)
                {
                    try
                    {
                        // On iOS the popup is dismissed before the camera is presented, so the
                        // cropper opens from a page that is no longer on the popup stack.
                        await ClosePopup();

                        var imgCropper = new ImageCropper();
                        // The callback may run after this popup has been popped. It still uploads
                        // through this instance's view model.
                        imgCropper.Success = imageFile =>
                        {
                            ModCommon.TraceLog("SetPlayerAvatarPopup- From OnCameraIcon ");
                            UploadPlayerAvatar(imageFile);
                        };
                        await imgCropper.ShowCamera(this, null);
                    }
                    catch (Exception Inner_ex)
                    {
                        ModCommon.TraceLog("Error SetPlayerAvatarPopup-OnCameraIcon[INNER] " + Inner_ex.Message + Inner_ex.StackTrace);
                    }
                }
                else if (Device.RuntimePlatform == Device.Android)
                {
                    // This async void call is not awaited. Its own try/catch logs any failure, so
                    // nothing reaches this handler's catch.
                    OpenCameraAndroid();
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error SetPlayerAvatarPopup-OnCameraIcon " + ex.Message + ex.StackTrace);
            }
        }

        private async void OnGallaryIcon(object sender, EventArgs args)
        {
            try
            {
                if (Device.RuntimePlatform == Device.iOS)
                {
                    try
                    {
                        await ClosePopup();

                        var imgCropper = new ImageCropper();
                        imgCropper.Success = imageFile =>
                        {
                            ModCommon.TraceLog("SetPlayerAvatarPopup- From OnGallaryIcon ");
                            UploadPlayerAvatar(imageFile);
                        };
                        await imgCropper.ShowGallary(this, null);
                    }
                    catch (Exception Inner_ex)
                    {
                        ModCommon.TraceLog("Error SetPlayerAvatarPopup-OnGallaryIcon[INNER] " + Inner_ex.Message + Inner_ex.StackTrace);
                    }

                }
                else if (Device.RuntimePlatform == Device.Android)
                {
                    OpenGalleryAndroid();
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error SetPlayerAvatarPopup-OnGallaryIcon " + ex.Message + ex.StackTrace);
            }
        }

        private async void OpenCameraAndroid()
        {
            try
            {
                var imgCropper = new ImageCropper();
                imgCropper.Success = imageFile =>
                {
                    ModCommon.TraceLog("SetPlayerAvatarPopup- From OpenCameraAndroid ");
                    UploadPlayerAvatar(imageFile);
                };
                // On Android the cropper is shown while the popup is still open, and the popup is
                // closed only after this call returns.
                await imgCropper.ShowCamera(this, null);

                await ClosePopup();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error SetPlayerAvatarPopup-OpenCameraAndroid " + ex.Message + ex.StackTrace);
            }
        }

        private async void OpenGalleryAndroid()
        {
            try
            {
                var imgCropper = new ImageCropper();
                imgCropper.Success = imageFile =>
                {
                    ModCommon.TraceLog("SetPlayerAvatarPopup- From OpenGalleryAndroid ");
                    UploadPlayerAvatar(imageFile);
                };
                await imgCropper.ShowGallary(this, null);

                await ClosePopup();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error SetPlayerAvatarPopup-OpenGalleryAndroid " + ex.Message + ex.StackTrace);
            }
        }

        public void UploadPlayerAvatar(string FileImage)
        {
            try
            {
                // The work is queued on the main thread. The outer catch only covers scheduling
                // failures; read and upload errors land in the inner catch.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    try
                    {
                        // If the path is null or the file is missing, ReadAllBytes throws before
                        // any upload starts, and the inner catch logs it.
                        vm.ImageArray = File.ReadAllBytes(FileImage);
                        await vm.UploadProfileImage();
                    }
                    catch (Exception Inner_ex)
                    {
                        ModCommon.TraceLog("Error SetPlayerAvatarPopup-UploadPlayerAvatar[INNER] " + Inner_ex.Message + Inner_ex.StackTrace);
                    }
                });
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error SetPlayerAvatarPopup-UploadPlayerAvatar " + ex.Message + ex.StackTrace);
            }
        }

        private async void OnBtnClosePopup(object sender, EventArgs args)
        {
            await ClosePopup();
        }

        private async void Handle_DefaultAvatarItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                // The item is read dynamically, so it must expose a Key member. Otherwise a
                // runtime binder exception is logged and the popup stays open.
                dynamic ObjAvatar = e.Item;
                vm.AvatarName = Convert.ToString(ObjAvatar.Key);

                // The popup closes only after the save completes. If the save throws, the close is
                // skipped and the popup stays visible.
                await vm.SavePlayerAvatar();
                await ClosePopup();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error SetPlayerAvatarPopup-Handle_DefaultAvatarItemTapped " + ex.Message + ex.StackTrace);
            }
        }

        public async Task ClosePopup()
        {
            try
            {
                // Guards against popping an empty stack. Note that it pops whichever popup is on
                // top, not necessarily this page.
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    await PopupNavigation.Instance.PopAsync();
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error SetPlayerAvatarPopup-ClosePopup " + ex.Message + ex.StackTrace);
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // IsPageOpen is cleared whenever the page leaves the screen, whichever path closed it.
            IsPageOpen = false;
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning false leaves the back press unhandled here, so the platform's default back
            // handling applies.
            return false;
        }
    }
}
