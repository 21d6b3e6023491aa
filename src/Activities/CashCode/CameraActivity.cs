using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using PrisaRel.Utils.CameraPreview;
using PrisaRel.Utils.CustomComponents.ActionBar;
using Camera = Android.Hardware.Camera;

namespace PrisaRel.Activities.CashCode
{
    /// <summary>
    /// Scans codes with the camera: the CameraPreview decodes the frames and reports each code
    /// here; the torch can be switched where the device has a flash.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class CameraActivity : Activity
    {
        private CameraPreview _preview;
        private ActionBar _actionBar;
        private Camera _camera;

        protected override void OnCreate(Bundle bundle)
        {
            RequestWindowFeature(WindowFeatures.NoTitle);

            base.OnCreate(bundle);

            SetContentView(Resource.Layout.ActivityCamera);

            _preview = FindViewById<CameraPreview>(Resource.Id.preview);
            _preview.Activity = this;

            _actionBar = FindViewById<ActionBar>(Resource.Id.actionbar);
            _actionBar.SetTitle(Resource.String.Code_scannen);
            _actionBar.ClearHomeAction();
            SetLightAction();

            FindViewById<Button>(Resource.Id.button).Click += (s, args) => Finish();
        }

        protected override void OnResume()
        {
            base.OnResume();

            _camera = Camera.Open();
            _preview.SetCamera(_camera);
        }

        protected override void OnPause()
        {
            base.OnPause();

            if (_camera == null)
                return;

            _preview.SetCamera(null);
            _camera.SetPreviewCallback(null);
            _camera.StopPreview();
            _camera.Release();
            _camera = null;
        }

        /// <summary>
        /// The light action shows the torch's next state and switches it.
        /// </summary>
        private void SetLightAction()
        {
            _actionBar.RemoveAllActions();
            if (!PrisaRelApplication.DeviceHasFlashlight)
                return;

            _actionBar.AddAction(new ActionBarAction(this, _preview.CameraLightOn ? Resource.Drawable.actionbar_light_off : Resource.Drawable.actionbar_light_on, () =>
            {
                _preview.CameraLightOn = !_preview.CameraLightOn;
                SetLightAction();
            }));
        }

        /// <summary>
        /// Called by the preview for each decoded code. Scanning holds while the message shows and
        /// goes on after its button.
        /// </summary>
        public void OnQrScan(com.google.zxing.Result result)
        {
            _preview.CheckTan = true;

            var message = CashCodeActivity.Capture(this, result.Text, () => PrisaRelApplication.BeepAndVibrate(this));
            CashCodeActivity.ShowMessage(this, message, () => _preview.CheckTan = false);
        }
    }
}
