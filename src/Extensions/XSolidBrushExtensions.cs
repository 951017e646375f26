/*
 * Converts a GDI+ brush to a PDFsharp solid brush of the same colour; only SolidBrush instances
 * are accepted, and any other brush type throws NotSupportedException naming that type.
 */
using System;
using System.Drawing;
using PdfSharp.Drawing;

namespace GallaTor.Extensions
{
    internal static class XSolidBrushExtensions
    {
        public static XSolidBrush ToXSolidBrush(this System.Drawing.Brush br)
        {
            ArgumentNullException.ThrowIfNull(br);

            if (br is System.Drawing.SolidBrush solidBrush)
            {
                return new XSolidBrush(solidBrush.Color.ToXColor());
            }
            else
            {
                throw new NotSupportedException(CB_Extensions.XSolidBrushExtensions_ToXBrush_NotSupportedException.ToFormatInvariant(br.GetType().Name));
            }

        }
    }
}
