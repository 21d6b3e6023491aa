// Stand-in of the Android API: contexts, the application, activities (plain, groups, tabs),
// intents and dialogs, under Xamarin's names. Not the real platform: see README.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags { ClearTop = 0x4000000 }

    public class ActivityNotFoundException : Exception { }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; private set; }
    }

    public interface IDialogInterfaceOnCancelListener { }

    public abstract class Context : Java.Lang.Object
    {
        public const string ConnectivityService = "connectivity";
        public const string LayoutInflaterService = "layout_inflater";
        public const string TelephonyService = "phone";
        public const string VibratorService = "vibrator";

        protected Context() { }
        protected Context(IntPtr handle, JniHandleOwnership transfer) { }

        public Resources Resources { get { return new Resources(); } }
        public AssetManager Assets { get { return new AssetManager(); } }
        public PackageManager PackageManager { get { return new PackageManager(); } }
        public string PackageName
        {
            get { return System.Xml.Linq.XDocument.Load(DeviceHost.AppFile("Properties", "AndroidManifest.xml")).Root.Attribute("package").Value; }
        }
        public Context ApplicationContext { get { return Android.App.Application.Context; } }

        public string GetString(int resId) { return Resources.GetString(resId); }
        public string GetText(int resId) { return Resources.GetString(resId); }

        public Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case ConnectivityService: return new Android.Net.ConnectivityManager();
                case LayoutInflaterService: return new LayoutInflater(this);
                case TelephonyService: return new Android.Telephony.TelephonyManager();
                case VibratorService: return new Vibrator();
            }
            return null;
        }

        public virtual void StartActivity(Intent intent)
        {
            DeviceHost.StartActivity(intent);
        }
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraTitle = "android.intent.extra.TITLE";

        readonly Dictionary<string, object> _extras = new Dictionary<string, object>();

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public Intent(Context context, Type type) { ComponentType = type; }

        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public ActivityFlags Flags { get; set; }
        public string Type { get; private set; }
        public Type ComponentType { get; private set; }

        public Intent SetClass(Context context, Type type) { ComponentType = type; return this; }
        public Intent SetType(string type) { Type = type; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public Intent PutExtra(string name, string value) { _extras[name] = value; return this; }
        public Intent PutExtra(string name, int value) { _extras[name] = value; return this; }
        public Intent PutExtra(string name, Java.Lang.ICharSequence value) { _extras[name] = value; return this; }

        public string GetStringExtra(string name)
        {
            object value;
            return _extras.TryGetValue(name, out value) ? value as string : null;
        }

        public int GetIntExtra(string name, int defaultValue)
        {
            object value;
            return _extras.TryGetValue(name, out value) && value is int ? (int)value : defaultValue;
        }

        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent(ActionChooser);
            chooser._extras[ExtraIntent] = target;
            chooser._extras[ExtraTitle] = title;
            return chooser;
        }

        /// <summary>One line for the shell: what another app was asked to do.</summary>
        public string Describe()
        {
            var text = Action + (Data != null ? " " + Data : "") + (Type != null ? " type " + Type : "");
            foreach (var extra in _extras)
                text += "\n    " + extra.Key.Replace("android.intent.extra.", "") + ": " +
                        (extra.Value is Intent ? ((Intent)extra.Value).Describe().Replace("\n", "\n  ") : extra.Value);
            return text;
        }
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public bool NoHistory { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public bool ClearTaskOnLaunch { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public string Label { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Theme { get; set; }
        public string Icon { get; set; }
    }

    public class Application : Context
    {
        public static Context Context { get; private set; }

        public Application(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
            Context = this;
        }

        public virtual void OnCreate() { }
    }

    public class Window : Java.Lang.Object
    {
        internal Window(Context context) { DecorView = new FrameLayout(context); }

        public View DecorView { get; private set; }
    }

    public class Display : Java.Lang.Object
    {
        public int Width { get { return DeviceHost.ScreenWidth; } }
        public int Height { get { return DeviceHost.ScreenHeight; } }
        /// <summary>
        /// The empty body leaves the metrics untouched in this stub, unlike Android, where
        /// GetMetrics fills them with the display's size and density.
        /// </summary>
        public void GetMetrics(Android.Util.DisplayMetrics metrics) { }
    }

    public interface IWindowManager
    {
        Display DefaultDisplay { get; }
    }

    public class Activity : Context, IWindowManager
    {
        bool _resumed;

        public Activity()
        {
            Window = new Window(this);
        }

        public Intent Intent { get; set; }
        public Activity Parent { get; internal set; }
        public Window Window { get; private set; }
        public bool IsFinishing { get; private set; }
        public LayoutInflater LayoutInflater { get { return new LayoutInflater(this); } }
        public IWindowManager WindowManager { get { return this; } }
        Display IWindowManager.DefaultDisplay { get { return new Display(); } }

        internal bool NoHistory
        {
            get { var a = GetType().GetCustomAttribute<ActivityAttribute>(); return a != null && a.NoHistory; }
        }

        /// <summary>
        /// Always true here and the window is left unchanged, unlike Android, which reports whether
        /// the feature is supported and throws when this is called after content has been added.
        /// </summary>
        public bool RequestWindowFeature(WindowFeatures feature) { return true; }

        public void SetContentView(int layoutResId)
        {
            var decor = (ViewGroup)Window.DecorView;
            decor.RemoveAllViews();
            new LayoutInflater(this).Inflate(layoutResId, decor);
        }

        public void SetContentView(View view)
        {
            var decor = (ViewGroup)Window.DecorView;
            decor.RemoveAllViews();
            decor.AddView(view);
        }

        public View FindViewById(int id) { return Window.DecorView.FindViewById(id); }
        public T FindViewById<T>(int id) where T : View { return (T)FindViewById(id); }

        public void RunOnUiThread(Action action)
        {
            if (DeviceHost.OnUiThread)
                action();
            else
                DeviceHost.Post(action);
        }

        /// <summary>
        /// The request code is dropped and the activity is simply started, so no result ever comes
        /// back to the caller, unlike Android, which delivers a result to the caller when the
        /// started activity finishes.
        /// </summary>
        public void StartActivityForResult(Intent intent, int requestCode) { StartActivity(intent); }

        public virtual void Finish()
        {
            if (IsFinishing)
                return;
            if (Parent != null)
            {
                Parent.FinishFromChild(this);
                return;
            }
            IsFinishing = true;
            DeviceHost.Finish(this);
        }

        public virtual void FinishFromChild(Activity child) { Finish(); }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnDestroy() { }

        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e) { return keyCode == Keycode.Back; }

        public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e)
        {
            if (keyCode != Keycode.Back)
                return false;
            OnBackPressed();
            return true;
        }

        public virtual void OnBackPressed() { Finish(); }

        internal void PerformCreate(Bundle bundle) { OnCreate(bundle); }

        /// <summary>Resumes, then lays the screen out and creates the surfaces now shown.</summary>
        internal void PerformResume()
        {
            if (_resumed)
                return;
            _resumed = true;
            OnResume();
            if (Parent == null)
                Window.DecorView.LayoutPass();
        }

        internal void PerformPause()
        {
            if (!_resumed)
                return;
            _resumed = false;
            OnPause();
            Window.DecorView.DestroySurfaces();
        }

        internal void PerformDestroy()
        {
            PerformPause();
            IsFinishing = true;
            OnDestroy();
        }
    }

    public class LocalActivityManager : Java.Lang.Object
    {
        readonly Activity _parent;
        readonly List<KeyValuePair<string, Activity>> _activities = new List<KeyValuePair<string, Activity>>();
        bool _resumed;

        internal LocalActivityManager(Activity parent) { _parent = parent; }

        public Activity CurrentActivity { get; private set; }

        /// <summary>
        /// Starts the activity under this id inside the group, or shows it again when it runs with
        /// the same intent and no ClearTop; returns its window.
        /// </summary>
        public Window StartActivity(string id, Intent intent)
        {
            var old = GetActivity(id);
            if (CurrentActivity != null && CurrentActivity != old)
                CurrentActivity.PerformPause();
            if (old != null && old.Intent == intent && (intent.Flags & ActivityFlags.ClearTop) == 0)
            {
                CurrentActivity = old;
                if (_resumed)
                    old.PerformResume();
                return old.Window;
            }
            if (old != null)
                DestroyActivity(id, true);

            var activity = (Activity)Activator.CreateInstance(intent.ComponentType);
            activity.Intent = intent;
            activity.Parent = _parent;
            _activities.Add(new KeyValuePair<string, Activity>(id, activity));
            CurrentActivity = activity;
            activity.PerformCreate(null);
            if (_resumed)
                activity.PerformResume();
            return activity.Window;
        }

        public Activity GetActivity(string id)
        {
            return _activities.FirstOrDefault(a => a.Key == id).Value;
        }

        public Window DestroyActivity(string id, bool finish)
        {
            var activity = GetActivity(id);
            if (activity == null)
                return null;
            _activities.RemoveAll(a => a.Key == id);
            activity.PerformDestroy();
            if (CurrentActivity == activity)
                CurrentActivity = null;
            return activity.Window;
        }

        public void RemoveAllActivities()
        {
            foreach (var id in _activities.Select(a => a.Key).ToList())
                DestroyActivity(id, true);
        }

        internal void DispatchResume()
        {
            _resumed = true;
            if (CurrentActivity != null)
                CurrentActivity.PerformResume();
        }

        internal void DispatchPause()
        {
            _resumed = false;
            if (CurrentActivity != null)
                CurrentActivity.PerformPause();
        }

        internal void DispatchDestroy()
        {
            RemoveAllActivities();
        }
    }

    public class ActivityGroup : Activity
    {
        public ActivityGroup()
        {
            LocalActivityManager = new LocalActivityManager(this);
        }

        public LocalActivityManager LocalActivityManager { get; private set; }

        protected override void OnResume()
        {
            base.OnResume();
            LocalActivityManager.DispatchResume();
        }

        protected override void OnPause()
        {
            base.OnPause();
            LocalActivityManager.DispatchPause();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            LocalActivityManager.DispatchDestroy();
        }
    }

    public class TabActivity : ActivityGroup { }

    public class Dialog : Java.Lang.Object
    {
        readonly FrameLayout _content;

        public Dialog(Context context)
        {
            Context = context ?? Application.Context;
            _content = new FrameLayout(Context);
        }

        /// <summary>
        /// The theme is ignored in this stub, while Android styles the dialog with it.
        /// </summary>
        public Dialog(Context context, int theme) : this(context) { }
        /// <summary>
        /// This constructor and the next ignore both of their cancel arguments, so Cancelable stays
        /// true and no cancel handler is kept, unlike Android, where they set whether the dialog
        /// can be cancelled and register the handler.
        /// </summary>
        protected Dialog(Context context, bool cancelable, EventHandler cancelHandler) : this(context) { }
        protected Dialog(Context context, bool cancelable, IDialogInterfaceOnCancelListener cancelListener) : this(context) { }
        protected Dialog(IntPtr handle, JniHandleOwnership transfer) : this((Context)null) { }

        public Context Context { get; private set; }
        public string Title { get; private set; }
        public bool IsShowing { get { return DeviceHost.Dialogs.Contains(this); } }
        public ViewGroup Content { get { return _content; } }
        internal Activity Owner { get { return Context as Activity; } }
        public bool Cancelable { get; private set; } = true;

        public void SetContentView(int layoutResId)
        {
            _content.RemoveAllViews();
            new LayoutInflater(Context).Inflate(layoutResId, _content);
        }

        public void SetContentView(View view)
        {
            _content.RemoveAllViews();
            _content.AddView(view);
        }

        public T FindViewById<T>(int id) where T : View { return (T)_content.FindViewById(id); }
        public void SetCancelable(bool flag) { Cancelable = flag; }
        public virtual void SetTitle(string title) { Title = title; }

        public void Show()
        {
            if (!IsShowing)
                DeviceHost.Dialogs.Add(this);
        }

        public void Dismiss() { DeviceHost.Dialogs.Remove(this); }
    }

    public class AlertDialog : Dialog
    {
        internal readonly List<Tuple<string, EventHandler<DialogClickEventArgs>, int>> Buttons =
            new List<Tuple<string, EventHandler<DialogClickEventArgs>, int>>();

        protected AlertDialog(Context context) : base(context) { }

        public string Message { get; protected set; }
        public IEnumerable<string> ButtonLabels { get { return Buttons.Select(b => b.Item1); } }

        public virtual void SetMessage(string message) { Message = message; }

        /// <summary>Presses the button with this label: its handler runs, then the dialog closes.</summary>
        public bool Press(string label)
        {
            var button = Buttons.FirstOrDefault(b => b.Item1 == label);
            if (button == null)
                return false;
            // The dialog leaves the Dialogs list before the handler runs, so a handler that calls
            // Show adds it back; Android runs the click handler first and dismisses the dialog
            // afterwards.
            Dismiss();
            button.Item2?.Invoke(this, new DialogClickEventArgs(button.Item3));
            return true;
        }

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog _dialog;

            public Builder(Context context) { _dialog = new AlertDialog(context); }

            public Builder SetTitle(string title) { _dialog.SetTitle(title); return this; }
            public Builder SetMessage(string message) { _dialog.SetMessage(message); return this; }
            public Builder SetView(View view) { _dialog.SetContentView(view); return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { return Add(text, handler, -1); }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { return Add(text, handler, -2); }
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { return Add(text, handler, -3); }

            /// <summary>
            /// Every call shows the same dialog object, the one made in the builder's constructor,
            /// unlike Android, where each Show on a builder creates a new dialog.
            /// </summary>
            public AlertDialog Show()
            {
                _dialog.Show();
                return _dialog;
            }

            Builder Add(string text, EventHandler<DialogClickEventArgs> handler, int which)
            {
                _dialog.Buttons.Add(Tuple.Create(text, handler, which));
                return this;
            }
        }
    }

    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context) { }
    }
}
