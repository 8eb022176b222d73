// Stand-in for Android.Graphics.Bitmap and BitmapFactory: a decoded image holds the bytes it was decoded from.
namespace Android.Graphics
{
    public partial class Bitmap : Java.Lang.Object
    {
        public Bitmap(byte[] data)
        {
            Data = data;
        }

        public byte[] Data { get; }
    }

    public static partial class BitmapFactory
    {
        public static Bitmap DecodeStream(System.IO.Stream stream)
        {
            var buffer = new System.IO.MemoryStream();
            stream.CopyTo(buffer);
            return new Bitmap(buffer.ToArray());
        }
    }
}
