// Stand-in of the Android API: views, layouts inflated from the app's .axml files, widgets, list
// adapters, tabs, the web view (no renderer: it records the URL) and surfaces, under Xamarin's
// names. Not the real platform: see README.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    public enum WindowFeatures { NoTitle = 1 }

    [Flags]
    public enum GravityFlags { CenterHorizontal = 1, CenterVertical = 16 }

    public enum Keycode { Back = 4 }

    public enum FocusSearchDirection { Down = 130 }

    public enum SurfaceType { Normal = 0, PushBuffers = 3 }

    public class KeyEvent : Java.Lang.Object
    {
        /// <summary>
        /// Both arguments are ignored; Android's KeyEvent keeps the action and the key code.
        /// </summary>
        public KeyEvent(int action, Keycode code) { }
    }

    class AttributeSet : IAttributeSet
    {
        readonly XElement _element;
        public AttributeSet(XElement element) { _element = element; }

        public string GetAttributeValue(string name)
        {
            var attribute = _element.Attributes().FirstOrDefault(a => a.Name.LocalName == name);
            return attribute == null ? null : attribute.Value;
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        readonly Context _context;

        public LayoutInflater(Context context) { _context = context; }

        public View Inflate(int resource, ViewGroup root) { return Inflate(resource, root, root != null); }

        /// <summary>Builds the views of Resources/layout/NAME.axml; attached to root, root is returned.</summary>
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var name = DeviceHost.NameOf("layout", resource);
            var view = Build(XDocument.Load(DeviceHost.AppFile("Resources", "layout", name + ".axml")).Root);
            if (root == null || !attachToRoot)
                return view;
            root.AddView(view);
            return root;
        }

        /// <summary>
        /// Only elements that name a view class are built, through the constructor taking a context
        /// and an attribute set; Android's include, merge and fragment tags are not handled, and
        /// layout_width, layout_height and the other layout attributes are dropped.
        /// </summary>
        View Build(XElement element)
        {
            var typeName = element.Name.LocalName;
            var type = typeName.Contains('.')
                ? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName)).First(t => t != null)
                : new[] { "Android.Widget.", "Android.Views.", "Android.Webkit." }
                    .Select(ns => typeof(View).Assembly.GetType(ns + typeName)).First(t => t != null);
            var view = (View)Activator.CreateInstance(type, _context, new AttributeSet(element));
            foreach (var child in element.Elements())
                ((ViewGroup)view).AddView(Build(child));
            return view;
        }
    }

    public class View : Java.Lang.Object
    {
        public const int MeasureExactly = 1 << 30, MeasureAtMost = 2 << 30;
        const int ModeMask = 3 << 30;

        int _left, _top, _right, _bottom;
        ViewStates _visibility;

        public View(Context context) { Context = context; }

        public View(Context context, IAttributeSet attrs) : this(context)
        {
            var id = attrs.GetAttributeValue("id");
            if (id != null)
                Id = DeviceHost.IdOf(id);
            var visibility = attrs.GetAttributeValue("visibility");
            if (visibility != null)
                Visibility = (ViewStates)Enum.Parse(typeof(ViewStates), visibility, true);
        }

        public View(Context context, IAttributeSet attrs, int defStyle) : this(context, attrs) { }
        public View(IntPtr handle, JniHandleOwnership transfer) { }

        public Context Context { get; private set; }
        public int Id { get; set; }
        public Java.Lang.Object Tag { get; set; }
        public ViewGroup Parent { get; internal set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }
        public int MinimumWidth { get; private set; }
        public int MeasuredWidth { get; private set; }
        public int MeasuredHeight { get; private set; }
        public int Width { get { return _right - _left; } }
        public int Height { get { return _bottom - _top; } }
        protected int SuggestedMinimumWidth { get { return MinimumWidth; } }
        /// <summary>
        /// Always 0, where Android takes the larger of the view's minimum height and its
        /// background's minimum height.
        /// </summary>
        protected int SuggestedMinimumHeight { get { return 0; } }
        /// <summary>
        /// Always false in this stub; on Android it tells whether the view has focus.
        /// </summary>
        public virtual bool IsFocused { get { return false; } }

        public ViewStates Visibility
        {
            get { return _visibility; }
            set { _visibility = value; }
        }

        public event EventHandler Click;

        public bool HasClick { get { return Click != null; } }

        public bool PerformClick()
        {
            if (Click == null)
                return false;
            Click(this, EventArgs.Empty);
            return true;
        }

        public virtual View FindViewById(int id) { return Id == id ? this : null; }
        public T FindViewById<T>(int id) where T : View { return (T)FindViewById(id); }

        public void SetMinimumWidth(int width) { MinimumWidth = width; }
        /// <summary>
        /// Does nothing here; Android schedules a new measure and layout pass of the tree.
        /// </summary>
        public void RequestLayout() { }

        public void Measure(int widthMeasureSpec, int heightMeasureSpec) { OnMeasure(widthMeasureSpec, heightMeasureSpec); }

        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            SetMeasuredDimension(ResolveSize(SuggestedMinimumWidth, widthMeasureSpec), ResolveSize(SuggestedMinimumHeight, heightMeasureSpec));
        }

        protected void SetMeasuredDimension(int width, int height)
        {
            MeasuredWidth = width;
            MeasuredHeight = height;
        }

        public static int ResolveSize(int size, int measureSpec)
        {
            var specSize = measureSpec & ~ModeMask;
            switch (measureSpec & ModeMask)
            {
                case MeasureExactly: return specSize;
                case MeasureAtMost: return Math.Min(size, specSize);
                default: return size;
            }
        }

        public void Layout(int l, int t, int r, int b)
        {
            var changed = l != _left || t != _top || r != _right || b != _bottom;
            _left = l; _top = t; _right = r; _bottom = b;
            OnLayout(changed, l, t, r, b);
        }

        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom) { }

        protected virtual void OnFocusChanged(bool gainFocus, FocusSearchDirection direction, Rect previouslyFocusedRect) { }
        public virtual void OnWindowFocusChanged(bool hasWindowFocus) { }

        /// <summary>The visible views of this tree, this one first.</summary>
        public IEnumerable<View> Shown()
        {
            if (Visibility != ViewStates.Visible)
                yield break;
            yield return this;
            var group = this as ViewGroup;
            if (group != null)
                foreach (var child in group.Children.ToList())
                    foreach (var view in child.Shown())
                        yield return view;
        }

        /// <summary>Measures and lays the tree out on the whole display, then creates the surfaces shown.</summary>
        internal void LayoutPass()
        {
            Measure(DeviceHost.ScreenWidth | MeasureExactly, DeviceHost.ScreenHeight | MeasureExactly);
            Layout(0, 0, DeviceHost.ScreenWidth, DeviceHost.ScreenHeight);
            foreach (var surface in Shown().OfType<SurfaceView>().ToList())
                surface.Create();
        }

        internal void DestroySurfaces()
        {
            foreach (var surface in Shown().OfType<SurfaceView>().ToList())
                surface.Destroy();
        }
    }

    public class ViewGroup : View
    {
        internal readonly List<View> Children = new List<View>();

        public ViewGroup(Context context) : base(context) { }
        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public int ChildCount { get { return Children.Count; } }
        /// <summary>
        /// A negative index throws here, while Android's GetChildAt gives null for any index out of
        /// range.
        /// </summary>
        public View GetChildAt(int index) { return index < Children.Count ? Children[index] : null; }

        public void AddView(View child)
        {
            // A child that already has a parent is moved here; Android throws
            // IllegalStateException instead and wants it removed first.
            if (child.Parent != null)
                child.Parent.Children.Remove(child);
            child.LayoutParameters = GenerateLayoutParams(child.LayoutParameters);
            child.Parent = this;
            Children.Add(child);
        }

        public void RemoveAllViews()
        {
            foreach (var child in Children)
                child.Parent = null;
            Children.Clear();
        }

        protected virtual LayoutParams GenerateLayoutParams(LayoutParams p)
        {
            // The default is match_parent by wrap_content; Android's ViewGroup default is
            // wrap_content both ways.
            return p ?? new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
        }

        public override View FindViewById(int id)
        {
            return Id == id ? this : Children.Select(c => c.FindViewById(id)).FirstOrDefault(v => v != null);
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            foreach (var child in Children)
                child.Measure(widthMeasureSpec, heightMeasureSpec);
        }

        /// <summary>
        /// Each child gets the parent's whole area from 0,0, so LinearLayout does not stack its
        /// children, and margins, padding and gravity have no effect, unlike Android.
        /// </summary>
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            foreach (var child in Children)
                child.Layout(0, 0, r - l, b - t);
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int FillParent = -1, MatchParent = -1, WrapContent = -2;

            public LayoutParams(int width, int height) { Width = width; Height = height; }

            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }

            public int LeftMargin, TopMargin, RightMargin, BottomMargin;

            public void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom;
            }
        }
    }

    public interface ISurfaceHolder
    {
        void AddCallback(ISurfaceHolderCallback callback);
        void SetType(SurfaceType type);
    }

    public interface ISurfaceHolderCallback
    {
        void SurfaceCreated(ISurfaceHolder holder);
        void SurfaceChanged(ISurfaceHolder holder, Format format, int width, int height);
        void SurfaceDestroyed(ISurfaceHolder holder);
    }

    public class SurfaceView : View, ISurfaceHolder
    {
        readonly List<ISurfaceHolderCallback> _callbacks = new List<ISurfaceHolderCallback>();
        bool _created;

        public SurfaceView(Context context) : base(context) { }
        public SurfaceView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public ISurfaceHolder Holder { get { return this; } }

        public void AddCallback(ISurfaceHolderCallback callback) { _callbacks.Add(callback); }
        public void SetType(SurfaceType type) { }

        internal void Create()
        {
            if (_created)
                return;
            _created = true;
            foreach (var callback in _callbacks.ToList())
            {
                callback.SurfaceCreated(this);
                callback.SurfaceChanged(this, Format.Rgba8888, Width, Height);
            }
        }

        internal void Destroy()
        {
            if (!_created)
                return;
            _created = false;
            foreach (var callback in _callbacks.ToList())
                callback.SurfaceDestroyed(this);
        }
    }
}

