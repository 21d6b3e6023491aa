/*
 * A tab host that restores a saved stack on every resume, after the base OnResume has cleared it.
 * Entries before the last are queued as back entries, and the last one is started as the visible
 * child.
 */
using Android.App;
using System.Linq;

namespace PrisaRel.Utils.TabGroup
{
    /// <summary>
    /// Rebuilds a tab's stack from the PrisaRelApplication.ActivityList entry whose Name matches
    /// the "Name" extra.
    /// </summary>
    [Activity]
    public class MapperActivity : TabGroupActivity
    {
        private string _activity;

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
        }

        protected override void OnResume()
        {
            base.OnResume();
            _activity = Intent.GetStringExtra("Name");
            var tabActivity = PrisaRelApplication.ActivityList.FirstOrDefault(t => t.Name == _activity);

            if (tabActivity == null)
                return;

            // Inserts by index in order, so the entries below the visible child keep their saved
            // order.
            for (var i = 0; i < tabActivity.IntentList.Count - 1; i++)
                AddBackActivity(i, tabActivity.IntentList[i].Name, tabActivity.IntentList[i].Intent);

            var lastEntry = tabActivity.IntentList[tabActivity.IntentList.Count - 1];

            PrisaRelApplication.GenerateActivityList();

            // The child id is the entry Name with "Activity" appended.
            StartChildActivity(lastEntry.Name + "Activity", lastEntry.Intent);
        }
    }
}
