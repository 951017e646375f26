/*
 * Converts GDI+ rectangles into PDFsharp rectangles whose location and size are both scaled from
 * pixels to points at the given dpi.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using PdfSharp.Drawing;

namespace GallaTor.Extensions
{
    internal static class XRectExtensions
    {
        /// <summary>
        /// Location and size are converted separately through the point and size overloads, and
        /// each part is rounded to whole points. For example, Rectangle(10, 10, 10, 10) at 96 dpi
        /// gives 7.5 for each part, rounded to 8, which yields an XRect of 8, 8, 8, 8.
        /// </summary>
        public static XRect ToXRect(this Rectangle value, float dpiResolution)
        {
            XRect objRetour = new()
            {
                Location = value.Location.ToXPoint(dpiResolution),
                Size = value.Size.ToXSize(dpiResolution)
            };
            return objRetour;
        }

        /// <summary>
        /// Uses the implicit Point and Size widenings, with no dpi scaling applied.
        /// </summary>
        public static RectangleF ToRectangleF(this Rectangle value)
        {
            return new RectangleF(value.Location, value.Size);
        }

        public static XRect[] ToXRectArray(this Rectangle[] value, float dpiResolution)
        {
            ArgumentNullException.ThrowIfNull(value);

            List<XRect> objRetour = [];
            for (int i = 0; i < value.Length; i++)
                objRetour.Add(ToXRect(value[i], dpiResolution));
            return objRetour.ToArray();
        }

        /// <summary>
        /// Float rectangles keep their fractional point values.
        /// </summary>
        public static XRect ToXRect(this RectangleF value, float dpiResolution)
        {
            XRect objRetour = new()
            {
                Location = value.Location.ToXPoint(dpiResolution),
                Size = value.Size.ToXSize(dpiResolution)
            };
            return objRetour;
        }

        public static XRect[] ToXRectArray(this RectangleF[] value, float dpiResolution)
        {
            ArgumentNullException.ThrowIfNull(value);

            List<XRect> objRetour = [];
            for (int i = 0; i < value.Length; i++)
                objRetour.Add(ToXRect(value[i], dpiResolution));
            return objRetour.ToArray();
        }
    }
}