namespace Android.Widget
{
    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p)
        {
            return p as LayoutParams ?? (p == null ? new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent) : new LayoutParams(p.Width, p.Height));
        }

        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
        }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        /// <summary>
        /// Ignored: gravity does not change where children are placed.
        /// </summary>
        public void SetGravity(GravityFlags gravity) { }
    }

    public class TextView : View
    {
        public TextView(Context context) : base(context) { }

        public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Text = DeviceHost.Text(attrs.GetAttributeValue("text")) ?? "";
            Hint = DeviceHost.Text(attrs.GetAttributeValue("hint"));
        }

        public TextView(Context context, IAttributeSet attrs, int defStyle) : this(context, attrs) { }
        public TextView(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public string Text { get; set; }
        public string Hint { get; set; }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { Text = ""; }
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class Button : TextView
    {
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }

        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var src = attrs.GetAttributeValue("src");
            if (src != null)
                ImageResource = DeviceHost.IdOf(src);
        }

        public int ImageResource { get; private set; }

        public void SetImageResource(int resId) { ImageResource = resId; }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public int Max { get; set; }
        public int Progress { get; set; }
    }

    public abstract class BaseAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
    }

    public class AdapterView : ViewGroup
    {
        public AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(int position) { Position = position; }

            public int Position { get; private set; }
        }
    }

    public class ListView : AdapterView
    {
        public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public BaseAdapter Adapter { get; set; }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        /// <summary>The rows as the adapter builds them.</summary>
        public List<View> Rows()
        {
            var rows = new List<View>();
            // Every row is built at once with a null convertView, so nothing is recycled;
            // Android's ListView builds only the rows on screen and passes back old rows to reuse.
            for (var i = 0; Adapter != null && i < Adapter.Count; i++)
            {
                var row = Adapter.GetView(i, null, this);
                if (row != null)
                    row.Parent = this;
                rows.Add(row);
            }
            return rows;
        }

        public bool PerformItemClick(int position)
        {
            if (ItemClick == null || Adapter == null || position < 0 || position >= Adapter.Count)
                return false;
            ItemClick(this, new ItemClickEventArgs(position));
            return true;
        }
    }

    public class TabWidget : LinearLayout
    {
        public TabWidget(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    /// <summary>Tabs whose content is an activity started in the hosting TabActivity.</summary>
    public class TabHost : FrameLayout
    {
        readonly List<TabSpec> _tabs = new List<TabSpec>();
        int _current = -1;

        public TabHost(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public TabWidget TabWidget { get { return FindViewById<TabWidget>(Android.Resource.Id.Tabs); } }
        public int TabCount { get { return _tabs.Count; } }

        public TabSpec NewTabSpec(string tag) { return new TabSpec(tag); }

        public void AddTab(TabSpec spec)
        {
            var index = _tabs.Count;
            spec.Indicator.Click += (s, e) => CurrentTab = index;
            TabWidget.AddView(spec.Indicator);
            _tabs.Add(spec);
            if (_current == -1)
                CurrentTab = 0;
        }

        public void ClearAllTabs()
        {
            TabWidget.RemoveAllViews();
            FindViewById<FrameLayout>(Android.Resource.Id.TabContent).RemoveAllViews();
            _tabs.Clear();
            _current = -1;
        }

        public int CurrentTab
        {
            get { return _current; }
            set
            {
                if (value == _current || value < 0 || value >= _tabs.Count)
                    return;
                _current = value;
                var window = ((ActivityGroup)Context).LocalActivityManager.StartActivity(_tabs[value].Tag, _tabs[value].Content);
                var content = FindViewById<FrameLayout>(Android.Resource.Id.TabContent);
                content.RemoveAllViews();
                content.AddView(window.DecorView);
                window.DecorView.LayoutPass();
            }
        }

        public class TabSpec : Java.Lang.Object
        {
            internal TabSpec(string tag) { Tag = tag; }

            public string Tag { get; private set; }
            internal View Indicator { get; private set; }
            internal Intent Content { get; private set; }

            public TabSpec SetIndicator(View view) { Indicator = view; return this; }
            public TabSpec SetContent(Intent intent) { Content = intent; return this; }
        }
    }
}

namespace Android.Webkit
{
    public class WebSettings : Java.Lang.Object
    {
        public bool BuiltInZoomControls { get; set; }
        public bool LoadWithOverviewMode { get; set; }
        public bool UseWideViewPort { get; set; }
        public bool JavaScriptEnabled { get; set; }
        public bool SaveFormData { get; set; }
        public bool SavePassword { get; set; }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) { return false; }
        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon) { }
        public virtual void OnPageFinished(WebView view, string url) { }
    }

    /// <summary>No renderer: loading records the URL and tells the client the page started and finished.</summary>
    public class WebView : View
    {
        WebViewClient _client = new WebViewClient();

        public WebView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Settings = new WebSettings();
        }

        public WebSettings Settings { get; private set; }
        public string Url { get; private set; }

        public void SetWebViewClient(WebViewClient client) { _client = client; }

        /// <summary>
        /// Nothing is fetched: OnPageStarted runs inside this call and OnPageFinished is posted to
        /// the UI thread, while Android loads the page and calls both later.
        /// </summary>
        public void LoadUrl(string url)
        {
            Url = url;
            _client.OnPageStarted(this, url, null);
            DeviceHost.Post(() => _client.OnPageFinished(this, url));
        }
    }
}
