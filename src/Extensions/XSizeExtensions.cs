/*
 * Moves sizes between GDI+ and PDFsharp: pixel sizes become point sizes at a given dpi, while
 * XSize goes back to SizeF with no scaling, narrowing each dimension to single precision.
 */
using System;
using System.Drawing;
using PdfSharp.Drawing;
using static System.FormattableString;

namespace GallaTor.Extensions
{
    internal static class XSizeExtensions
    {
        public static SizeF ToSizeF(this XSize xs)
        {
            return new SizeF(xs.Width.ToSingle(), xs.Height.ToSingle());
        }

        /// <summary>
        /// Integer sizes are rounded to whole points, so 100 px at 96 dpi gives 75, while 10 px
        /// gives 7.5, rounded to 8.
        /// </summary>
        public static XSize ToXSize(this Size sz, float dpiResolution)
        {
            Size ptSize = GallaTor.Common.Graphisme.ConvertPixelToPoints(sz, dpiResolution);
            return new XSize(ptSize.Width, ptSize.Height);
        }

        public static XSize ToXSize(this SizeF sz, float dpiResolution)
        {
            SizeF ptSize = GallaTor.Common.Graphisme.ConvertPixelToPoints(sz, dpiResolution);
            return new XSize(ptSize.Width, ptSize.Height);
        }
    }
}
