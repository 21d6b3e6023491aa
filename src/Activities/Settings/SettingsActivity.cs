/*
 * Settings tab screen with a logout button and a confirmed exit. Logout asks for confirmation
 * first. It then deletes the stored account, balance, transactions and scanned codes, replaces the
 * application's objects for each with fresh ones, and opens the login screen. The back key is
 * intercepted on both key-down and key-up, so back always goes through OnBackPressed, which asks
 * before finishing.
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
using LoginActivities = PrisaRel.Activities.Login;

namespace PrisaRel.Activities.Settings
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class SettingsActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            RequestWindowFeature(WindowFeatures.NoTitle);
            
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.Settings);

            var logout = FindViewById<Button>(Resource.Id.Settings_Logout);
            logout.Click += (s, args) => 
            {
                new AlertDialog.Builder(this)
                    .SetTitle(GetString(Resource.String.Settings_Logout_Title))
                    .SetMessage(GetString(Resource.String.Settings_Logout_Message))
                    .SetPositiveButton(GetString(Resource.String.Settings_Logout_Ok), (s1, args1) => DoLogout())
                    .SetNegativeButton(GetString(Resource.String.Settings_Logout_Cancel), (s1, args1) => { })
                    .Show();
            };
        }
        
        protected override void OnResume()
        {
            base.OnResume();

            PrisaRelApplication.ClearActionBar();
            PrisaRelApplication.MainActivity.ActionBar.SetTitle("Einstellungen");
        }

        public override bool OnKeyDown(Keycode keyCode, KeyEvent ev)
        {
            // Claiming the back key on key-down keeps the base class from acting on it. The
            // matching key-up then opens the confirmation.
            return keyCode == Keycode.Back || base.OnKeyDown(keyCode, ev);
        }

        public override bool OnKeyUp(Keycode keyCode, KeyEvent ev)
        {
            if (keyCode == Keycode.Back)
            {
                // Handling back on key-up only means the dialog opens once per press.
                OnBackPressed();
                return true;
            }
            return base.OnKeyUp(keyCode, ev);
        }

        public override void OnBackPressed()
        {
            // Only the positive button finishes the activity. The negative button just closes the
            // dialog.
            new AlertDialog.Builder(this)
                .SetTitle(GetString(Resource.String.Settings_Exit_Title))
                .SetMessage(GetString(Resource.String.Settings_Exit_Message))
                .SetPositiveButton(GetString(Resource.String.Settings_Logout_Ok), (s1, args1) => { Finish(); })
                .SetNegativeButton(GetString(Resource.String.Settings_Logout_Cancel), (s1, args1) => { })
                .Show();
        }

        private void DoLogout()
        {
            // Stored copies are deleted before the in-memory objects are replaced, so the old
            // user's data is gone from both the files and the application state.
            PrisaRelApplication.Account.DeleteStoredAccount();
            PrisaRelApplication.Balance.DeleteStoredBalance();
            PrisaRelApplication.Transactions.DeleteStoredTransactions();
            PrisaRelApplication.ScannedTans.DeleteStoredTans();

            PrisaRelApplication.Account = new Models.Account();
            PrisaRelApplication.Balance = new Models.Balance();
            PrisaRelApplication.Transactions = new Models.Transactions();
            PrisaRelApplication.ScannedTans = new Models.ScannedTans();

            StartActivity(new Intent(this, typeof(LoginActivities.LoginActivity)));
            // Finishing inside the tab closes the main screen too, so back on the login screen
            // does not bring the signed-in screens back.
            Finish();
        }
    }
}
