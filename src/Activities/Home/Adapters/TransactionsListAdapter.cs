/*
 * Turns the service's bookings into list rows of date, partner, promotion, amount and status icon.
 * The public constructor uses the standard row layout; the protected one lets a subclass supply
 * its own layout with the same view ids. GetStatusIcon maps a booking's posting type to the icon
 * the legend explains.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using PrisaRel.ZenratiaService.Models;

namespace PrisaRel.Activities.Home.Adapters
{
    /// <summary>
    /// One row per booking: date, partner, promotion, amount and the icon of its status.
    /// </summary>
    class TransactionsListAdapter : BaseAdapter
    {
        readonly Activity _context;
        readonly List<Transaction> _items;
        readonly int _rowLayout;

        public TransactionsListAdapter(Activity context, List<Transaction> items)
            : this(context, items, Resource.Layout.ActivityTransactionsListItem)
        {
        }

        /// <summary>
        /// Any layout passed here must contain the date, partner, promotion, amount and icon views
        /// that GetView looks up.
        /// </summary>
        protected TransactionsListAdapter(Activity context, List<Transaction> items, int rowLayout)
        {
            _context = context;
            _items = items;
            _rowLayout = rowLayout;
        }

        public override int Count
        {
            get { return _items.Count; }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return position;
        }

        public override long GetItemId(int position)
        {
            // The row id is the booking's own Id, while GetItem returns only the position.
            return _items[position].Id;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = _items[position];
            var view = convertView ?? _context.LayoutInflater.Inflate(_rowLayout, parent, false);

            // Shows the day only, as two-digit day and month and four-digit year.
            view.FindViewById<TextView>(Resource.Id.date).Text = item.Date.ToString("dd.MM.yyyy");
            view.FindViewById<TextView>(Resource.Id.partner).Text = item.PartnerAlias;
            view.FindViewById<TextView>(Resource.Id.promotion).Text = item.PromotionAlias;
            // The amount is printed with the current culture's number format.
            view.FindViewById<TextView>(Resource.Id.amount).Text = item.ZenratiaAmount.ToString();
            view.FindViewById<ImageView>(Resource.Id.icon).SetImageResource(GetStatusIcon(item.PostingType));

            return view;
        }

        /// <summary>
        /// The status icons are the ones the legend (TransactionsInfoActivity) explains.
        /// </summary>
        public static int GetStatusIcon(PostingType postingType)
        {
            // Yellow, green, red and grey each have their own icon; any other type falls to the
            // "done" icon.
            switch (postingType)
            {
                case PostingType.YELLOW:
                    return Resource.Drawable.status_undone;
                case PostingType.GREEN:
                    return Resource.Drawable.status_award;
                case PostingType.RED:
                    return Resource.Drawable.status_removed;
                case PostingType.GREY:
                    return Resource.Drawable.status_expired;
                default:
                    return Resource.Drawable.status_done;
            }
        }
    }
}
