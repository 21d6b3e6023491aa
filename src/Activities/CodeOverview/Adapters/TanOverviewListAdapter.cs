/*
 * Turns the four overview entries built by CodeOverviewActivity into rows of icon, title, count
 * text and more-arrow. Every value comes ready from the TanOverview, so the adapter only copies it
 * into the recycled or newly inflated row.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using PrisaRel.Models;

namespace PrisaRel.Activities.CodeOverview.Adapters
{
    /// <summary>
    /// The overview rows: icon, title, the count as subtitle and the more-arrow.
    /// </summary>
    class TanOverviewListAdapter : BaseAdapter
    {
        readonly Activity _context;
        readonly List<TanOverview> _items;

        public TanOverviewListAdapter(Activity context, List<TanOverview> items)
        {
            _context = context;
            _items = items;
        }

        public override int Count
        {
            get { return _items.Count; }
        }

        /// <summary>
        /// Returns the position, not the entry; the click handler uses GetItemAtPosition.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return position;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public TanOverview GetItemAtPosition(int position)
        {
            return _items[position];
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = _items[position];
            // Recycled rows are overwritten field by field, the arrow's visibility included.
            var view = convertView ?? _context.LayoutInflater.Inflate(Resource.Layout.ListItemTanOverview, parent, false);

            view.FindViewById<ImageView>(Resource.Id.icon).SetImageResource(item.NavImage);
            view.FindViewById<TextView>(Resource.Id.name).Text = item.NavTitle;
            view.FindViewById<TextView>(Resource.Id.description).Text = item.NavSubtitle;
            // Invisible rather than Gone keeps the arrow's space, so rows with and without an
            // arrow stay aligned.
            view.FindViewById<ImageView>(Resource.Id.more).Visibility = item.ShowMoreArrow ? ViewStates.Visible : ViewStates.Invisible;

            return view;
        }
    }
}
