/*
 * Signs the user in. A click on the enter button checks connectivity and that both fields are
 * filled. It then keeps the typed name and password, shows a progress dialog the user cannot
 * cancel, and asks the remote service for the account, with OnUserValidated as the callback. The
 * callback closes the dialog on the UI thread. For an account with a positive member id it saves
 * the credentials and account in the application state and opens MainActivity. Otherwise it clears
 * the kept credentials and shows an error. NoHistory keeps this screen off the back stack once it
 * is left.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Widget;
using Android.Webkit;
using Android.Views;

namespace PrisaRel.Activities.Login
{
    [Activity(NoHistory = true, ScreenOrientation = ScreenOrientation.Portrait)]
    public class LoginActivity : Activity
    {
        /// <summary>
        /// These hold the typed credentials between the click and the callback, because
        /// OnUserValidated receives only the account and an exception.
        /// </summary>
        private string _username;
        private string _password;

        protected override void OnCreate(Bundle bundle)
        {
            RequestWindowFeature(WindowFeatures.NoTitle);
            
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.Login);

            var forgetLogin = FindViewById<TextView>(Resource.Id.Login_ForgetLogin);
            // Opens the password page in whichever app handles a web link.
            forgetLogin.Click += (s, args) => {
                StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("https://account.example/password")));
            };

            var buttonEnterLogin = FindViewById<Button>(Resource.Id.Login_EnterLoginButton);
            if (buttonEnterLogin != null)
            {
                buttonEnterLogin.Click += (s, args) =>
                {
                    // An offline device gets a dialog, and no request is sent.
                    if (!PrisaRelApplication.DeviceIsOnline((ConnectivityManager)GetSystemService(ConnectivityService)))
                    {
                        new AlertDialog.Builder(this)
                            .SetTitle(GetString(Resource.String.Offline_Title))
                            .SetMessage(GetString(Resource.String.Offline_Message))
                            .SetPositiveButton(GetString(Resource.String.Offline_Confirm), (s1, args1) => { })
                            .Show();
                        return;
                    }
                    
                    var username = FindViewById<EditText>(Resource.Id.Login_EnterLoginMain);
                    var password = FindViewById<EditText>(Resource.Id.Login_EnterLoginPassword);
                    // Empty fields stop here, so the service is never asked with a blank name or
                    // password.
                    if (string.IsNullOrEmpty(username.Text) || string.IsNullOrEmpty(password.Text))
                    {
                        new AlertDialog.Builder(this)
                            .SetTitle(GetString(Resource.String.Login_Error_Title))
                            .SetMessage(GetString(Resource.String.Login_EnterFirst))
                            .SetNeutralButton(GetString(Resource.String.Offline_Confirm), (s1, args1) => { })
                            .Show();
                        return;
                    }

                    _username = username.Text;
                    _password = password.Text;

                    // The dialog is stored on the application object so the callback can close it
                    // through CloseProgressDialog. SetCancelable(false) keeps the user from
                    // dismissing it while the request runs.
                    PrisaRelApplication.ProgressDialog = new ProgressDialog(this);
                    PrisaRelApplication.ProgressDialog.SetCancelable(false);
                    PrisaRelApplication.ProgressDialog.SetTitle(GetString(Resource.String.Login_ZenratiaLogin));
                    PrisaRelApplication.ProgressDialog.SetMessage(GetString(Resource.String.Login_PleaseWait));
                    PrisaRelApplication.ProgressDialog.Show();

                    PrisaRelApplication.ZenratiaService.GetAccount(OnUserValidated, username.Text, password.Text);
                };
            }
        }

        /// <summary>
        /// All view work is posted with RunOnUiThread, so this callback may be invoked from any
        /// thread.
        /// </summary>
        private void OnUserValidated(ZenratiaService.Models.Account account, Exception exception)
        {
            RunOnUiThread(() =>
            {
                PrisaRelApplication.CloseProgressDialog();
                
                // Success needs a non-null account with a MemberId above zero. A null account or a
                // member id of 0 takes the error branch, and the exception argument is never
                // inspected.
                if (account != null && account.MemberId > 0)
                {
                    PrisaRelApplication.ZenratiaService.SetCredentials(_username, _password);

                    PrisaRelApplication.Account.SetAccount(account, _password);
                    // Resets the active tab index to 0 before MainActivity starts.
                    PrisaRelApplication.ActiveTab = 0;
                    StartActivity(new Intent(this, typeof(MainActivity)));
                }
                else
                {
                    _username = string.Empty;
                    _password = string.Empty;
                    new AlertDialog.Builder(this)
                        .SetTitle(GetString(Resource.String.Login_Error_Title))
                        .SetMessage(GetString(Resource.String.Login_Invalid_Message))
                        .SetNeutralButton(GetString(Resource.String.Offline_Confirm), (s1, args1) => { })
                        .Show();
                }
            });
        }
    }
}
