// Stand-in of the Android API (Mono.Android) for plain .NET: the small platform types PrisaRel
// calls, under Xamarin's namespaces and names. Not the real platform: see README.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Android.Runtime;

namespace Java.Lang
{
    public class Object
    {
        public Object() { }
        public Object(IntPtr handle, JniHandleOwnership transfer) { }

        object _value;
        public static implicit operator Object(int value) { return new Object { _value = value }; }
        public static implicit operator Object(string value) { return new Object { _value = value }; }
        public override string ToString() { return _value != null ? _value.ToString() : base.ToString(); }
    }

    public interface ICharSequence { }

    public class RuntimeException : System.Exception
    {
        public RuntimeException(string message) : base(message) { }
    }
}

namespace Java.IO
{
    public class FileDescriptor : Java.Lang.Object
    {
        public string Path;
    }

    public class FileNotFoundException : System.IO.IOException
    {
        public FileNotFoundException(string message) : base(message) { }
    }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership { DoNotTransfer, TransferLocalRef, TransferGlobalRef }

    public static class ResourceIdManager
    {
        /// <summary>
        /// Does nothing in this stub; in Xamarin.Android it copies the app's resource id values
        /// into the Resource classes of referenced libraries.
        /// </summary>
        public static void UpdateIdValues() { }
    }
}

namespace Android
{
    /// <summary>The framework's own resource ids that the app and the layouts use.</summary>
    public sealed class Resource
    {
        public sealed class Id
        {
            public const int TabContent = 16908305;
            public const int TabHost = 16908306;
            public const int Tabs = 16908307;
        }
    }
}

namespace Android.OS
{
    public class Bundle : Java.Lang.Object { }

    public static class Build
    {
        public static string Model = "PR-1";
        public static string Manufacturer = "StandIn";

        public static class VERSION
        {
            public static string Release = "4.4";
        }
    }

    public class Vibrator : Java.Lang.Object
    {
        public void Vibrate(long milliseconds)
        {
            DeviceHost.Event("vibrate " + milliseconds + " ms");
        }
    }

    public class Environment { }
}

namespace Android.Content.PM
{
    public enum LaunchMode { Multiple, SingleTop, SingleTask, SingleInstance }

    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1 }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName;
        public string VersionName;
    }

    public class PackageManager : Java.Lang.Object
    {
        public bool HasSystemFeature(string name)
        {
            return DeviceHost.Features.Contains(name);
        }

        /// <summary>Package name and version come from the app's AndroidManifest.xml.</summary>
        public PackageInfo GetPackageInfo(string packageName, int flags)
        {
            var manifest = XDocument.Load(DeviceHost.AppFile("Properties", "AndroidManifest.xml")).Root;
            if (manifest.Attribute("package").Value != packageName)
                throw new Exception("NameNotFoundException: " + packageName);
            return new PackageInfo
            {
                PackageName = packageName,
                VersionName = manifest.Attributes().First(a => a.Name.LocalName == "versionName").Value
            };
        }
    }
}

namespace Android.Content.Res
{
    public class AssetFileDescriptor : Java.Lang.Object
    {
        public Java.IO.FileDescriptor FileDescriptor { get; set; }
        public long StartOffset { get; set; }
        public long Length { get; set; }

        /// <summary>Nothing is held open here: the descriptor names the asset's file.</summary>
        public void Close() { }
    }

    public class AssetManager : Java.Lang.Object
    {
        public AssetFileDescriptor OpenFd(string fileName)
        {
            var path = DeviceHost.AppFile("Assets", fileName);
            if (!System.IO.File.Exists(path))
                throw new Java.IO.FileNotFoundException(fileName);
            return new AssetFileDescriptor
            {
                FileDescriptor = new Java.IO.FileDescriptor { Path = path },
                Length = new System.IO.FileInfo(path).Length
            };
        }
    }

