/*
 * Maps a GDI+ drawing unit onto the matching PDFsharp unit so that measurements can move between
 * the two drawing models; only some units have a counterpart, and every other value, including an
 * out-of-range one, raises NotSupportedException.
 */
using System;
using System.Drawing;
using GraphicsUnit = System.Drawing.GraphicsUnit;
using PdfSharp.Drawing;

namespace GallaTor.Extensions
{
    internal static class XGraphicUnitExtensions
    {
        public static PdfSharp.Drawing.XGraphicsUnit ToXGraphicUnit(this System.Drawing.GraphicsUnit gdiUnit)
        {
            // Only Inch, Millimeter and Point return a unit. Display, Document, Pixel and World
            // throw with their name put into the shared resource message, and the default branch
            // does the same with ToString, so a numeric value outside the enum reports its number.
            switch (gdiUnit)
            {
                case System.Drawing.GraphicsUnit.Display:
                    throw new NotSupportedException(CB_Extensions.XGraphicUnitExtensions_ToXGraphicUnit_NotSupportedException.ToFormatInvariant(nameof(GraphicsUnit.Display)));

                case System.Drawing.GraphicsUnit.Document:
                    throw new NotSupportedException(CB_Extensions.XGraphicUnitExtensions_ToXGraphicUnit_NotSupportedException.ToFormatInvariant(nameof(GraphicsUnit.Document)));

                case System.Drawing.GraphicsUnit.Inch:
                    return XGraphicsUnit.Inch;

                case System.Drawing.GraphicsUnit.Millimeter:
                    return XGraphicsUnit.Millimeter;

                case System.Drawing.GraphicsUnit.Pixel:
                    throw new NotSupportedException(CB_Extensions.XGraphicUnitExtensions_ToXGraphicUnit_NotSupportedException.ToFormatInvariant(nameof(GraphicsUnit.Pixel)));

                case System.Drawing.GraphicsUnit.Point:
                    return XGraphicsUnit.Point;

                case System.Drawing.GraphicsUnit.World:
                    throw new NotSupportedException(CB_Extensions.XGraphicUnitExtensions_ToXGraphicUnit_NotSupportedException.ToFormatInvariant(nameof(GraphicsUnit.World)));

                default:
                    throw new NotSupportedException(CB_Extensions.XGraphicUnitExtensions_ToXGraphicUnit_NotSupportedException.ToFormatInvariant(gdiUnit.ToString()));
            }
        }

    }
}
