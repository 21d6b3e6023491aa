/*
 * Shows a camera preview in a child SurfaceView and decodes QR and Code 128 barcodes from the
 * preview frames. SetCamera supplies the camera and its supported sizes, and OnMeasure then picks
 * the preview size nearest the view. The surface callbacks attach the camera, set the preview size
 * and an autofocus timer, and start the preview; on destroy they stop the timer and release the
 * camera. Each frame goes to OnPreviewFrame, which applies the torch setting and passes any
 * decoded text to Activity.OnQrScan unless CheckTan is set.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using com.google.zxing;
using com.google.zxing.client.android;
using com.google.zxing.common;
using Android.Content;
using Android.Graphics;
using Android.Hardware;
using Android.Runtime;
using Android.Util;
using Android.Views;
using PrisaRel.Activities.CashCode;
using Camera = Android.Hardware.Camera;

namespace PrisaRel.Utils.CameraPreview
{
    sealed class CameraPreview : ViewGroup, ISurfaceHolderCallback, Camera.IPreviewCallback, Camera.IAutoFocusCallback
    {
        readonly SurfaceView _surfaceView;
        readonly ISurfaceHolder _holder;
        readonly MultiFormatReader _reader;
        Camera.Size _previewSize;
        IList<Camera.Size> _supportedPreviewSizes;
        Camera _camera;
        Camera.Parameters _cameraParameters;
        private Timer _timer;

        /// <summary>
        /// Set when a timer tick requests autofocus and cleared in OnAutoFocus, so later ticks skip
        /// while that request is pending.
        /// </summary>
        private bool _isFocusing;
        /// <summary>
        /// While true, OnPreviewFrame ignores every frame, torch changes included.
        /// </summary>
        public bool CheckTan;
        /// <summary>
        /// Read on every frame to set the torch. It is reset to false when the device rejects the
        /// flash mode.
        /// </summary>
        public bool CameraLightOn;
        /// <summary>
        /// Receives each decoded result through OnQrScan, so it has to be set before frames arrive.
        /// </summary>
        public CameraActivity Activity;

        public CameraPreview(Context context, IAttributeSet attrs) :
            base(context, attrs)
        {
            // One reader is built here and reused for every frame. The POSSIBLE_FORMATS hint
            // limits decoding to QR_CODE and CODE_128.
            _reader = new MultiFormatReader
            {
                Hints = new System.Collections.Hashtable
                {
                    {
                        DecodeHintType.POSSIBLE_FORMATS,
                        new System.Collections.ArrayList { BarcodeFormat.QR_CODE, BarcodeFormat.CODE_128 }
                    }
                }
            };

            _surfaceView = new SurfaceView(context);
            AddView(_surfaceView);
            _holder = _surfaceView.Holder;

            // Registering this object makes the holder call SurfaceCreated, SurfaceChanged and
            // SurfaceDestroyed below.
            _holder.AddCallback(this);

            _holder.SetType(SurfaceType.PushBuffers);
        }

        public void SetCamera(Camera camera)
        {
            _camera = camera;

            if (_camera == null)
                return;

            // These parameters are read once and kept. Focus mode, preview size and flash mode are
            // later changed on this same object and pushed back with SetParameters.
            _cameraParameters = _camera.GetParameters();

            _supportedPreviewSizes = _cameraParameters.SupportedPreviewSizes;
            // Asks for a new measure pass, so OnMeasure can choose a preview size now that the
            // supported sizes are known.
            RequestLayout();
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // get width and height
            var width = ResolveSize(SuggestedMinimumWidth, widthMeasureSpec);
            var height = ResolveSize(SuggestedMinimumHeight, heightMeasureSpec);

            SetMeasuredDimension(width, height);

            if (_supportedPreviewSizes != null)
            {
                _previewSize = GetOptimalPreviewSize(_supportedPreviewSizes, width, height);
            }
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            // The SurfaceView is placed again only when the bounds changed and the child exists.
            if (!(changed && ChildCount > 0))
                return;

            var child = GetChildAt(0);//SurfaceView

            var width = r - l;
            var height = b - t;

            var previewWidth = width;
            var previewHeight = height;
            if (_previewSize != null)
            {
                previewWidth = _previewSize.Width;
                previewHeight = _previewSize.Height;
            }

            // Compares the two aspect ratios by cross-multiplying. Example: a 1000x500 view and a
            // 640x480 preview give 480000 > 320000, so the view is wider. The child is then
            // 640*500/480 = 666 wide and is laid out at (167, 0, 833, 500).
            if (width * previewHeight > height * previewWidth)
            {
                var scaledChildWidth = previewWidth * height / previewHeight;
                child.Layout((width - scaledChildWidth) / 2, 0, (width + scaledChildWidth) / 2, height);
            }
            else
            {
                // Otherwise the preview fills the width, and its scaled height is centred
                // vertically.
                var scaledChildHeight = previewHeight * width / previewWidth;
                child.Layout(0, (height - scaledChildHeight) / 2, width, (height + scaledChildHeight) / 2);
            }
        }

        public void SurfaceCreated(ISurfaceHolder holder)
        {
            try
            {
                if (_camera != null)
                {
                    // The display is attached and this object is registered for frames. A failure
                    // goes to the catch below.
                    _camera.SetPreviewDisplay(holder);
                    _camera.SetPreviewCallback(this);
                }
            }
            catch
            {
                // A failure while attaching the display drops the camera here; the activity that
                // opened it still releases it when it pauses.
                _camera = null;
            }
        }

        public void SurfaceDestroyed(ISurfaceHolder holder)
        {
            // The autofocus timer ends with the surface; SurfaceChanged starts a new one.
            if (_timer != null)
            {
                _timer.Dispose();
                _timer = null;
            }

            // ShutdownCamera leaves _camera null, so a later SurfaceChanged returns at once until
            // SetCamera supplies a camera again.
            if (_camera != null)
                ShutdownCamera();
        }

        /// <summary>
        /// First looks for sizes whose width/height ratio is within 0.1 of w/h, keeping the one
        /// whose height is closest to h. Failing that, it ignores the ratio. Example: a 1080x1920
        /// view gives a target of 0.5625. Sizes 1920x1080 and 1280x720 (ratio 1.78) both miss, so
        /// the fallback picks 1920x1080, because 1080 is closer to 1920 than 720 is. On ties the
        /// first size wins.
        /// </summary>
        static Camera.Size GetOptimalPreviewSize(IList<Camera.Size> sizes, int w, int h)
        {
            const double aspectTolerance = 0.1;
            var targetRatio = (double)w / h;

            if (sizes == null)
                return null;

            Camera.Size optimalSize = null;
            var minDiff = double.MaxValue;

            var targetHeight = h;

            // Try to find an size match aspect ratio and size
            foreach (var size in sizes)
            {
                var ratio = (double)size.Width / size.Height;
                if (System.Math.Abs(ratio - targetRatio) > aspectTolerance)
                    continue;
                if (System.Math.Abs(size.Height - targetHeight) < minDiff)
                {
                    optimalSize = size;
                    minDiff = System.Math.Abs(size.Height - targetHeight);
                }
            }

            // Cannot find optimal size, try to ignore the ratio setting.
            if (optimalSize == null)
            {
                minDiff = double.MaxValue;
                foreach (var size in sizes)
                {
                    if (System.Math.Abs(size.Height - targetHeight) < minDiff)
                    {
                        optimalSize = size;
                        minDiff = System.Math.Abs(size.Height - targetHeight);
                    }
                }
            }
            return optimalSize;
        }

        public void SurfaceChanged(ISurfaceHolder holder, Format format, int w, int h)
        {
            // Without a camera (none set, or attaching the display failed) there is no preview.
            if (_camera == null)
                return;

            // Autofocus is started again every 2 seconds; _isFocusing stops a new request while
            // one is still running, and a timer of an earlier change is stopped first.
            if (_cameraParameters.SupportedFocusModes.Contains("auto") && PrisaRelApplication.DeviceHasAutoFocus)
            {
                _cameraParameters.FocusMode = "auto";
                if (_timer != null)
                    _timer.Dispose();
                // A System.Timers.Timer raises Elapsed on a thread-pool thread, not on the UI
                // thread.
                _timer = new Timer(2000);
                _timer.Elapsed += (s, args) =>
                {
                    if (!_isFocusing && _camera != null)
                    {
                        _isFocusing = true;
                        _camera.AutoFocus(this);
                    }
                };

                _timer.Start();
            }

            // Uses the size picked in OnMeasure from the sizes that SetCamera stored.
            _cameraParameters.SetPreviewSize(_previewSize.Width, _previewSize.Height);

            // Triggers OnLayout, which centres the SurfaceView for the chosen preview size.
            RequestLayout();

            _camera.SetParameters(_cameraParameters);
            _camera.StartPreview();
            // An immediate focus request, so focusing starts without waiting for the first
            // 2-second tick. It does not set _isFocusing.
            _camera.AutoFocus(this);
        }

        public void OnPreviewFrame(byte[] bytes, Camera camera)
        {
            if (CheckTan)
            {
                return;
            }

            try
            {
                // The torch setting is applied on every frame so that a change to CameraLightOn
                // takes effect at once. A flash mode the device rejects turns the torch off, and
                // the frame is still decoded.
                try
                {
                    _cameraParameters.FlashMode = (CameraLightOn ? Camera.Parameters.FlashModeTorch : Camera.Parameters.FlashModeOff);
                    _camera.SetParameters(_cameraParameters);
                }
                catch (Java.Lang.RuntimeException)
                {
                    CameraLightOn = false;
                }

                // The (sbyte[])(object) cast reinterprets the byte array without copying, which
                // the CLR allows. The source reads the luminance of the full preview, width by
                // height.
                var source = new YUVLuminanceSource((sbyte[])(object)bytes, _previewSize.Width, _previewSize.Height, 0, 0, _previewSize.Width, _previewSize.Height);

                var bitmap = new BinaryBitmap(new HybridBinarizer(source));

                // When a frame holds no barcode the ZXing decoder throws. The empty catch below
                // absorbs that, so most frames end there.
                var result = _reader.decodeWithState(bitmap);

                if (string.IsNullOrEmpty(result.Text))
                    return;
                    
                // Each later frame with a readable code reports it again, until CheckTan is set.
                Activity.OnQrScan(result);
                
            }
            catch
            {
            }
        }

        void ShutdownCamera()
        {
            if (_camera == null)
                return;

            // The callback is cleared before stopping and releasing, so no frame is delivered to a
            // released camera.
            _camera.SetPreviewCallback(null);
            _camera.StopPreview();
            _camera.Release();
            _camera = null;
        }


        public void OnAutoFocus(bool success, Camera camera)
        {
            // Cleared on success or failure, so the next timer tick can request focus again.
            _isFocusing = false;
        }
    }
}
