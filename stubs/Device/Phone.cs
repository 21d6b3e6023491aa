// The device shell: plays the phone for PrisaRel on plain .NET. It starts the app through the
// Android stand-in (stubs/Mono.Android), runs each command on the UI thread, waits for the
// callbacks, and prints the screen as text. Not part of the app: see README.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Hardware;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using ZXing;

namespace PrisaRel.Device
{
    public class Phone
    {
        /// <summary>
        /// Starts the app with HOME as its data folder (the app's files go to HOME/Documents).
        /// </summary>
        public Phone(Assembly app, string dataFolder)
        {
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(dataFolder, "Documents"));
            Environment.SetEnvironmentVariable("HOME", dataFolder);
            DeviceHost.Online = true;
            DeviceHost.Launch(app);
            DeviceHost.WaitIdle();
        }

        /// <summary>Runs one shell command and returns the screen after it.</summary>
        public string Run(string line)
        {
            var parts = line.Trim().Split(new[] { ' ' }, 2);
            var word = parts[0];
            var rest = parts.Length > 1 ? parts[1] : "";
            try
            {
                switch (word)
                {
                    case "":
                    case "screen":
                        break;
                    case "wait":
                        System.Threading.Thread.Sleep(int.Parse(rest));
                        break;
                    case "net":
                        DeviceHost.Online = rest == "on";
                        break;
                    default:
                        DeviceHost.Run(() => Act(word, rest));
                        break;
                }
            }
            catch (Exception ex)
            {
                var error = ex.InnerException ?? ex;
                DeviceHost.Event(error is ShellError || error is InvalidOperationException && error.StackTrace.Contains("Phone.Act")
                    ? "not done: " + error.Message : "crash: " + error);
            }
            DeviceHost.WaitIdle();
            // The camera streams: each step hands the preview one blank frame.
            DeviceHost.Run(() => SendFrame(null));
            DeviceHost.WaitIdle();
            return DeviceHost.Run(Screen);
        }

        static void Act(string word, string rest)
        {
            var top = DeviceHost.Top;
            if (top == null)
                throw new ShellError("the app is closed");
            var dialog = DeviceHost.Dialogs.LastOrDefault();
            var screen = dialog != null ? dialog.Content : Innermost(top).Window.DecorView;
            switch (word)
            {
                case "type":
                    var typed = rest.Split(new[] { ' ' }, 2);
                    var field = typed[0] == "dialog"
                        ? dialog.Content.Shown().OfType<EditText>().First()
                        : (TextView)Find(screen, typed[0]);
                    field.Text = typed.Length > 1 ? typed[1] : "";
                    break;
                case "click":
                    if (!Find(screen, rest).PerformClick())
                        throw new ShellError(rest + " does nothing when clicked");
                    break;
                case "item":
                    if (!screen.Shown().OfType<ListView>().First().PerformItemClick(int.Parse(rest)))
                        throw new ShellError("no row " + rest);
                    break;
                case "action":
                    var actions = ActionBarButtons(top.Window.DecorView);
                    var action = int.Parse(rest);
                    if (action < 0 || action >= actions.Count)
                        throw new ShellError("no action " + rest);
                    actions[action].PerformClick();
                    break;
                case "tab":
                    var tabs = top.Window.DecorView.Shown().OfType<TabHost>().FirstOrDefault();
                    var tab = int.Parse(rest);
                    if (tabs == null || tab < 0 || tab >= tabs.TabCount)
                        throw new ShellError("no tab " + rest);
                    tabs.TabWidget.GetChildAt(tab).PerformClick();
                    break;
                case "dialog":
                    var alert = dialog as AlertDialog;
                    if (alert != null && alert.Press(rest))
                        break;
                    var button = dialog == null ? null : dialog.Content.Shown().OfType<Button>().FirstOrDefault(b => b.Text == rest);
                    if (button == null || !button.PerformClick())
                        throw new ShellError("no dialog button " + rest);
                    break;
                case "back":
                    if (dialog != null)
                    {
                        if (dialog.Cancelable)
                            dialog.Dismiss();
                        break;
                    }
                    var inner = Innermost(top);
                    if (inner.OnKeyDown(Keycode.Back, new KeyEvent(0, Keycode.Back)))
                        inner.OnKeyUp(Keycode.Back, new KeyEvent(1, Keycode.Back));
                    break;
                case "scan":
                case "scan128":
                    if (!SendFrame(Draw(rest, word == "scan" ? BarcodeFormat.QR_CODE : BarcodeFormat.CODE_128)))
                        throw new ShellError("no camera preview is running");
                    break;
                default:
                    throw new ShellError("unknown command " + word);
            }
        }

