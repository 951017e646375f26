/*
 * Builds a PDFsharp pen that mirrors a GDI+ pen: colour, dash style, dash offset and pattern, cap,
 * join, miter limit and width are copied one after another onto a new XPen.
 */
using System;
using System.Drawing.Drawing2D;
using PdfSharp.Drawing;

namespace GallaTor.Extensions
{
    internal static class XPenExtensions
    {
        public static XPen ToXPen(this System.Drawing.Pen p)
        {
            ArgumentNullException.ThrowIfNull(p);

            XPen objRetour = new(p.Color.ToXColor());

            // Dash styles are matched one by one, and a value with no branch keeps whatever dash
            // style the new XPen starts with.
            if (p.DashStyle == System.Drawing.Drawing2D.DashStyle.Solid)
            {
                objRetour.DashStyle = PdfSharp.Drawing.XDashStyle.Solid;
            }
            else if (p.DashStyle == System.Drawing.Drawing2D.DashStyle.Dash)
            {
                objRetour.DashStyle = PdfSharp.Drawing.XDashStyle.Dash;
            }
            else if (p.DashStyle == System.Drawing.Drawing2D.DashStyle.DashDot)
            {
                objRetour.DashStyle = PdfSharp.Drawing.XDashStyle.DashDot;
            }
            else if (p.DashStyle == System.Drawing.Drawing2D.DashStyle.DashDotDot)
            {
                objRetour.DashStyle = PdfSharp.Drawing.XDashStyle.DashDotDot;
            }
            else if (p.DashStyle == System.Drawing.Drawing2D.DashStyle.Dot)
            {
                objRetour.DashStyle = PdfSharp.Drawing.XDashStyle.Dot;
            }
            else if (p.DashStyle == System.Drawing.Drawing2D.DashStyle.Custom)
            {
                objRetour.DashStyle = PdfSharp.Drawing.XDashStyle.Custom;
            }

            objRetour.DashOffset = p.DashOffset;

            // Any exception while reading the GDI+ dash pattern or converting it to doubles leaves
            // the PDF pen with an empty pattern instead of failing the whole conversion.
            try
            {
                objRetour.DashPattern = p.DashPattern.ToDouble();
            }
            catch
            {
                objRetour.DashPattern = System.Array.Empty<double>();
            }

            // The PDF line cap is taken from the pen's DashCap; Triangle has no PDF equivalent and
            // is mapped to Square.
            if (p.DashCap == System.Drawing.Drawing2D.DashCap.Flat)
            {
                objRetour.LineCap = PdfSharp.Drawing.XLineCap.Flat;
            }
            else if (p.DashCap == System.Drawing.Drawing2D.DashCap.Round)
            {
                objRetour.LineCap = PdfSharp.Drawing.XLineCap.Round;
            }
            else if (p.DashCap == System.Drawing.Drawing2D.DashCap.Triangle)
            {
                objRetour.LineCap = PdfSharp.Drawing.XLineCap.Square;
            }

            if (p.LineJoin == System.Drawing.Drawing2D.LineJoin.Bevel)
            {
                objRetour.LineJoin = PdfSharp.Drawing.XLineJoin.Bevel;
            }
            else if ((p.LineJoin == System.Drawing.Drawing2D.LineJoin.Miter) | (p.LineJoin == System.Drawing.Drawing2D.LineJoin.MiterClipped))
            {
                objRetour.LineJoin = PdfSharp.Drawing.XLineJoin.Miter;
            }
            else if (p.LineJoin == System.Drawing.Drawing2D.LineJoin.Round)
            {
                objRetour.LineJoin = PdfSharp.Drawing.XLineJoin.Round;
            }

            objRetour.MiterLimit = p.MiterLimit;

            // Width is copied in the pen's own units with no dpi conversion, unlike the
            // coordinates that the other extensions scale.
            objRetour.Width = p.Width;


            return objRetour;
        }
    }
}
