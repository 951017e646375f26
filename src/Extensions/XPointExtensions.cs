/*
 * Converts GDI+ pixel points into PDFsharp points measured in typographic points, scaling each
 * coordinate by 72 over the given dpi through Graphisme.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using PdfSharp.Drawing;

namespace GallaTor.Extensions
{
    internal static class XPointExtensions
    {
        /// <summary>
        /// The integer overload rounds to a whole point before building the XPoint: at 96 dpi, 10
        /// px gives 7.5, and Convert.ToInt32 rounds half to even, giving 8.
        /// </summary>
        public static XPoint ToXPoint(this Point value, float dpiResolution)
        {
            Point pt = GallaTor.Common.Graphisme.ConvertPixelToPoints(value, dpiResolution);
            return new XPoint(pt.X, pt.Y);
        }

        /// <summary>
        /// Plain widening to floats, with no dpi scaling.
        /// </summary>
        public static PointF ToPointF(this Point value)
        {
            return new PointF(value.X, value.Y);
        }

        public static XPoint ToXPoint(this PointF value, float dpiResolution)
        {
            PointF pt = GallaTor.Common.Graphisme.ConvertPixelToPoints(value, dpiResolution);
            return new XPoint(pt.X, pt.Y);
        }

        /// <summary>
        /// Each element is converted by value into a new list, so the caller's array is left
        /// unchanged.
        /// </summary>
        public static XPoint[] ToXPointArray(this Point[] value, float dpiResolution)
        {
            ArgumentNullException.ThrowIfNull(value);

            List<XPoint> objRetour = [];
            for (int i = 0; i < value.Length; i++)
                objRetour.Add(ToXPoint(value[i], dpiResolution));
            return objRetour.ToArray();
        }

        public static XPoint[] ToXPointArray(this PointF[] value, float dpiResolution)
        {
            ArgumentNullException.ThrowIfNull(value);

            List<XPoint> objRetour = [];
            for (int i = 0; i < value.Length; i++)
                objRetour.Add(ToXPoint(value[i], dpiResolution));
            return objRetour.ToArray();
        }
    }
}
