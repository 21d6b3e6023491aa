/*
 * A Dialog with its own layout that shows a progress bar, a percentage, a progress/max count, a
 * message and an optional button. Every constructor calls Init, which sets the layout and looks up
 * the views. The Max and Progress setters store their value and refresh the bar and both texts
 * through SetProgress, so they need Init to have run first.
 */
using System;

using Android.App;
using Android.Content;
using Android.Widget;
using Android.Views;

namespace PrisaRel.Utils.CustomComponents
{
    class ProgressDialog : Dialog
    {
        private ProgressBar _progressBar;
        private TextView _text1, _text2, _message;
        private Button _button;
        private int _max, _progress;

        public int Max
        {
            get { return _max; }
            set
            {
                _max = value;
                // Max goes to the bar before the refresh, so the bar scales the progress against
                // the new maximum.
                _progressBar.Max = _max;
                SetProgress();
            }
        }

        public int Progress
        {
            get { return _progress; }
            set
            {
                _progress = value;
                SetProgress();
            }
        }

        protected ProgressDialog(Context context, bool cancelable, EventHandler cancelHandler)
            : base(context, cancelable, cancelHandler)
        {
            Init();
        }

        protected ProgressDialog(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
            Init();
        }

        public ProgressDialog(Context context)
            : base(context)
        {
            Init();
        }

        protected ProgressDialog(Context context, bool cancelable, IDialogInterfaceOnCancelListener cancelListener)
            : base(context, cancelable, cancelListener)
        {
            Init();
        }

        public ProgressDialog(Context context, int theme)
            : base(context, theme)
        {
            Init();
        }

        private void Init()
        {
            SetContentView(Resource.Layout.ProgressDialog);
            
            _progressBar = FindViewById<ProgressBar>(Resource.Id.progressbar);
            _text1 = FindViewById<TextView>(Resource.Id.text1);
            _text2 = FindViewById<TextView>(Resource.Id.text2);
            _message = FindViewById<TextView>(Resource.Id.message);
            _button = FindViewById<Button>(Resource.Id.button);

            SetProgress();
        }

        public void SetMessage(string text)
        {
            _message.Text = text;
        }

        /// <summary>
        /// Handlers are added, not replaced: calling this twice leaves both handlers attached to
        /// the one button. Setting Visible here shows the button.
        /// </summary>
        public void SetButton(string text, EventHandler action)
        {
            _button.Text = text;
            _button.Click += action;
            _button.Visibility = ViewStates.Visible;
        }

        public Button GetButton()
        {
            return _button;
        }

        private void SetProgress()
        {
            _progressBar.Progress = _progress;

            _text1.Text = GetProgressPercent() + "%";
            // For example, a progress of 3 with a max of 10 shows "3/10".
            _text2.Text = _progress + "/" + _max;
        }

        private int GetProgressPercent()
        {
            // A max of 0 gives 0% instead of dividing by zero.
            if (_max == 0 || _progress == 0)
            {
                return 0;
            }

            // Integer division rounds down: a progress of 1 with a max of 3 gives 33. Above
            // 21474836 the product _progress * 100 exceeds int range.
            return _progress * 100 / _max;
        }
    }
}
