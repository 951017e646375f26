/*
 * Copies the horizontal and vertical text alignment from a GDI+ StringFormat to a new
 * XStringFormat; the casts go by numeric value, so they rely on both enum families keeping the
 * same member order.
 */
using System;
using PdfSharp.Drawing;

namespace GallaTor.Extensions
{
    internal static class XStringFormatExtensions
    {
        public static XStringFormat ToXStringFormat(this System.Drawing.StringFormat strFormat)
        {
            ArgumentNullException.ThrowIfNull(strFormat);

            XStringFormat objRetour = new()
            {
                Alignment = (PdfSharp.Drawing.XStringAlignment)strFormat.Alignment,
                LineAlignment = (PdfSharp.Drawing.XLineAlignment)strFormat.LineAlignment
            };

            return objRetour;
        }
    }
}
