/*
 * Inflates the ActionBar layout into this RelativeLayout and keeps its home area, title, action
 * row and progress bar, so callers can retitle the bar, hide the home area, show or hide progress
 * and manage the action buttons. Each added action becomes an item inflated into the action row
 * with its click wired to that action, and RemoveAllActions empties the whole row at once.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace PrisaRel.Utils.CustomComponents.ActionBar
{
    /// <summary>
    /// The bar above the tabs: a home area, a scrolling title, a row of action buttons and a
    /// progress indicator, built from the ActionBar layout.
    /// </summary>
    public class ActionBar : RelativeLayout
    {
        private readonly LayoutInflater _inflater;
        private readonly View _homeView;
        private readonly ScrollingTextView _titleView;
        private readonly LinearLayout _actionsView;
        private readonly ProgressBar _progressBar;

        public ActionBar(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            _inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            // Passing this as the root attaches the inflated children to this bar, which is why
            // the FindViewById lookups below can find them; they must run after this call.
            _inflater.Inflate(Resource.Layout.ActionBar, this);

            _homeView = FindViewById(Resource.Id.actionbar_home);
            _titleView = FindViewById<ScrollingTextView>(Resource.Id.actionbar_title);
            _actionsView = FindViewById<LinearLayout>(Resource.Id.actionbar_actions);
            _progressBar = FindViewById<ProgressBar>(Resource.Id.actionbar_progress);
        }

        public void SetTitle(string title)
        {
            _titleView.Text = title;
        }

        public void SetTitle(int resid)
        {
            _titleView.Text = Context.GetString(resid);
        }

        public void ClearHomeAction()
        {
            _homeView.Visibility = ViewStates.Gone;
        }

        public void SetProgressBarVisibility(ViewStates visibility)
        {
            _progressBar.Visibility = visibility;
        }

        /// <summary>
        /// Adds a button showing the action's drawable; tapping it performs the action.
        /// </summary>
        public void AddAction(IActionBarAction action)
        {
            // With attachToRoot false the item takes the action row's layout parameters without
            // being added to it, so the AddView below adds it exactly once.
            var view = _inflater.Inflate(Resource.Layout.ActionBar_Item, _actionsView, false);
            var button = view.FindViewById<ImageButton>(Resource.Id.actionbar_item);
            button.SetImageResource(action.GetDrawable());
            view.Click += (s, args) => action.PerformAction();
            _actionsView.AddView(view);
        }

        public void RemoveAllActions()
        {
            _actionsView.RemoveAllViews();
        }
    }
}
