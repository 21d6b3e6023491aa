/*
 * Static helpers that convert between pixels and density-independent pixels using the display's
 * DensityDpi, with 160 dpi as the baseline where 1 dp equals 1 px. The Activity-based variants
 * read metrics from the default display, and the Context-based variants read the resources'
 * DisplayMetrics. Every conversion truncates its result to int.
 */
using Android.App;
using Android.Content;
using Android.Util;
using Android.Views;
using View = Android.Views.View;

namespace PrisaRel.Utils.Units
{
    static class Units
    {
        public static int GetScreenWidth(Activity context)
        {
            Display display = context.WindowManager.DefaultDisplay;

            return display.Width;
        }

        public static int GetScreenHeight(Activity context)
        {
            Display display = context.WindowManager.DefaultDisplay;

            return display.Height;
        }

        public static int GetDpi(Activity context)
        {
            Display display = context.WindowManager.DefaultDisplay;
            var displayMetrics = new DisplayMetrics();
            display.GetMetrics(displayMetrics);

            return (int)displayMetrics.DensityDpi;
        }

        public static int GetMeasuredHeightDp(Activity context, View view)
        {
            Display display = context.WindowManager.DefaultDisplay;
            var displayMetrics = new DisplayMetrics();
            display.GetMetrics(displayMetrics);
            var mDpi = displayMetrics.DensityDpi;

            // Measure(0, 0) passes UNSPECIFIED for both dimensions, so the view reports its
            // natural height with no parent constraint.
            view.Measure(0, 0);
            var height = view.MeasuredHeight;

            // Multiplying before dividing keeps integer precision. For example, a view 96 px tall
            // at 240 dpi gives 96*160/240 = 64 dp.
            return height * 160 / (int)mDpi;
        }

        public static int ConvertToDp(Activity context, int px)
        {
            Display display = context.WindowManager.DefaultDisplay;
            var displayMetrics = new DisplayMetrics();
            display.GetMetrics(displayMetrics);
            var mDpi = displayMetrics.DensityDpi;

            return px * 160 / (int)mDpi;
        }

        public static int ConvertToPx(Activity context, int dp)
        {
            Display display = context.WindowManager.DefaultDisplay;
            var displayMetrics = new DisplayMetrics();
            display.GetMetrics(displayMetrics);
            var mDpi = displayMetrics.DensityDpi;

            // For example, 10 dp at 480 dpi gives 10*480/160 = 30 px.
            return dp * (int)mDpi / 160;
        }

        public static int ConvertDpToPixel(float dp, Context context)
        {
            var resources = context.Resources;
            var metrics = resources.DisplayMetrics;

            // Float dp times integer dpi, then truncated: 1.5 dp at 320 dpi gives 1.5*320/160 = 3
            // px.
            return (int)(dp * (int)metrics.DensityDpi / 160);
        }

        public static int ConvertPixelsToDp(float px, Context context)
        {
            var resources = context.Resources;
            var metrics = resources.DisplayMetrics;

            // For example, 45 px at 240 dpi gives 45*160/240 = 30 dp, with any fraction dropped.
            return (int)(px * 160 / (int)metrics.DensityDpi);
        }
    }
}
