using System.Drawing;
using System.Drawing.Imaging;

namespace GallaTor.Extensions
{
    internal static class ImageExtensions
    {
        /// <summary>
        /// Returns the image encoded as PNG in a new stream positioned at its start.
        /// </summary>
        public static Stream ToStream(this Image img)
        {
            ArgumentNullException.ThrowIfNull(img);

            var stream = new MemoryStream();
            img.Save(stream, ImageFormat.Png);
            stream.Position = 0;
            return stream;
        }
    }
}
