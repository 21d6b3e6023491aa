/*
 * Hosts a stack of child activities inside one tab through LocalActivityManager, with a parallel
 * list of id and Intent entries in _intentList. Starting a child pushes an entry and shows its
 * window. Finishing a child pops the entry and restarts the one below. The back key finishes the
 * top child, and Android then routes that through FinishFromChild. ReturnToChildActivity and
 * StartBaseActivity pop several entries before starting a new child. Every resume destroys all
 * children and empties the list, so subclasses must rebuild the stack after calling base.OnResume.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;

namespace PrisaRel.Utils.TabGroup
{
    [Activity]
    public class TabGroupActivity : ActivityGroup
    {
        protected override void OnResume()
        {
            base.OnResume();
            ClearActivities();
        }

        public void ClearActivities()
        {
            LocalActivityManager.RemoveAllActivities();
            // _intentList is only created here, so it stays null until the first OnResume; the add
            // and start methods depend on that call having run.
            _intentList = new System.Collections.Generic.List<TabGroupIntent>();
        }

        private class TabGroupIntent
        {
            public string Activity { get; set; }
            public Intent Intent { get; set; }
        }

        private System.Collections.Generic.List<TabGroupIntent> _intentList;

        /// <summary>
        /// Inserting at a position lets callers rebuild hidden entries beneath the visible one in
        /// order.
        /// </summary>
        public void AddBackActivity(int index, string activity, Intent intent)
        {
            _intentList.Insert(index, new TabGroupIntent { Activity = activity, Intent = intent });
        }

        public void AddBackActivity(string activity, Intent intent)
        {
            _intentList.Add(new TabGroupIntent { Activity = activity, Intent = intent });
        }

        public void StartChildActivity(string activity, Intent intent)
        {
            // ClearTop is added to the caller's own Intent object. The entry is recorded only when
            // the manager returns a window.
            var window =
                LocalActivityManager.StartActivity(activity,
                                                   intent.AddFlags(
                                                       ActivityFlags.ClearTop));

            if (window != null)
            {
                _intentList.Add(new TabGroupIntent { Activity = activity, Intent = intent });
                SetContentView(window.DecorView);
            }
        }

        public void ReturnToChildActivity(string activity, Intent intent)
        {
            var manager = LocalActivityManager;
            var count = _intentList.Count - 1;
            var index = 0;

            // If no entry has that id, index stays 0 and the whole stack is popped.
            for (var i = 0; i < _intentList.Count; i++)
            {
                if (_intentList[i].Activity == activity)
                {
                    index = i;
                    break;
                }
            }

            if (index > -1)
            {
                // Pops from the top down to and including the matched entry. For example, with 4
                // entries and a match at 1, entries 3, 2 and 1 are destroyed, leaving entry 0
                // beneath the restarted child.
                for (var i = count; i > index - 1; i--)
                {
                    manager.DestroyActivity(_intentList[i].Activity, true);
                    _intentList.RemoveAt(i);
                }
            }

            StartChildActivity(activity, intent);
        }

        public void StartBaseActivity(string activity, Intent intent)
        {
            var manager = LocalActivityManager;
            var count = _intentList.Count - 1;

            // Pops every entry, top first, so the new activity becomes the only one in the stack.
            for (var i = count; i > -1; i--)
            {
                manager.DestroyActivity(_intentList[i].Activity, true);
                _intentList.RemoveAt(i);
            }

            StartChildActivity(activity, intent);
        }

        public override void FinishFromChild(Activity child)
        {
            try
            {
                var manager = LocalActivityManager;
                var index = _intentList.Count - 1;

                // With only the base entry left, closing it would empty the tab, so the user is
                // asked to confirm. OK destroys that child and finishes the whole group.
                if (index < 1)
                {
                    new AlertDialog.Builder(this).SetTitle(GetString(Resource.String.applicationCancel)).SetMessage(
                        GetString(Resource.String.applicationCancelText))
                        .SetPositiveButton(
                        GetString(Resource.String.alertDialogOk),
                        (sender, e) =>
                            {
                                manager.DestroyActivity(_intentList[index].Activity, true);
                                Finish();
                            })
                        .SetNegativeButton(
                        GetString(
                            Resource.String.alertDialogCancel),
                        (sender, e) => { }).Show();
                }
                else
                {
                    // Otherwise pop the top entry and restart the one below from its stored id and
                    // Intent, then show its window.
                    manager.DestroyActivity(_intentList[index].Activity, true);
                    _intentList.RemoveAt(index);
                    index--;

                    var window = manager.StartActivity(_intentList[index].Activity, _intentList[index].Intent);
                    SetContentView(window.DecorView);
                }
            }
            catch { }
        }

        public override bool OnKeyDown(Keycode keyCode, KeyEvent ev)
        {
            // Back is consumed on key-down and handled on key-up, so each press triggers
            // OnBackPressed once.
            if (keyCode == Keycode.Back) return true;
            return base.OnKeyDown(keyCode, ev);
        }

        public override bool OnKeyUp(Keycode keyCode, KeyEvent ev)
        {
            if (keyCode == Keycode.Back)
            {
                OnBackPressed();
                return true;
            }
            return base.OnKeyUp(keyCode, ev);
        }

        public override void OnBackPressed()
        {
            var index = _intentList.Count;

            if (index < 1)
                return;

            // Finishing the top child makes Android call FinishFromChild on this group, which does
            // the actual pop.
            var activity = LocalActivityManager.GetActivity(_intentList[index - 1].Activity);

            if (activity != null) activity.Finish();
        }
    }
}
