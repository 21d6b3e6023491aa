/*
 * Shows the member's name, available, expiring and preliminary miles, and the last update time.
 * Each resume first draws the stored balance and then asks the service for a new one. The answer
 * replaces the stored balance and the screen is drawn again; the refresh action repeats the
 * request. The three tiles open the bookings, the pending bookings and the shop in the Home tab's
 * group.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using PrisaRel.Utils.CustomComponents.ActionBar;
using PrisaRel.Utils.TabGroup;
using Balance = PrisaRel.ZenratiaService.Models.Balance;

namespace PrisaRel.Activities.Home
{
    /// <summary>
    /// The Home tab's first screen: the member's miles, kept in balance.xml, with the way to the
    /// bookings, the pending bookings and the rewards shop.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class HomeActivity : Activity
    {
        private TextView _headLabel;
        private TextView _availableMilesLabel;
        private TextView _availableMilesDescription;
        private TextView _preliminaryMilesLabel;
        private TextView _lastUpdateLabel;

        protected override void OnCreate(Bundle bundle)
        {
            RequestWindowFeature(WindowFeatures.NoTitle);

            base.OnCreate(bundle);

            SetContentView(Resource.Layout.ActivityHome);

            _headLabel = FindViewById<TextView>(Resource.Id.headLabel);
            _availableMilesLabel = FindViewById<TextView>(Resource.Id.availableMilesLabel);
            _availableMilesDescription = FindViewById<TextView>(Resource.Id.availableMilesDescription);
            _preliminaryMilesLabel = FindViewById<TextView>(Resource.Id.preliminaryMilesLabel);
            _lastUpdateLabel = FindViewById<TextView>(Resource.Id.lastUpdateLabel);

            // The screens below open inside the Home tab's group, so back returns here.
            var parent = (TabGroupActivity)Parent;
            FindViewById(Resource.Id.konto).Click += (s, args) =>
                parent.StartChildActivity("TransactionsActivity", new Intent(this, typeof(TransactionsActivity)));
            FindViewById(Resource.Id.preliminaryMiles).Click += (s, args) =>
                parent.StartChildActivity("YellowTransactionsActivity", new Intent(this, typeof(YellowTransactionsActivity)));
            FindViewById(Resource.Id.praemienshop).Click += (s, args) =>
                parent.StartChildActivity("WebViewActivity", new Intent(this, typeof(WebViewActivity)));
        }

        protected override void OnResume()
        {
            base.OnResume();

            // The shared action bar may not exist yet, so every use of it on this screen is
            // guarded.
            if (PrisaRelApplication.MainActivity.ActionBar != null)
            {
                PrisaRelApplication.ClearActionBar();
                PrisaRelApplication.MainActivity.ActionBar.SetTitle(Resource.String.Meilenstand);
                PrisaRelApplication.MainActivity.ActionBar.AddAction(new ActionBarAction(this, Resource.Drawable.refresh72, UpdateData));
            }

            // The stored values are drawn first, so the screen is filled before, or without, an
            // answer.
            SetBalanceData();
            UpdateData();
        }

        /// <summary>
        /// Asks the service for the balance; offline, the stored one stays shown.
        /// </summary>
        private void UpdateData()
        {
            // Without a member id above zero, or offline, nothing is requested and the progress
            // bar stays hidden.
            if (PrisaRelApplication.Account.MemberId <= 0 || !PrisaRelApplication.DeviceIsOnline(this))
                return;

            if (PrisaRelApplication.MainActivity.ActionBar != null)
                PrisaRelApplication.MainActivity.ActionBar.SetProgressBarVisibility(ViewStates.Visible);

            // The progress bar shown above is hidden again in OnGetBalanceCompleted, on success or
            // failure.
            PrisaRelApplication.ZenratiaService.GetBalance(OnGetBalanceCompleted);
        }

        private void OnGetBalanceCompleted(Balance balance, Exception ex)
        {
            // The callback may arrive off the UI thread; views and the action bar are only touched
            // inside RunOnUiThread.
            RunOnUiThread(() =>
            {
                if (PrisaRelApplication.MainActivity.ActionBar != null)
                    PrisaRelApplication.MainActivity.ActionBar.SetProgressBarVisibility(ViewStates.Invisible);

                // A failed call leaves the stored balance as it is.
                if (balance != null)
                    PrisaRelApplication.Balance.SetBalance(balance);

                SetBalanceData();
            });
        }

        private void SetBalanceData()
        {
            var account = PrisaRelApplication.Account;
            var balance = PrisaRelApplication.Balance;

            // Trim removes outer spaces only: with both names empty only the greeting remains, but
            // an empty first name leaves two spaces inside.
            _headLabel.Text = string.Format("{0} {1} {2}", GetString(Resource.String.Willkommen), account.FirstName, account.LastName).Trim();
            _availableMilesLabel.Text = string.Format("{0} zenratia", balance.AvailableMiles);
            _availableMilesDescription.Text = GetString(Resource.String.Summe_verfuegbarer_zenratia);
            // The expiry line is appended only when some miles expire; otherwise the description
            // is the sum text alone.
            if (balance.ExpiringMiles > 0)
                _availableMilesDescription.Text += string.Format("\n{0} zenratia verfallen am {1:dd.MM.yyyy}", balance.ExpiringMiles, balance.ExpiryDate);
            _preliminaryMilesLabel.Text = string.Format("{0} zenratia", balance.PreliminaryMiles);
            // A LastUpdate still at DateTime.MinValue means the balance was never updated, and the
            // label stays empty.
            _lastUpdateLabel.Text = balance.LastUpdate > DateTime.MinValue
                ? string.Format("{0} {1:dd.MM.yyyy HH:mm}", GetString(Resource.String.Stand_vom), balance.LastUpdate)
                : string.Empty;
        }
    }
}
