/*
 * A TextView that always reports itself as focused and ignores loss of view or window focus, so
 * TextView behaviour that depends on focus stays active even when something else takes focus.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Widget;

namespace PrisaRel.Utils.CustomComponents.ActionBar
{
        public class ScrollingTextView : TextView
        {
            public ScrollingTextView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public ScrollingTextView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
            {
            }

            public ScrollingTextView(Context context, IAttributeSet attrs) : base(context, attrs)
            {
            }

            public ScrollingTextView(Context context) : base(context)
            {
            }

            /// <summary>
            /// Always true, whatever the real focus state is.
            /// </summary>
            public override bool IsFocused
            {
                get
                {
                    return true;
                }
            }

            /// <summary>
            /// Only focus gains reach the base class; a loss is dropped, so the base view never
            /// handles becoming unfocused.
            /// </summary>
            protected override void OnFocusChanged(bool gainFocus, Android.Views.FocusSearchDirection direction, Rect previouslyFocusedRect)
            {
                if (gainFocus)
                {
                    base.OnFocusChanged(true, direction, previouslyFocusedRect);
                }
            }

            /// <summary>
            /// Window focus works the same way: losing it is never forwarded.
            /// </summary>
            public override void OnWindowFocusChanged(bool hasWindowFocus)
            {
                if (hasWindowFocus)
                {
                    base.OnWindowFocusChanged(true);
                }
            }
        }
}
