/*
 * Tab host screen that builds one tab per entry in PrisaRelApplication.ActivityList, spreads the
 * tabs evenly across the screen width and sends device statistics to the service on creation.
 * OnCreate publishes the activity and the TabHost through PrisaRelApplication, and OnResume later
 * uses the TabHost to restore the selected tab. GenerateTabs must run before ArrangeTabs, because
 * arranging works on the tab widget's children.
 */
using System;

using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;

using PrisaRel.Utils.CustomComponents.ActionBar;
using PrisaRel.Utils.Units;

namespace PrisaRel
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = LaunchMode.SingleTask, ClearTaskOnLaunch = true)]
    public class MainActivity : TabActivity
    {
        /// <summary>
        /// Width of one tab in pixels, read from the tab_width dimension and truncated to int; it
        /// sizes each TabButton and drives the padding math.
        /// </summary>
        private int _tabWidth;
        private int _activeTab;

        public ActionBar ActionBar;

        protected override void OnCreate(Bundle bundle)
        {
            RequestWindowFeature(WindowFeatures.NoTitle);
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.Main);

            _tabWidth = (int)Resources.GetDimension(Resource.Dimension.tab_width);
            // Exposes this activity through PrisaRelApplication so other code can reach it.
            PrisaRelApplication.MainActivity = this;

            ActionBar = FindViewById<ActionBar>(Resource.Id.actionbar);
            if (ActionBar != null)
                ActionBar.SetTitle(Resource.String.app_title);

            GenerateTabs();
            SendStats();
        }

        /// <summary>
        /// Restores the tab stored in PrisaRelApplication.ActiveTab each time the screen comes
        /// back; -1 leaves the current tab unchanged.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();

            _activeTab = PrisaRelApplication.ActiveTab;
            if (_activeTab > -1)
                PrisaRelApplication.TabHost.CurrentTab = _activeTab;
        }

        private void GenerateTabs()
        {
            var tabs = PrisaRelApplication.ActivityList.Count;

            PrisaRelApplication.TabHost = (TabHost)FindViewById(Android.Resource.Id.TabHost);
            // Clears any existing tabs first, so the host ends up holding only the tabs added
            // below.
            PrisaRelApplication.TabHost.ClearAllTabs();

            // If a tab's spec fails to build, that tab is skipped silently and the rest are still
            // added, so the widget can end up with fewer children than ActivityList has entries.
            for (var i = 0; i < tabs; i++)
                try
                {
                    PrisaRelApplication.TabHost.AddTab(
                        PrisaRelApplication.TabHost.NewTabSpec(PrisaRelApplication.ActivityList[i].Name)
                            .SetIndicator(new TabButton(this, PrisaRelApplication.ActivityList[i].TabIcon, _tabWidth))
                            .SetContent(PrisaRelApplication.ActivityList[i].Intent));
                }
                catch
                {
                }

            ArrangeTabs();
        }

        /// <summary>
        /// Splits the screen width left over after the fixed-width tabs into equal left and right
        /// margins for each tab. For example, a 480 px screen with no widget padding and 4 tabs of
        /// 80 px leaves 160 px, giving 160 / 8 = 20 px per side and a minimum widget width of 4 *
        /// (80 + 40) = 480.
        /// </summary>
        private void ArrangeTabs()
        {
            var theTabHost = (TabHost)FindViewById(Android.Resource.Id.TabHost);
            var theTabWidget = theTabHost.TabWidget;

            var childCount = theTabWidget.ChildCount;

            // Calculate the total extra padding width
            var paddingWidth = theTabWidget.PaddingLeft + theTabWidget.PaddingRight;
            var tabsWidth = Units.GetScreenWidth(this) - paddingWidth;
            var childWidth = childCount * _tabWidth;

            var extraPaddingWidth = tabsWidth - childWidth;

            // Calc padding for each tab
            var padding = extraPaddingWidth / (childCount * 2);
            // When the tabs together are wider than the available width, the margin comes out
            // negative; clamping it to 0 leaves the tabs with no margins.
            if (padding < 0)
                padding = 0;

            // Set the padding for each tab
            for (var i = 0; i < childCount; i++)
            {
                var tabParams = (LinearLayout.LayoutParams) theTabWidget.GetChildAt(i).LayoutParameters;
                tabParams.SetMargins(padding, 0, padding, 0);
            }

            // Re-calculate our minimum width
            var minimumWidth = childCount*(_tabWidth + padding*2);
            theTabWidget.SetMinimumWidth(minimumWidth);
            theTabWidget.RequestLayout();
        }

        private void SendStats()
        {
            var displaySize = string.Format("{0}x{1}", Units.GetScreenWidth(this), Units.GetScreenHeight(this));
            var appInfo = PackageManager.GetPackageInfo(PackageName, 0);

            // The result arrives in OnStatisticsCompleted; the display size is sent as "width x
            // height" in the format built above.
            PrisaRelApplication.ZenratiaService.SendStatistic(OnStatisticsCompleted,
                appInfo.VersionName, Build.Model, Build.Manufacturer, displaySize, Units.GetDpi(this).ToString());
        }

        private void OnStatisticsCompleted(string message, Exception ex)
        {
            // An error dialog appears only for a non-empty message and is raised through
            // RunOnUiThread; the exception argument is ignored.
            if (!string.IsNullOrEmpty(message))
                RunOnUiThread(() =>
                    new AlertDialog.Builder(this)
                        .SetTitle(GetString(Resource.String.text_error))
                        .SetMessage(message)
                        .SetPositiveButton(GetString(Resource.String.text_ok), (s, args) => { })
                        .Show());
        }

        /// <summary>
        /// Tab indicator of fixed width and full height that centers an ImageView, inflated from
        /// the TabButton layout, showing the given image resource.
        /// </summary>
        private sealed class TabButton : RelativeLayout
        {
            private readonly ImageView _imageView;

            public TabButton(Android.Content.Context context, int image, int width)
                : base(context)
            {
                SetGravity(GravityFlags.CenterHorizontal | GravityFlags.CenterVertical);

                LayoutParameters = new ViewGroup.LayoutParams(width, ViewGroup.LayoutParams.FillParent);

                var inflater = (LayoutInflater) context.GetSystemService(Android.Content.Context.LayoutInflaterService);

                _imageView = (ImageView) inflater.Inflate(Resource.Layout.TabButton, null);
                AddView(_imageView);
                if(_imageView != null)
                    _imageView.SetImageResource(image);
            }
        }
    }
}
