/*
 * Binds a list of strings to rows built from the info_listitem layout, one text per row. GetView
 * inflates a row only when no recycled view is offered, and keeps that row's TextView in a
 * ViewHolder stored in the view's Tag. Recycled rows then skip the lookup. Count and GetView read
 * the current list, which the Items property can replace.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace PrisaRel.Activities.Info.Adapters
{
    class InfoListAdapter : BaseAdapter
    {
        readonly Activity _context;
        /// <summary>
        /// Replacing the list through Items does not notify the ListView by itself.
        /// </summary>
        List<string> _items;

        public InfoListAdapter(Activity context, List<string> items)
        {
            _context = context;
            _items= items;
        }

        public List<string> Items
        {
            get { return _items; }
            set { _items = value; }
        }
        
        public override int Count
        {
            get { return _items.Count; }
        }

        /// <summary>
        /// The position is returned here, not the string; GetItemAtPosition returns the text.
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
            ViewHolder holder;

            if (convertView == null)
            {
                // The row is not attached to the parent because the ListView adds it itself. If
                // the inflated root is not a RelativeLayout, the cast yields null and GetView
                // returns null.
                convertView = _context.LayoutInflater.Inflate(Resource.Layout.info_listitem, parent, false) as
                              RelativeLayout;

                if (convertView != null)
                {
                    holder = new ViewHolder
                        {
                            Text = convertView.FindViewById<TextView>(Resource.Id.info_listitem_text)
                        };
                    convertView.Tag = holder;
                }
                else
                    return null;
            }
            else
                holder = (ViewHolder)convertView.Tag;

            holder.Text.Text = item;

            return convertView;
        }

        public string GetItemAtPosition(int position)
        {
            return _items[position];
        }

        /// <summary>
        /// The holder derives from Java.Lang.Object because View.Tag only stores Java objects.
        /// </summary>
        class ViewHolder : Object
        {
            public TextView Text;
        }
    }
}
