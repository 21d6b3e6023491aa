/*
 * Wraps one action-bar button as an icon resource id plus either a delegate or an Intent to
 * launch. PerformAction runs the delegate when one was given. Otherwise it starts the Intent
 * directly or, for child actions, hands it to the hosting TabGroupActivity under the stored name.
 * Any exception raised along the way is swallowed.
 */
using System;
using Android.Content;
using Java.Lang;
using PrisaRel.Utils.TabGroup;

namespace PrisaRel.Utils.CustomComponents.ActionBar 
{
    public class ActionBarAction : Java.Lang.Object, IActionBarAction
    {
        protected Intent Intent;
        protected Context Context;
        protected int Drawable;
        protected bool Child;
        protected System.String Name;
        protected Action Action;

        public ActionBarAction(Context context, Intent intent, int drawable) 
        {
            Context = context;
            Intent = intent;
            Drawable = drawable;
            Child = false;
            Name = "";
        }

        public ActionBarAction(Context context, Intent intent, int drawable, bool child, System.String name) 
        {
            Context = context;
            Intent = intent;
            Drawable = drawable;
            Child = child;
            Name = name;
        }

        /// <summary>
        /// Delegate form: Intent stays null, so PerformAction must take the Action branch.
        /// </summary>
        public ActionBarAction(Context context, int drawable, Action action)
        {
            Context = context;
            Drawable = drawable;
            Child = false;
            Name = "";
            Action = action;
        }

        public int GetDrawable()
        {
            return Drawable;
        }

        public void PerformAction() 
        {
            try
            {
                if (Action != null)
                {
                    Action();
                }
                else
                {
                    // Child actions need Context to be a TabGroupActivity, so the Intent goes into
                    // that tab's local stack.
                    if (!Child)
                        Context.StartActivity(Intent);
                    else
                        ((TabGroupActivity)Context).StartChildActivity(Name, Intent);
                }
            }
            catch { }
        }
    }
}
