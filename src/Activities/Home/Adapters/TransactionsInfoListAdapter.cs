/*
 * Turns the entries of the status legend into rows of icon, name and description. Each value comes
 * ready from the InfoOverview and is copied into the recycled or newly inflated row.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using PrisaRel.Models;

namespace PrisaRel.Activities.Home.Adapters
{
    /// <summary>
    /// The rows of the status legend: icon, name and description.
    /// </summary>
    class TransactionsInfoListAdapter : BaseAdapter
    {
        readonly Activity _context;
        readonly List<InfoOverview> _items;

        public TransactionsInfoListAdapter(Activity context, List<InfoOverview> items)
        {
            _context = context;
            _items = items;
        }

        public override int Count
        {
            get { return _items.Count; }
        }

        /// <summary>
        /// Returns the position, not the entry.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return position;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = _items[position];
            // Recycled rows are overwritten in all three fields, so no earlier entry's text
            // remains.
            var view = convertView ?? _context.LayoutInflater.Inflate(Resource.Layout.ActivityTransactionsInfoListItem, parent, false);

            view.FindViewById<ImageView>(Resource.Id.icon).SetImageResource(item.Icon);
            view.FindViewById<TextView>(Resource.Id.name).Text = item.Name;
            view.FindViewById<TextView>(Resource.Id.description).Text = item.Description;

            return view;
        }
    }
}
