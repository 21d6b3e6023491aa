// Stand-in of the Android API: the phone behind it. Runs the one UI thread, keeps the activity
// stack and the open dialogs, reads the app's resources from the build output, and records what
// went to other apps and to the hardware. The device shell (stubs/Device) and the tests drive it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using DiagnosticListener = System.Diagnostics.DiagnosticListener;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;

namespace Android.Runtime
{
    public static class DeviceHost
    {
        public const int Dpi = 240, ScreenWidth = 480, ScreenHeight = 800;

        public static readonly HashSet<string> Features = new HashSet<string>
            { "android.hardware.camera", "android.hardware.camera.flash", "android.hardware.camera.autofocus" };

        public static readonly List<Activity> Activities = new List<Activity>();
        public static readonly List<Dialog> Dialogs = new List<Dialog>();
        public static readonly List<string> Handed = new List<string>();
        /// <summary>URI schemes that no app on the phone opens, e.g. "market" on a phone without a store app.</summary>
        public static readonly HashSet<string> MissingApps = new HashSet<string>();
        public static readonly List<string> Events = new List<string>();
        public static Assembly AppAssembly;

        static readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();
        static Thread _uiThread;
        static int _busy, _requests, _unanswered;
        static long _lastWork, _lastResponse;
        static bool _online = true;

        public static Activity Top { get { return Activities.LastOrDefault(); } }

        /// <summary>
        /// Off, every request fails as it would without a network: the requests are sent to a
        /// closed port, whatever host they name.
        /// </summary>
        public static bool Online
        {
            get { return _online; }
            set
            {
                _online = value;
                WebRequest.DefaultWebProxy = value ? null : new WebProxy("http://127.0.0.1:9", false);
            }
        }

        public static void Event(string text)
        {
            lock (Events) Events.Add(text);
        }

        public static string AppFile(params string[] parts)
        {
            return Path.Combine(new[] { AppContext.BaseDirectory }.Concat(parts).ToArray());
        }

        // ---- the UI thread ----

        public static void Post(Action action)
        {
            Interlocked.Exchange(ref _lastWork, Environment.TickCount64);
            if (Interlocked.Decrement(ref _unanswered) < 0)
                Interlocked.Increment(ref _unanswered);
            Queue.Add(action);
        }

        public static bool OnUiThread { get { return Thread.CurrentThread == _uiThread; } }

