/*
 * Shows the member's bookings as a list, with an empty-list hint and an offline notice as
 * alternatives. OnResume sets up the shared action bar with an info action and a refresh action,
 * looks up the views and calls UpdateData. UpdateData asks ZenratiaService for the transactions
 * and passes OnGetTransactionsCompleted as the callback. That callback hides the progress
 * indicator, stores any non-null result in the shared PrisaRelApplication.Transactions, and calls
 * SetTransactionData. SetTransactionData then picks one of the three displays on the UI thread.
 * The views must be looked up before the first UpdateData, since the callback writes to them.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using PrisaRel.Activities.Home.Adapters;
using PrisaRel.Utils;
using PrisaRel.Utils.CustomComponents.ActionBar;
using PrisaRel.Utils.TabGroup;
using PrisaRel.ZenratiaService.Models;

namespace PrisaRel.Activities.Home
{
    /// <summary>
    /// NoHistory drops this activity from the back stack once the user leaves it, and the screen is
    /// locked to portrait.
    /// </summary>
    [Activity(NoHistory = true, ScreenOrientation = ScreenOrientation.Portrait)]
    public class TransactionsActivity : Activity
    {
        TransactionsListAdapter _transactionsListAdapter;
        TextView _hintTextView;
        ListView _listView;
        TextView _noConnectionTextView;

        protected override void OnCreate(Bundle bundle)
        {
            // Android accepts window features only before content is set, so this comes ahead of
            // SetContentView.
            RequestWindowFeature(WindowFeatures.NoTitle);
        
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.transactions);
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Without an action bar the title and actions are skipped, but the list is still
            // loaded below.
            if (PrisaRelApplication.MainActivity.ActionBar != null)
            {
                // The hosting tab group is used as the context of the info action; a parent of
                // another type makes this cast throw.
                var parent = (TabGroupActivity) Parent;

                // This runs on every resume, ahead of the title and the two actions added after
                // it.
                PrisaRelApplication.ClearActionBar();
                PrisaRelApplication.MainActivity.ActionBar.SetTitle("Kontobewegungen");
                PrisaRelApplication.MainActivity.ActionBar.AddAction(new ActionBarAction(parent, new Intent(this, typeof(TransactionsInfoActivity)), Resource.Drawable.settings72, true, "transactionsInfo"));
                // The refresh action calls UpdateData directly, so a tap repeats the whole
                // fetch-and-display path.
                PrisaRelApplication.MainActivity.ActionBar.AddAction(new ActionBarAction(this, Resource.Drawable.refresh72, UpdateData));
            }

            // The views are looked up again on each resume, before UpdateData, because
            // SetTransactionData reads these fields.
            _listView = FindViewById<ListView>(Resource.Id.transactions_list);
            _hintTextView = FindViewById<TextView>(Resource.Id.transactions_hint_textView);
            _noConnectionTextView = FindViewById<TextView>(Resource.Id.transactions_no_connection_textView);

            UpdateData();
        }

        void UpdateData()
        {
            // With no positive member id nothing is requested, and the views keep whatever
            // visibility they already have.
            if (PrisaRelApplication.Account.MemberId <= 0)
                return;

            if (PrisaRelApplication.MainActivity.ActionBar != null)
                PrisaRelApplication.MainActivity.ActionBar.SetProgressBarVisibility(ViewStates.Visible);

            // Every view change in the handler goes through RunOnUiThread, so the callback can run
            // on any thread.
            PrisaRelApplication.ZenratiaService.GetTransactions(OnGetTransactionsCompleted);
        }

        /// <summary>
        /// Success is judged by the list alone; a null list is treated as a failed fetch.
        /// </summary>
        void OnGetTransactionsCompleted(List<Transaction> transactions, Exception ex)
        {             
            RunOnUiThread(() =>
            {
                if (PrisaRelApplication.MainActivity.ActionBar != null)
                    PrisaRelApplication.MainActivity.ActionBar.SetProgressBarVisibility(ViewStates.Invisible);
            });

            // On failure the list is null and the last stored bookings are kept; with none stored,
            // the list stays null and the notice below tells of the failure.
            if (transactions != null)
                PrisaRelApplication.Transactions.SetTransactions(transactions);

            // This is called on both success and failure, so the screen always reflects whatever
            // the shared store holds now.
            SetTransactionData();
        }

        void SetTransactionData()
        {
            RunOnUiThread(() =>
            {
                // For example, a stored list of 3 bookings shows 3 rows and hides both notices,
                // while a list of 0 falls through to the checks below.
                if (PrisaRelApplication.Transactions.TransactionList != null && PrisaRelApplication.Transactions.TransactionList.Count > 0)
                {
                    _hintTextView.Visibility = ViewStates.Gone;
                    _noConnectionTextView.Visibility = ViewStates.Gone;

                    // A new adapter is built over the shared list on each call, replacing any
                    // earlier one.
                    _transactionsListAdapter = new TransactionsListAdapter(this, PrisaRelApplication.Transactions.TransactionList);
                    _listView.Adapter = _transactionsListAdapter;
                }
                else
                {
                    // A missing list (nothing fetched or stored) or no connection shows the offline
                    // notice, an empty list the empty hint.
                    if (PrisaRelApplication.Transactions.TransactionList == null || !PrisaRelApplication.DeviceIsOnline(this))
                    {
                        _noConnectionTextView.Visibility = ViewStates.Visible;
                        _hintTextView.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        _hintTextView.Visibility = ViewStates.Visible;
                        _noConnectionTextView.Visibility = ViewStates.Gone;
                    }
                }
            });
        }
    }
}
