/*
 * Turns one kind of stored code into list rows. The caller passes the codes already filtered to
 * one kind, and GetView fills each recycled or newly inflated row from its Tan. FormatDate and
 * GetStatusText turn the code's times and status into text. GetStatusText is public and static, so
 * it is usable without an adapter.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using PrisaRel.Models;

namespace PrisaRel.Activities.CodeOverview.Adapters
{
    /// <summary>
    /// The codes of one list with their dates; a faulty code also shows why.
    /// </summary>
    class TanListAdapter : BaseAdapter
    {
        readonly Activity _context;
        readonly List<Tan> _items;

        public TanListAdapter(Activity context, List<Tan> items)
        {
            _context = context;
            _items = items;
        }

        public override int Count
        {
            get { return _items.Count; }
        }

        /// <summary>
        /// Returns the position boxed, not the code; callers read the Tan through GetItemAtPosition
        /// instead.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return position;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public Tan GetItemAtPosition(int position)
        {
            return _items[position];
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = _items[position];
            // A recycled row still holds the previous row's texts and visibilities, so every field
            // below is set on each call, hidden ones included.
            var view = convertView ?? _context.LayoutInflater.Inflate(Resource.Layout.ListItemErrorTan, parent, false);

            view.FindViewById<TextView>(Resource.Id.code).Text = item.Id;
            view.FindViewById<TextView>(Resource.Id.scanDate).Text = "Erfasst am " + FormatDate(item.ScanTime);

            var sendDate = view.FindViewById<TextView>(Resource.Id.sendDate);
            // Only captured codes hide the second date, since they have neither been sent nor
            // reported.
            sendDate.Visibility = item.TanType == Tan.TanTypes.Scanned ? ViewStates.Gone : ViewStates.Visible;
            // Reported codes show the mail time; sent and faulty codes both fall to the submit
            // time under the "Gesendet am" label.
            sendDate.Text = item.TanType == Tan.TanTypes.Reported
                ? "Gemeldet am " + FormatDate(item.MailTime)
                : "Gesendet am " + FormatDate(item.SubmitTime);

            var reason = view.FindViewById<TextView>(Resource.Id.reason);
            // The reason is filled for every row but shown only for faulty codes.
            reason.Visibility = item.TanType == Tan.TanTypes.Error ? ViewStates.Visible : ViewStates.Gone;
            reason.Text = GetStatusText(item.Status);

            return view;
        }

        static string FormatDate(DateTime date)
        {
            // Two-digit day and month, four-digit year, then hours on the 24-hour clock and
            // minutes.
            return date.ToString("dd.MM.yyyy HH:mm");
        }

        /// <summary>
        /// Why the service refused a code, in words.
        /// </summary>
        public static string GetStatusText(Tan.TanStatus status)
        {
            // Any status other than these three refusals yields an empty string, so the reason
            // line stays blank.
            switch (status)
            {
                case Tan.TanStatus.NOT_FOUND:
                    return "Der Code ist unbekannt.";
                case Tan.TanStatus.REDEEMED_SELF:
                    return "Der Code wurde von Ihnen bereits eingelöst.";
                case Tan.TanStatus.REDEEMED_OTHER:
                    return "Der Code wurde bereits von einem anderen Teilnehmer eingelöst.";
                default:
                    return string.Empty;
            }
        }
    }
}
