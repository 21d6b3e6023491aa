/*
 * Shows a fixed legend of five booking statuses: available, soon available, cancelled, redeemed
 * and expired. Each entry pairs a status icon with a name and a description. On every resume it
 * sets the action bar title, builds the entries in code and binds them to the list through
 * TransactionsInfoListAdapter. No data is fetched. StartBaseActivity asks the hosting tab group to
 * bring up the home screen.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using PrisaRel.Activities.Home.Adapters;
using PrisaRel.Models;
using PrisaRel.Utils.TabGroup;

namespace PrisaRel.Activities.Home
{
    /// <summary>
    /// NoHistory keeps this screen off the back stack, and the screen is locked to portrait.
    /// </summary>
    [Activity(NoHistory = true, ScreenOrientation = ScreenOrientation.Portrait)]
    public class TransactionsInfoActivity : Activity
    {
        TransactionsInfoListAdapter _transactionsInfoListAdapter;
        ListView _listView;
        
        protected override void OnCreate(Bundle bundle)
        {
            // The window feature is requested before any content is set, as Android requires.
            RequestWindowFeature(WindowFeatures.NoTitle);
            
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.transactionsInfo);
        }

        protected override void OnResume()
        {
            base.OnResume();

            // The action bar is reset and given only a title here, with no actions added.
            if (PrisaRelApplication.MainActivity.ActionBar != null)
            {
                PrisaRelApplication.ClearActionBar();
                PrisaRelApplication.MainActivity.ActionBar.SetTitle("Info über Transaktionen");
            }

            // The entries are rebuilt on every resume, and their order here is the order of the
            // rows on screen.
            var infoOverviewItems = new List<InfoOverview>
                {
                    new InfoOverview { Icon = Resource.Drawable.status_award, Name = "verfügbar", Description = "Diese zenratia sind für Sie verfügbar und können gegen wertvolle Prämien eingelöst werden."},
                    new InfoOverview { Icon = Resource.Drawable.status_undone,Name = "bald verfügbar", Description = "Diese zenratia sind vorläufig gutgeschrieben, aber noch nicht freigegeben. Sobald die Transaktion endgültig abgeschlossen und durch den Partner bestätigt ist, stehen Ihnen die zenratia zur Einlösung in Prämien zur Verfügung. Dies kann - je nach Partner - bis maximal zum angegebenen Datum dauern, in der Regel jedoch nicht länger als 60 Tage."},
                    new InfoOverview { Icon = Resource.Drawable.status_removed, Name = "storniert", Description = "Diese zenratia wurden storniert, da Ihr Einkauf beim Partner nicht vollständig abgeschlossen wurde, z.B. Ihre Bestellung teilweise oder komplett retourniert wurde oder die Zahlung ausgeblieben ist."},
                    new InfoOverview { Icon = Resource.Drawable.status_done, Name = "eingelöst", Description = "Haben Sie Ihre zenratia bereits im Prämienshop eingelöst wird dieses Symbol angezeigt."},
                    new InfoOverview { Icon = Resource.Drawable.status_expired, Name = "verfallen", Description = "Diese zenratia sind älter als drei Jahre und somit verfallen. Sie können nicht mehr in Prämien eingetauscht werden."},
                };
            
            _listView = FindViewById<ListView>(Resource.Id.transactions_info_list);
            // A fresh adapter over the new entries replaces any previous one each time the screen
            // resumes.
            _transactionsInfoListAdapter = new TransactionsInfoListAdapter(this, infoOverviewItems);
            _listView.Adapter = _transactionsInfoListAdapter;
        }
        
        /// <summary>
        /// The cast needs a TabGroupActivity parent, and the home screen is started through it
        /// under the key "HomeActivity".
        /// </summary>
        void StartBaseActivity()
        {
            var parent = (TabGroupActivity) Parent;
            parent.StartBaseActivity("HomeActivity", new Intent(this, typeof(HomeActivity)));
        }
    }
}
