// Stand-in of the Android API: the camera (Android.Hardware.Camera). There is no sensor: the device
// shell hands frames to the registered preview callback (DeviceHost.SendFrame). Not the real
// platform: see README.
using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.Views;

namespace Android.Hardware
{
    /// <summary>
    /// Imitates the Android camera without a sensor: the open camera is held in Opened, and frames
    /// arrive only through SendFrame, which passes them to the preview callback while previewing.
    /// </summary>
    public class Camera : Java.Lang.Object
    {
        /// <summary>The camera that is open, if any: the shell reads its state and feeds it frames.</summary>
        public static Camera Opened { get; private set; }

        /// <summary>The flash modes the device takes; SetParameters refuses any other, as a phone does.</summary>
        public static readonly List<string> FlashModes = new List<string> { Parameters.FlashModeOff, Parameters.FlashModeTorch };

        Parameters _parameters = new Parameters();
        IPreviewCallback _callback;

        Camera() { }

        public bool Previewing { get; private set; }
        public string FlashMode { get { return _parameters.FlashMode; } }
        public Size PreviewSize { get { return _parameters.PreviewSize; } }

        public static Camera Open()
        {
            if (Opened != null)
                throw new Java.Lang.RuntimeException("Fail to connect to camera service");
            return Opened = new Camera();
        }

        public Parameters GetParameters() { return _parameters.Copy(); }
        public void SetParameters(Parameters parameters)
        {
            Check();
            if (!FlashModes.Contains(parameters.FlashMode))
                throw new Java.Lang.RuntimeException("setParameters failed");
            _parameters = parameters.Copy();
        }
        public void SetPreviewDisplay(ISurfaceHolder holder) { Check(); }
        public void SetPreviewCallback(IPreviewCallback callback) { Check(); _callback = callback; }
        public void StartPreview() { Check(); Previewing = true; }
        public void StopPreview() { Check(); Previewing = false; }

        public void AutoFocus(IAutoFocusCallback callback)
        {
            Check();
            // AutoFocus always reports success in this stub, unlike Android, where the callback
            // gets whether focusing worked.
            DeviceHost.Post(() => callback.OnAutoFocus(true, this));
        }

        public void Release()
        {
            Previewing = false;
            _callback = null;
            if (Opened == this)
                Opened = null;
        }

        /// <summary>Hands one NV21 frame of the preview size to the preview callback (on the UI thread).</summary>
        public bool SendFrame(byte[] frame)
        {
            if (!Previewing || _callback == null)
                return false;
            _callback.OnPreviewFrame(frame, this);
            return true;
        }

        void Check()
        {
            if (Opened != this)
                throw new Java.Lang.RuntimeException("Camera is being used after Camera.release() was called");
        }

        public class Size : Java.Lang.Object
        {
            public Size(int width, int height) { Width = width; Height = height; }
            public int Width { get; private set; }
            public int Height { get; private set; }
        }

        public class Parameters : Java.Lang.Object
        {
            public const string FlashModeOff = "off";
            public const string FlashModeTorch = "torch";

            /// <summary>
            /// These preview sizes and focus modes are fixed lists here, whereas Android reports
            /// what the device's camera supports.
            /// </summary>
            public IList<Size> SupportedPreviewSizes { get { return new List<Size> { new Size(640, 480), new Size(320, 240) }; } }
            public IList<string> SupportedFocusModes { get { return new List<string> { "auto", "fixed" }; } }
            public string FocusMode { get; set; }
            public string FlashMode { get; set; } = FlashModeOff;
            public Size PreviewSize { get; private set; }

            public void SetPreviewSize(int width, int height) { PreviewSize = new Size(width, height); }

            internal Parameters Copy() { return (Parameters)MemberwiseClone(); }
        }

        public interface IPreviewCallback
        {
            void OnPreviewFrame(byte[] data, Camera camera);
        }

        public interface IAutoFocusCallback
        {
            void OnAutoFocus(bool success, Camera camera);
        }
    }
}