    public class Resources : Java.Lang.Object
    {
        public Android.Util.DisplayMetrics DisplayMetrics { get { return new Android.Util.DisplayMetrics(); } }

        public string GetString(int id)
        {
            // A missing string throws a plain Exception from DeviceHost.Value, where Android
            // throws Resources.NotFoundException.
            return DeviceHost.Value("string", id);
        }

        /// <summary>Reads a dimen of the values folder in pixels (dp and sp scaled by the density).</summary>
        public float GetDimension(int id)
        {
            var value = DeviceHost.Value("dimen", id);
            var number = float.Parse(Regex.Match(value, @"[\d.]+").Value, System.Globalization.CultureInfo.InvariantCulture);
            // Any unit but px is scaled by Density, 1.5 at 240 dpi, so 10dp or 10sp gives 15;
            // Android also applies the font scale to sp and has its own factors for pt, in and mm.
            return value.EndsWith("px") ? number : number * DisplayMetrics.Density;
        }
    }
}

namespace Android.Util
{
    public interface IAttributeSet
    {
        string GetAttributeValue(string name);
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        public int DensityDpi { get { return DeviceHost.Dpi; } }
        public float Density { get { return DeviceHost.Dpi / 160f; } }
    }
}

namespace Android.Graphics
{
    public class Rect : Java.Lang.Object { }

    public class Bitmap : Java.Lang.Object { }

    public enum Format { Unknown = 0, Rgba8888 = 1, Rgb565 = 4 }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string _text;

        Uri(string text) { _text = text; }

        public static Uri Parse(string text) { return new Uri(text); }

        public override string ToString() { return _text; }
    }

    public class NetworkInfo : Java.Lang.Object
    {
        public bool IsConnected { get; set; }
    }

    /// <summary>One network, connected unless the device shell switched the network off.</summary>
    public class ConnectivityManager : Java.Lang.Object
    {
        public NetworkInfo[] GetAllNetworkInfo()
        {
            return new[] { new NetworkInfo { IsConnected = DeviceHost.Online } };
        }
    }
}

namespace Android.Net.Wifi
{
    public class WifiManager : Java.Lang.Object { }
}

namespace Android.Telephony
{
    public class TelephonyManager : Java.Lang.Object { }
}

namespace Android.Content
{
    public interface ISharedPreferences { }
}

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        class SharedPreferences : Java.Lang.Object, Android.Content.ISharedPreferences { }

        /// <summary>
        /// Each call returns a new, empty object; Android keeps the default preferences in one file
        /// across runs.
        /// </summary>
        public static Android.Content.ISharedPreferences GetDefaultSharedPreferences(Android.Content.Context context)
        {
            return new SharedPreferences();
        }
    }
}

namespace Android.Text
{
    public interface ISpanned : Java.Lang.ICharSequence { }

    public static class Html
    {
        class Spanned : Java.Lang.Object, ISpanned
        {
            public string Text;
            public override string ToString() { return Text; }
        }

        /// <summary>Styled text is kept as its plain text: tags dropped, breaks and paragraphs as new lines.</summary>
        public static ISpanned FromHtml(string source)
        {
            var text = Regex.Replace(source, @"<br\s*/?>|</p>", "\n");
            return new Spanned { Text = System.Net.WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]+>", "")).Trim() };
        }
    }
}

namespace Android.Text.Method
{
    public class LinkMovementMethod : Java.Lang.Object { }
}

namespace Android.Media
{
    public class MediaPlayer : Java.Lang.Object
    {
        string _source;

        public void SetDataSource(Java.IO.FileDescriptor fd, long offset, long length)
        {
            // Offset and length are ignored and only the file name is kept, where Android plays
            // just that range of the file.
            _source = System.IO.Path.GetFileName(fd.Path);
        }

        public void PrepareAsync() { }

        public void Start()
        {
            DeviceHost.Event("sound " + _source);
        }
    }
}
