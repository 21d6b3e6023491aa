/*
 * Shows a static info screen inside the tab host. OnCreate inflates the layout and writes the
 * application name and the installed package's version name into a text view. OnResume resets the
 * main activity's shared action bar and sets its title each time this screen comes back to the
 * front.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Widget;
using Android.Webkit;
using Android.Views;

namespace PrisaRel.Activities.Info
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class FurtherInformations : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            // Window features have to be requested before SetContentView, because Android rejects
            // them once content has been added.
            RequestWindowFeature(WindowFeatures.NoTitle);
            
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.FurtherInformations);

            var version = FindViewById<TextView>(Resource.Id.FurtherInformations_Version);
            // GetPackageInfo with flags 0 reads only basic package data, and VersionName is the
            // versionName from the manifest.
            if (version != null)
                version.Text = string.Format("{0} Version {1}", PrisaRelApplication.AppName, PackageManager.GetPackageInfo(PackageName, 0).VersionName);
        }

        protected override void OnResume()
        {
            base.OnResume();

            PrisaRelApplication.ClearActionBar();
            PrisaRelApplication.MainActivity.ActionBar.SetTitle("Weitere Informationen");
        }
    }
}