        /// <summary>Runs the action on the UI thread and waits for it; its exception comes back here.</summary>
        public static void Run(Action action)
        {
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Post(() =>
                {
                    try { action(); }
                    catch (Exception ex) { error = ex; }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            if (error != null)
                throw new TargetInvocationException(error.Message, error);
        }

        public static T Run<T>(Func<T> function)
        {
            var result = default(T);
            Run(() => { result = function(); });
            return result;
        }

        /// <summary>
        /// Waits until no request is under way or waits for a pool thread, each answer has reached the UI thread (or a second
        /// has passed: some answers post nothing), and the UI thread has been quiet for a moment.
        /// </summary>
        public static void WaitIdle(int quietMs = 150, int maxMs = 15000)
        {
            var start = Environment.TickCount64;
            while (Environment.TickCount64 - start < maxMs)
            {
                Thread.Sleep(20);
                if (Queue.Count == 0 && Volatile.Read(ref _busy) == 0 && Volatile.Read(ref _requests) == 0 && ThreadPool.PendingWorkItemCount == 0
                    && Environment.TickCount64 - Interlocked.Read(ref _lastWork) > quietMs
                    && (Volatile.Read(ref _unanswered) == 0 || Environment.TickCount64 - Interlocked.Read(ref _lastResponse) > 1000))
                    return;
            }
        }

        static void Loop()
        {
            foreach (var action in Queue.GetConsumingEnumerable())
            {
                Interlocked.Increment(ref _busy);
                try { action(); }
                catch (Exception ex) { Event("crash: " + ex); }
                finally
                {
                    Interlocked.Exchange(ref _lastWork, Environment.TickCount64);
                    Interlocked.Decrement(ref _busy);
                }
            }
        }

        // ---- start ----

        /// <summary>
        /// Creates the app's [Application] class and starts its launcher activity, as a phone does.
        /// </summary>
        public static void Launch(Assembly app)
        {
            AppAssembly = app;
            _values = null;
            _ids = null;
            _unanswered = 0;
            if (_uiThread == null)
            {
                DiagnosticListener.AllListeners.Subscribe(new RequestCounter());
                _uiThread = new Thread(Loop) { IsBackground = true, Name = "UI" };
                _uiThread.Start();
            }
            Run(() =>
            {
                foreach (var activity in Activities.ToList())
                    Close(activity);
                Dialogs.Clear();
                Handed.Clear();
                Events.Clear();
                var appType = app.GetTypes().First(t => t.GetCustomAttribute<ApplicationAttribute>() != null);
                var application = (Application)Activator.CreateInstance(appType, IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
                application.OnCreate();
                var launcher = app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
                StartActivity(new Intent(application, launcher));
            });
        }

        // ---- activities ----

        public static void StartActivity(Intent intent)
        {
            if (intent.ComponentType == null)
            {
                if (intent.Data != null && MissingApps.Contains(intent.Data.ToString().Split(':')[0]))
                    throw new ActivityNotFoundException();
                Handed.Add(intent.Describe());
                return;
            }

            var attribute = intent.ComponentType.GetCustomAttribute<ActivityAttribute>() ?? new ActivityAttribute();
            var existing = Activities.FirstOrDefault(a => a.GetType() == intent.ComponentType);
            if (attribute.LaunchMode == Android.Content.PM.LaunchMode.SingleTask && existing != null)
            {
                while (Top != existing)
                    Close(Top);
                existing.Intent = intent;
                existing.PerformResume();
                return;
            }

            var previous = Top;
            if (previous != null)
                previous.PerformPause();
            if (previous != null && previous.NoHistory)
                Close(previous, false);

            var activity = (Activity)Activator.CreateInstance(intent.ComponentType);
            activity.Intent = intent;
            Activities.Add(activity);
            activity.PerformCreate(null);
            if (activity.IsFinishing)
                return;
            activity.PerformResume();
        }

        /// <summary>Closes a top-level activity; the one below it resumes.</summary>
        public static void Finish(Activity activity)
        {
            var wasTop = Top == activity;
            Close(activity);
            if (wasTop && Top != null)
                Top.PerformResume();
        }

        static void Close(Activity activity, bool pause = true)
        {
            Activities.Remove(activity);
            if (pause)
                activity.PerformPause();
            activity.PerformDestroy();
            Dialogs.RemoveAll(d => d.Owner == activity);
        }

        // ---- resources ----

        static Dictionary<string, int> _ids;
        static Dictionary<string, string> _values;

        static Dictionary<string, int> Ids
        {
            get
            {
                if (_ids == null)
                {
                    _ids = new Dictionary<string, int>();
                    var resource = AppAssembly.GetTypes().First(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);
                    foreach (var kind in resource.GetNestedTypes())
                        foreach (var member in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                            _ids[kind.Name.ToLowerInvariant() + "/" + member.Name] = (int)member.GetValue(null);
                    foreach (var member in typeof(Android.Resource.Id).GetFields())
                        _ids["android:id/" + member.Name.ToLowerInvariant()] = (int)member.GetValue(null);
                }
                return _ids;
            }
        }

        /// <summary>"@+id/name", "@id/name", "@android:id/name", "@string/name" to the id's value.</summary>
        public static int IdOf(string reference)
        {
            var name = reference.TrimStart('@', '+');
            if (name.StartsWith("android:"))
                name = name.ToLowerInvariant();
            int id;
            return Ids.TryGetValue(name, out id) ? id : 0;
        }

        /// <summary>The name of a resource id of the given kind ("layout", "id", "drawable", ...).</summary>
        public static string NameOf(string kind, int id)
        {
            var prefix = kind + "/";
            var key = Ids.FirstOrDefault(pair => pair.Value == id && pair.Key.StartsWith(prefix)).Key;
            return key == null ? null : key.Substring(prefix.Length);
        }

        /// <summary>A value ("string", "dimen") from Resources/values/*.xml.</summary>
        public static string Value(string kind, int id)
        {
            if (_values == null)
            {
                _values = new Dictionary<string, string>();
                foreach (var file in Directory.GetFiles(AppFile("Resources", "values"), "*.xml"))
                    foreach (var element in XDocument.Load(file).Root.Elements().Where(e => e.Attribute("name") != null))
                        _values[element.Name.LocalName + "/" + element.Attribute("name").Value] =
                            element.Value.Replace("\\n", "\n").Replace("\\'", "'").Replace("\\\"", "\"");
            }
            string value;
            var name = NameOf(kind == "dimen" ? "dimension" : kind, id);
            if (name == null || !_values.TryGetValue(kind + "/" + name, out value))
                throw new Exception("Resources$NotFoundException: " + kind + " #0x" + id.ToString("x"));
            return value;
        }

        /// <summary>Text of an attribute: "@string/name" is looked up, anything else is the text itself.</summary>
        public static string Text(string attribute)
        {
            if (attribute == null || !attribute.StartsWith("@string/"))
                return attribute;
            return Value("string", IdOf(attribute));
        }

        // ---- network ----

        /// <summary>Counts the HTTP requests under way, so that the shell waits for their answers.</summary>
        class RequestCounter : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
        {
            public void OnNext(DiagnosticListener listener)
            {
                if (listener.Name == "HttpHandlerDiagnosticListener")
                    listener.Subscribe(this);
            }

            public void OnNext(KeyValuePair<string, object> value)
            {
                if (value.Key == "System.Net.Http.Request")
                    Interlocked.Increment(ref _requests);
                else if (value.Key == "System.Net.Http.Response")
                {
                    Interlocked.Exchange(ref _lastResponse, Environment.TickCount64);
                    Interlocked.Increment(ref _unanswered);
                    Interlocked.Decrement(ref _requests);
                }
            }

            public void OnCompleted() { }
            public void OnError(Exception error) { }
        }
    }
}