        static Activity Innermost(Activity activity)
        {
            var group = activity as ActivityGroup;
            while (group != null && group.LocalActivityManager.CurrentActivity != null)
            {
                activity = group.LocalActivityManager.CurrentActivity;
                group = activity as ActivityGroup;
            }
            return activity;
        }

        class ShellError : Exception
        {
            public ShellError(string message) : base(message) { }
        }

        static View Find(View screen, string idName)
        {
            var id = DeviceHost.IdOf("@id/" + idName);
            var view = screen.Shown().FirstOrDefault(v => v.Id == id && id != 0);
            if (view == null)
                throw new ShellError("no view " + idName + " on the screen");
            return view;
        }

        static List<View> ActionBarButtons(View decor)
        {
            var id = DeviceHost.IdOf("@id/actionbar_actions");
            var actions = decor.Id == id ? (ViewGroup)decor : decor.Shown().OfType<ViewGroup>().FirstOrDefault(v => v.Id == id);
            return actions == null ? new List<View>() : actions.Shown().Skip(1).Where(v => v.HasClick).ToList();
        }

        /// <summary>An NV21 frame of the preview size with the code drawn in its middle; null gives a blank frame.</summary>
        static byte[] Draw(string text, BarcodeFormat format)
        {
            var camera = Camera.Opened;
            if (camera == null || camera.PreviewSize == null)
                return null;
            int width = camera.PreviewSize.Width, height = camera.PreviewSize.Height;
            var frame = Enumerable.Repeat((byte)255, width * height).Concat(Enumerable.Repeat((byte)128, width * height / 2)).ToArray();
            if (text == null)
                return frame;
            var writer = new MultiFormatWriter();
            var matrix = writer.encode(text, format, format == BarcodeFormat.QR_CODE ? height / 2 : width * 3 / 4, height / 2);
            int left = (width - matrix.Width) / 2, top = (height - matrix.Height) / 2;
            for (var y = 0; y < matrix.Height; y++)
                for (var x = 0; x < matrix.Width; x++)
                    if (matrix[x, y])
                        frame[(top + y) * width + left + x] = 0;
            return frame;
        }

        static bool SendFrame(byte[] frame)
        {
            var camera = Camera.Opened;
            frame = frame ?? Draw(null, BarcodeFormat.QR_CODE);
            return camera != null && frame != null && camera.SendFrame(frame);
        }

        // ---- the screen ----

        static string Screen()
        {
            var text = new StringBuilder();
            var top = DeviceHost.Top;
            if (top == null)
                text.AppendLine("[the app is closed]");
            else
            {
                var names = new List<string> { top.GetType().Name };
                for (var inner = top; inner is ActivityGroup && ((ActivityGroup)inner).LocalActivityManager.CurrentActivity != null;)
                    names.Add((inner = ((ActivityGroup)inner).LocalActivityManager.CurrentActivity).GetType().Name);
                text.AppendLine("== " + string.Join(" > ", names));
                Render(top.Window.DecorView, text, "");
            }
            foreach (var dialog in DeviceHost.Dialogs)
            {
                text.AppendLine("-- dialog: " + dialog.Title);
                var alert = dialog as AlertDialog;
                if (alert != null && alert.Message != null)
                    text.AppendLine("   " + alert.Message.Replace("\n", "\n   "));
                Render(dialog.Content, text, "   ");
                if (alert != null && alert.ButtonLabels.Any())
                    text.AppendLine("   buttons: " + string.Join(" | ", alert.ButtonLabels.Select(b => "[" + b + "]")));
            }
            if (Camera.Opened != null)
                text.AppendLine(string.Format("camera: {0}, flash {1}", Camera.Opened.Previewing ? "preview " + Camera.Opened.PreviewSize.Width + "x" + Camera.Opened.PreviewSize.Height : "open", Camera.Opened.FlashMode));
            foreach (var handed in DeviceHost.Handed)
                text.AppendLine("handed to another app: " + handed);
            DeviceHost.Handed.Clear();
            lock (DeviceHost.Events)
            {
                foreach (var e in DeviceHost.Events)
                    text.AppendLine("device: " + e);
                DeviceHost.Events.Clear();
            }
            return text.ToString();
        }

