/*
 * Shows a partner rewards page in an embedded WebView under the app's shared action bar. On every
 * resume it resets the action bar and sets a title from a string resource. It then configures the
 * WebView, attaches the nested client and loads the page again. The client keeps followed links
 * inside the view and switches the action bar's progress indicator on and off around each page
 * load.
 */
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Webkit;

namespace PrisaRel.Activities.Home
{
    /// <summary>
    /// Without NoHistory, this screen stays on the back stack after the user leaves it.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class WebViewActivity : Activity
    {
        private WebView _webView;

        protected override void OnCreate(Bundle bundle)
        {
            RequestWindowFeature(WindowFeatures.NoTitle);

            base.OnCreate(bundle);

            SetContentView(Resource.Layout.webview);
        }

        protected override void OnResume()
        {
            base.OnResume();

            PrisaRelApplication.ClearActionBar();
            PrisaRelApplication.MainActivity.ActionBar.SetTitle(GetText(Resource.String.Partner));
            _webView = FindViewById<WebView>(Resource.Id.partner_webview);
            _webView.Settings.BuiltInZoomControls = true;
            // Overview mode together with a wide viewport opens pages zoomed out to fit the screen
            // width.
            _webView.Settings.LoadWithOverviewMode = true;
            _webView.Settings.UseWideViewPort = true;
            _webView.Settings.JavaScriptEnabled = true;
            // The WebView stores neither form entries nor passwords typed into the page.
            _webView.Settings.SaveFormData = false;
            _webView.Settings.SavePassword = false;
            // A new client is attached and the page reloaded on each resume, so any earlier
            // browsing position is lost.
            _webView.SetWebViewClient(new MyWebViewClient(this));

            _webView.LoadUrl("https://rewards-portal.example/praemien_suche");
        }

        #region nested type: MyWebViewClient

        private class MyWebViewClient : WebViewClient
        {
            private readonly WebViewActivity _context;

            public MyWebViewClient(WebViewActivity context)
            {
                _context = context;
            }

            /// <summary>
            /// The link is loaded in the same view, so navigation never leaves the app for an
            /// external browser.
            /// </summary>
            public override bool ShouldOverrideUrlLoading(WebView view, string url)
            {
                view.LoadUrl(url);
                return false;
            }

            /// <summary>
            /// The progress indicator shows at each page start and is set to Gone at each finish.
            /// </summary>
            public override void OnPageStarted(WebView view, string url, Bitmap favicon)
            {
                PrisaRelApplication.MainActivity.ActionBar.SetProgressBarVisibility(ViewStates.Visible);
            }

            public override void OnPageFinished(WebView view, string url)
            {
                PrisaRelApplication.MainActivity.ActionBar.SetProgressBarVisibility(ViewStates.Gone);
            }
        }

        #endregion
    }
}
