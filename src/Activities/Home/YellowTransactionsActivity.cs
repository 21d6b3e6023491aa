/*
 * Lists only the bookings whose PostingType is YELLOW, using the same fetch path as the full
 * transactions screen. OnResume sets up the action bar, looks up the list and hint views and calls
 * UpdateData. UpdateData asks ZenratiaService for all transactions. The callback stores a non-null
 * result in the shared PrisaRelApplication.Transactions and calls SetTransactionData, which
 * filters that store on the UI thread. There is no offline notice here: a missing store, an empty
 * store and a store with no YELLOW entries all show the same hint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using PrisaRel.Activities.Home.Adapters;
using PrisaRel.Utils.CustomComponents.ActionBar;
using PrisaRel.Utils.TabGroup;
using PrisaRel.ZenratiaService.Models;

namespace PrisaRel.Activities.Home
{
    /// <summary>
    /// Unlike the other list screens, this one has no NoHistory flag and stays on the back stack.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class YellowTransactionsActivity : Activity
    {
        YellowTransactionsListAdapter _transactionsListAdapter;
        TextView _hintTextView;
        ListView _listView;

        protected override void OnCreate(Bundle bundle)
        {
            RequestWindowFeature(WindowFeatures.NoTitle);
        
            base.OnCreate(bundle);

            // This screen reuses the full transactions layout, but only its list and hint views
            // are looked up below.
            SetContentView(Resource.Layout.transactions);
        }

        protected override void OnResume()
        {
            base.OnResume();

            if (PrisaRelApplication.MainActivity.ActionBar != null)
            {
                var parent = (TabGroupActivity) Parent;

                PrisaRelApplication.ClearActionBar();
                PrisaRelApplication.MainActivity.ActionBar.SetTitle("Transaktionen");
                // The info action opens the shared status legend, with the parent cast to
                // TabGroupActivity as its context.
                PrisaRelApplication.MainActivity.ActionBar.AddAction(new ActionBarAction(parent, new Intent(this, typeof(TransactionsInfoActivity)), Resource.Drawable.settings72, true, "transactionsInfo"));
                PrisaRelApplication.MainActivity.ActionBar.AddAction(new ActionBarAction(this, Resource.Drawable.refresh72, UpdateData));
            }

            _listView = FindViewById<ListView>(Resource.Id.transactions_list);
            _hintTextView = FindViewById<TextView>(Resource.Id.transactions_hint_textView);

            UpdateData();
        }

        void UpdateData()
        {
            // No request is made without a positive member id, so a signed-out state leaves the
            // screen as it was.
            if (PrisaRelApplication.Account.MemberId <= 0)
                return;

            if (PrisaRelApplication.MainActivity.ActionBar != null)
                PrisaRelApplication.MainActivity.ActionBar.SetProgressBarVisibility(ViewStates.Visible);

            PrisaRelApplication.ZenratiaService.GetTransactions(OnGetTransactionsCompleted);
        }

        /// <summary>
        /// A null list leaves the previously stored bookings in place, and they are filtered again
        /// below.
        /// </summary>
        void OnGetTransactionsCompleted(List<Transaction> transactions, Exception ex)
        {             
            RunOnUiThread(() =>
            {
                if (PrisaRelApplication.MainActivity.ActionBar != null)
                    PrisaRelApplication.MainActivity.ActionBar.SetProgressBarVisibility(ViewStates.Invisible);
            });

            if (transactions != null)
                PrisaRelApplication.Transactions.SetTransactions(transactions);

            SetTransactionData();
        }

        void SetTransactionData()
        {
            RunOnUiThread(() =>
            {
                // The old rows go first, so that with no pending bookings only the hint shows.
                _listView.Adapter = null;

                if (PrisaRelApplication.Transactions.TransactionList != null && PrisaRelApplication.Transactions.TransactionList.Count > 0)
                {
                    _hintTextView.Visibility = ViewStates.Gone;

                    // For example, 5 stored bookings with 2 marked YELLOW give 2 rows; if none are
                    // YELLOW, the count is 0 and the hint shows instead.
                    var data = PrisaRelApplication.Transactions.TransactionList.Where(ta => ta.PostingType == PostingType.YELLOW).ToList();

                    // With no pending bookings the hint is shown.
                    if (data.Count > 0)
                    {
                        _transactionsListAdapter = new YellowTransactionsListAdapter(this, data);
                        _listView.Adapter = _transactionsListAdapter;
                    }
                    else
                        _hintTextView.Visibility = ViewStates.Visible;
                }
                else
                    _hintTextView.Visibility = ViewStates.Visible;
            });
        }
    }
}
