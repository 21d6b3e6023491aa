/*
 * Launcher splash activity that builds the shared state in PrisaRelApplication, then hands off to
 * the main or login screen. OnCreate fills in preferences, telephony, the activity list and the
 * stored account, balance, transaction and scanned-Tan models. It then creates the service, probes
 * device features and prepares sounds. The account must be loaded before the service and the final
 * intent, because both branch on its MemberId. NoHistory keeps the splash out of the back stack
 * once the next activity starts.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;

using PrisaRel.Activities.Login;

namespace PrisaRel
{
    [Activity(NoHistory = true, LaunchMode = LaunchMode.SingleTask, ClearTaskOnLaunch = true, MainLauncher = true, Icon = "@drawable/icon", Theme = "@style/Theme.Splash", Label = "PrisaRel", ScreenOrientation = ScreenOrientation.Portrait)]
    public class LoaderActivity : Activity
    {

        protected override void OnCreate(Bundle bundle)
        {
            // hide the title bar
            RequestWindowFeature(Android.Views.WindowFeatures.NoTitle);

            // base functionality
            base.OnCreate(bundle);

            // generate application instances
            PrisaRelApplication.Preferences = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(ApplicationContext);
            PrisaRelApplication.TelephonyManager = (Android.Telephony.TelephonyManager) GetSystemService(Android.Content.Context.TelephonyService);
            PrisaRelApplication.GenerateActivityList();
            PrisaRelApplication.ScannedTans = new Models.ScannedTans();
            PrisaRelApplication.Account = new Models.Account();
            PrisaRelApplication.Balance = new Models.Balance();
            PrisaRelApplication.Transactions = new Models.Transactions();
            // A positive MemberId means a stored login was restored, so the service is built with
            // the saved username and password; otherwise it starts without credentials.
            PrisaRelApplication.ZenratiaService = PrisaRelApplication.Account.MemberId > 0 ? new ZenratiaService.Service(PrisaRelApplication.Account.Username, PrisaRelApplication.Account.Password) : new ZenratiaService.Service();

            // detect device features
            DetectFeatures();

            // load sounds
            PrisaRelApplication.PreparePlayer();

            StartActivity(PrisaRelApplication.Account.MemberId > 0 ? new Intent(this, typeof (MainActivity)) : new Intent(this, typeof (LoginActivity)));
        }

        private void DetectFeatures()
        {
            PrisaRelApplication.DeviceHasFlashlight = PackageManager.HasSystemFeature("android.hardware.camera.flash");
            PrisaRelApplication.DeviceHasCamera = PackageManager.HasSystemFeature("android.hardware.camera");
            PrisaRelApplication.DeviceHasAutoFocus = PackageManager.HasSystemFeature("android.hardware.camera.autofocus");
        }
    }
}
