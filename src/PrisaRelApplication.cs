/*
 * Android application class that holds app-wide static state for the activities to share:
 * preferences, the progress dialog, the tab host, device capability flags, the main activity, the
 * service proxy, and the loaded account, balance and transactions. It builds the fixed list of
 * five tab entries. Home, CodeOverview and Informations route through MapperActivity with a "Name"
 * extra plus a named sub-intent, while CashCode and Settings open their activity directly. It also
 * offers connectivity checks, vibration and a beep sound. PreparePlayer must run before
 * BeepAndVibrate, because the latter starts the player the former creates. All of this is static,
 * so values last for the life of the process and any caller can replace them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Media;
using Android.Net;
using Android.Net.Wifi;
using Android.OS;
using Android.Telephony;
using PrisaRel.Models;
using PrisaRel.Utils;
using Android.Views;
using Android.Widget;
using RestSharp;
using Environment = Android.OS.Environment;

namespace PrisaRel
{
    [Application(Theme = "@style/PrisaRelTheme", Icon = "@drawable/icon")]
    public class PrisaRelApplication : Application
    {
        public static string AppName = "PrisaRel";

        public static TelephonyManager TelephonyManager;

        public static ISharedPreferences Preferences { get; set; }

        public static ProgressDialog ProgressDialog { get; set; }

        /// <summary>
        /// Backing field for ActiveTab; it starts at 0 and becomes -1 after each read.
        /// </summary>
        private static int _activeTab;
        public static TabHost TabHost { get; set; }

        public static bool DeviceHasFlashlight { get; set; }
        public static bool DeviceHasCamera { get; set; }
        public static bool DeviceHasAutoFocus { get; set; }

        public static MainActivity MainActivity { get; set; }

        public static List<PrisaRelTabActivity> ActivityList { get; set; }

        public static ZenratiaService.IService ZenratiaService { get; set; }

        public static ScannedTans ScannedTans { get; set; }

        public static Account Account { get; set; }

        public static Balance Balance { get; set; }

        public static Transactions Transactions { get; set; }

        /// <summary>
        /// Read-once value: the getter returns the stored tab and resets it to -1, so a second read
        /// without a new set returns -1. For example, after setting 2, the first get yields 2 and
        /// the next yields -1.
        /// </summary>
        public static int ActiveTab
        {
            get
            {
                var tab = _activeTab;
                _activeTab = -1;
                return tab;
            }
            set { _activeTab = value; }
        }

        private static MediaPlayer _player;

        public PrisaRelApplication(IntPtr handle, Android.Runtime.JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }

        /// <summary>
        /// Returns true when any network listed by the manager is connected. Any exception,
        /// including one from a null manager, yields false instead of propagating.
        /// </summary>
        public static bool DeviceIsOnline(ConnectivityManager cm)
        {
            try
            {
                var networkInfos = cm.GetAllNetworkInfo();
                return networkInfos.Any(n => n.IsConnected);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Builds a fresh list on each call and replaces the previous one, in the order Home,
        /// CashCode, CodeOverview, Informations, Settings. It uses Application.Context, so the
        /// application context must already exist. Entries without an IntentList leave that
        /// property null.
        /// </summary>
        public static void GenerateActivityList()
        {
            ActivityList = new List<PrisaRelTabActivity>()
                {
                    new PrisaRelTabActivity
                        {
                            TabIcon = Resource.Drawable.small_iconhome,
                            ListIcon = Resource.Drawable.icon_arrow_home,
                            Intent = new Intent().PutExtra("Name", "Home").SetClass(Application.Context, typeof(Utils.TabGroup.MapperActivity)),
                            IntentList = new List<PrisaRelTabActivity.IntentListIntent>
                            {
                                new PrisaRelTabActivity.IntentListIntent
                                {
                                    // This name repeats both the tab's "Name" extra and its Name
                                    // property.
                                    Name = "Home",
                                    Intent = new Intent(Application.Context, typeof(Activities.Home.HomeActivity))
                                }
                            },
                            Name = "Home"
                        },
                    new PrisaRelTabActivity
                        {
                            TabIcon = Resource.Drawable.small_iconcashcode,
                            ListIcon = Resource.Drawable.icon_arrow_cashcode,
                            Intent = new Intent(Application.Context, typeof(Activities.CashCode.CashCodeActivity)),
                            Name = "CashCode"
                        },
                    new PrisaRelTabActivity
                        {
                            TabIcon = Resource.Drawable.small_iconoverview,
                            ListIcon = Resource.Drawable.icon_arrow_code,
                            Intent = new Intent().PutExtra("Name", "CodeOverview").SetClass(Application.Context, typeof(Utils.TabGroup.MapperActivity)),
                            IntentList = new List<PrisaRelTabActivity.IntentListIntent>
                            {
                                new PrisaRelTabActivity.IntentListIntent
                                {
                                    Name = "CodeOverview",
                                    Intent = new Intent(Application.Context, typeof(Activities.CodeOverview.CodeOverviewActivity))
                                }
                            },
                            Name = "CodeOverview"
                        },
                    new PrisaRelTabActivity
                        {
                            TabIcon = Resource.Drawable.small_iconinfo,
                            ListIcon = Resource.Drawable.icon_arrow_info,
                            Intent = new Intent().PutExtra("Name", "Informations").SetClass(Application.Context, typeof(Utils.TabGroup.MapperActivity)),
                            IntentList = new List<PrisaRelTabActivity.IntentListIntent>
                            {
                                new PrisaRelTabActivity.IntentListIntent
                                {
                                    Name = "Informations",
                                    Intent = new Intent(Application.Context, typeof(Activities.Info.InfoActivity))
                                }
                            },
                            Name = "Informations"
                        },
                    new PrisaRelTabActivity
                        {
                            TabIcon = Resource.Drawable.small_iconsettings,
                            ListIcon = Resource.Drawable.icon_arrow_settings,
                            Intent = new Intent().SetClass(Application.Context, typeof(Activities.Settings.SettingsActivity)),
                            Name = "Settings"
                        }
                };
        }

        /// <summary>
        /// Does nothing when no dialog is held. Otherwise it dismisses the dialog and clears the
        /// reference, so a repeated call does nothing and a new dialog can be assigned.
        /// </summary>
        public static void CloseProgressDialog()
        {
            if (ProgressDialog == null)
                return;

            ProgressDialog.Dismiss();
            ProgressDialog = null;
        }

        /// <summary>
        /// Vibrates for the given number of milliseconds. Any exception, such as from a null
        /// service cast, is swallowed, so callers never see a failure.
        /// </summary>
        public static void Vibrate(Context context, long time)
        {
            try
            {
                var vibrator = (Vibrator)context.GetSystemService(VibratorService);
                vibrator.Vibrate(time);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens beep.mp3 from the assets and passes its offset and length, since the asset
        /// descriptor can point into a larger packed file. The descriptor is closed once the data
        /// source is set. Preparation is asynchronous, so the method returns before the player is
        /// ready. Each call replaces _player.
        /// </summary>
        public static void PreparePlayer()
        {
            var data = Application.Context.Assets.OpenFd("beep.mp3");
            _player = new MediaPlayer();
            _player.SetDataSource(data.FileDescriptor, data.StartOffset, data.Length);
            data.Close();
            _player.PrepareAsync();
        }

        /// <summary>
        /// Vibrates for 100 ms and then starts the beep. PreparePlayer must have run first, or
        /// _player is null.
        /// </summary>
        public static void BeepAndVibrate(Activity context)
        {
            Vibrate(context, 100);
            _player.Start();
        }

        /// <summary>
        /// Resets the main activity's action bar to the app title, with no actions, no home action
        /// and no visible progress bar. MainActivity must be set, since it is dereferenced before
        /// the null check on its bar.
        /// </summary>
        public static void ClearActionBar()
        {
            if (MainActivity.ActionBar == null)
                return;

            MainActivity.ActionBar.SetTitle("PrisaRel");
            MainActivity.ActionBar.RemoveAllActions();
            MainActivity.ActionBar.ClearHomeAction();
            MainActivity.ActionBar.SetProgressBarVisibility(ViewStates.Invisible);
        }

        /// <summary>
        /// One tab entry: the tab icon, the list icon, the intent the tab launches, an optional
        /// list of named sub-intents, and its name.
        /// </summary>
        public class PrisaRelTabActivity
        {
            public int TabIcon { get; set; }
            public int ListIcon { get; set; }
            public Intent Intent { get; set; }
            public List<IntentListIntent> IntentList { get; set; }

            public string Name { get; set; }

            public class IntentListIntent
            {
                public string Name { get; set; }
                public Intent Intent { get; set; }
            }
        }

        /// <summary>
        /// Does the same check as the ConnectivityManager overload, but fetches the manager from
        /// the given context. Any exception there also returns false.
        /// </summary>
        public static bool DeviceIsOnline(Context context)
        {
            try
            {
                var cm = (ConnectivityManager)context.GetSystemService(ConnectivityService);
                var networkInfos = cm.GetAllNetworkInfo();
                return networkInfos.Any(n => n.IsConnected);
            }
            catch
            {
                return false;
            }
        }
    }
}
