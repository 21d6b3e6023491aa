using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using PrisaRel.Models;

namespace PrisaRel.Activities.CashCode
{
    /// <summary>
    /// The CashCode tab: a code typed in is captured; the scan button opens the camera.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class CashCodeActivity : Activity
    {
        private EditText _codeEditText;

        protected override void OnCreate(Bundle bundle)
        {
            RequestWindowFeature(WindowFeatures.NoTitle);

            base.OnCreate(bundle);

            SetContentView(Resource.Layout.ActivityCashCode);

            _codeEditText = FindViewById<EditText>(Resource.Id.enterCode);
            FindViewById<Button>(Resource.Id.sendButton).Click += (s, args) => CaptureCode();

            var scanButton = FindViewById<Button>(Resource.Id.scanCode);
            scanButton.Visibility = PrisaRelApplication.DeviceHasCamera ? ViewStates.Visible : ViewStates.Gone;
            scanButton.Click += (s, args) => StartActivity(new Intent(this, typeof(CameraActivity)));
        }

        protected override void OnResume()
        {
            base.OnResume();

            PrisaRelApplication.ClearActionBar();
            PrisaRelApplication.MainActivity.ActionBar.SetTitle(Resource.String.Code_eingeben);
        }

        private void CaptureCode()
        {
            ShowMessage(this, Capture(this, _codeEditText.Text, () => _codeEditText.Text = string.Empty), () => { });
        }

        /// <summary>
        /// Captures the code in the text (a bare code or a URL with "?tan="); onCaptured runs
        /// when it is new. Returns the message that tells the result.
        /// </summary>
        public static string Capture(Context context, string text, Action onCaptured)
        {
            var tan = Tan.IsTan(text);
            if (tan == null)
                return context.GetString(Resource.String.Hinweis_Bitte_achten_Sie_bei_der_CodeEingabe_auf_die_genaue_Schreibweise);

            if (!PrisaRelApplication.ScannedTans.Add(tan))
                return string.Format("Der Code {0} wurde bereits erfasst.", tan.Id);

            onCaptured();
            return string.Format("Der Code {0} wurde erfasst.", tan.Id);
        }

        public static void ShowMessage(Context context, string message, Action onOk)
        {
            new AlertDialog.Builder(context)
                .SetTitle(context.GetString(Resource.String.Mitteilung))
                .SetMessage(message)
                .SetPositiveButton(context.GetString(Resource.String.alertDialogOk), (s, args) => onOk())
                .Show();
        }

        /// <summary>
        /// The tab's only screen: back asks before the app closes, as at the first screen of the
        /// other tabs.
        /// </summary>
        public override void OnBackPressed()
        {
            new AlertDialog.Builder(this)
                .SetTitle(GetString(Resource.String.applicationCancel))
                .SetMessage(GetString(Resource.String.applicationCancelText))
                .SetPositiveButton(GetString(Resource.String.alertDialogOk), (s, args) => Finish())
                .SetNegativeButton(GetString(Resource.String.alertDialogCancel), (s, args) => { })
                .Show();
        }
    }
}