        static void Render(View view, StringBuilder text, string indent)
        {
            if (view.Visibility != ViewStates.Visible)
                return;
            var id = DeviceHost.NameOf("id", view.Id) ?? (view.Id != 0 ? "android:" + view.Id : null);
            var label = id != null ? id + ": " : "";
            if (id == "actionbar_actions")
            {
                var actions = ActionBarButtons(view).Select((b, i) => string.Format("[{0}] {1}", i, Drawable(((ImageView)b).ImageResource)));
                if (actions.Any())
                    text.AppendLine(indent + "actions: " + string.Join(" ", actions));
                return;
            }
            var tabs = view as TabHost;
            if (tabs != null)
            {
                var row = new StringBuilder(indent + "tabs:");
                for (var i = 0; i < tabs.TabCount; i++)
                {
                    var image = ((ViewGroup)tabs.TabWidget).GetChildAt(i).Shown().OfType<ImageView>().FirstOrDefault();
                    row.AppendFormat(" {0}{1} {2}{0}", i == tabs.CurrentTab ? "*" : "", i, image == null ? "?" : Drawable(image.ImageResource));
                }
                text.AppendLine(row.ToString());
                Render(tabs.FindViewById(Android.Resource.Id.TabContent), text, indent);
                return;
            }
            var edit = view as EditText;
            var textView = view as TextView;
            var imageView = view as ImageView;
            var list = view as ListView;
            var web = view as WebView;
            var progress = view as ProgressBar;
            if (edit != null)
                text.AppendLine(string.Format("{0}{1}[{2}]{3}", indent, label, edit.Text, string.IsNullOrEmpty(edit.Hint) ? "" : " (" + edit.Hint + ")"));
            else if (textView != null && (textView.Text != "" || id != null))
                text.AppendLine(string.Format("{0}{1}{2}{3}", indent, label, textView is Button ? "<" + textView.Text + ">" : textView.Text.Replace("\n", "\n" + indent + "  "),
                    view.HasClick && !(textView is Button) ? " (tap)" : ""));
            else if (imageView != null && imageView.ImageResource != 0)
                text.AppendLine(indent + label + "image " + Drawable(imageView.ImageResource) + (view.HasClick ? " (tap)" : ""));
            else if (web != null)
                text.AppendLine(indent + label + "web page " + web.Url);
            else if (progress != null)
                text.AppendLine(indent + label + (progress.Max > 0 ? "progress " + progress.Progress + "/" + progress.Max : "progress spinning"));
            else if (id != null && view.HasClick)
                text.AppendLine(indent + label + "(tap)");
            if (list != null)
            {
                var rows = list.Rows();
                for (var i = 0; i < rows.Count; i++)
                {
                    var row = new StringBuilder();
                    Render(rows[i], row, "");
                    text.AppendLine(string.Format("{0}  row {1}: {2}", indent, i, row.ToString().Trim().Replace(Environment.NewLine, " | ")));
                }
                return;
            }
            var group = view as ViewGroup;
            if (group != null)
                for (var i = 0; i < group.ChildCount; i++)
                    Render(group.GetChildAt(i), text, id != null && !(view is ScrollView) ? indent + "  " : indent);
        }

        static string Drawable(int id)
        {
            var name = DeviceHost.NameOf("drawable", id);
            return name == null ? "#" + id : System.IO.File.Exists(DeviceHost.AppFile("Resources", "drawable", name + ".png")) ? name : name + " (missing)";
        }
    }
}
