using System.Collections.Generic;
using Android.App;
using PrisaRel.ZenratiaService.Models;

namespace PrisaRel.Activities.Home.Adapters
{
    /// <summary>
    /// The pending bookings: the same rows as all bookings, on their own row layout.
    /// </summary>
    class YellowTransactionsListAdapter : TransactionsListAdapter
    {
        public YellowTransactionsListAdapter(Activity context, List<Transaction> items)
            : base(context, items, Resource.Layout.ActivityYellowTransactionsListItem)
        {
        }
    }
}
