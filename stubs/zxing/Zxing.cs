// Stand-in of com.google.zxing, the old C# port of ZXing that PrisaRel was written for (no
// registry serves it): only the members the app calls, each handing the work on to ZXing.Net.
using System.Collections;
using System.Linq;

namespace com.google.zxing
{
    public enum DecodeHintType { POSSIBLE_FORMATS }

    public enum BarcodeFormat { QR_CODE, CODE_128 }

    public abstract class LuminanceSource
    {
        internal abstract ZXing.LuminanceSource Source { get; }
    }

    public abstract class Binarizer
    {
        internal abstract ZXing.Binarizer Inner { get; }
    }

    public sealed class BinaryBitmap
    {
        internal readonly ZXing.BinaryBitmap Bitmap;

        public BinaryBitmap(Binarizer binarizer) { Bitmap = new ZXing.BinaryBitmap(binarizer.Inner); }
    }

    public sealed class Result
    {
        internal Result(string text) { Text = text; }

        public string Text { get; private set; }
    }

    public sealed class MultiFormatReader
    {
        readonly ZXing.MultiFormatReader _reader = new ZXing.MultiFormatReader();

        /// <summary>DecodeHintType.POSSIBLE_FORMATS with a list of BarcodeFormat is the hint taken.</summary>
        public Hashtable Hints { get; set; }

        /// <summary>The decoded result, or null when the image holds no code of the wanted formats.</summary>
        public Result decodeWithState(BinaryBitmap image)
        {
            var hints = new System.Collections.Generic.Dictionary<ZXing.DecodeHintType, object>();
            if (Hints != null && Hints[DecodeHintType.POSSIBLE_FORMATS] is IEnumerable formats)
                hints[ZXing.DecodeHintType.POSSIBLE_FORMATS] = formats.Cast<BarcodeFormat>()
                    .Select(f => f == BarcodeFormat.QR_CODE ? ZXing.BarcodeFormat.QR_CODE : ZXing.BarcodeFormat.CODE_128).ToList();
            _reader.Hints = hints;
            var result = _reader.decodeWithState(image.Bitmap);
            return result == null ? null : new Result(result.Text);
        }
    }
}

namespace com.google.zxing.common
{
    public sealed class HybridBinarizer : Binarizer
    {
        readonly ZXing.Common.HybridBinarizer _binarizer;

        public HybridBinarizer(LuminanceSource source) { _binarizer = new ZXing.Common.HybridBinarizer(source.Source); }

        internal override ZXing.Binarizer Inner { get { return _binarizer; } }
    }
}

namespace com.google.zxing.client.android
{
    /// <summary>The luminance (Y) plane of a YUV camera frame, such as NV21.</summary>
    public sealed class YUVLuminanceSource : LuminanceSource
    {
        readonly ZXing.PlanarYUVLuminanceSource _source;

        public YUVLuminanceSource(sbyte[] yuvData, int dataWidth, int dataHeight, int left, int top, int width, int height)
        {
            _source = new ZXing.PlanarYUVLuminanceSource((byte[])(object)yuvData, dataWidth, dataHeight, left, top, width, height, false);
        }

        internal override ZXing.LuminanceSource Source { get { return _source; } }
    }
}
