/*
 * Builds a PdfSharp font from a System.Drawing font, reusing its name, point size and style flags,
 * always with Unicode encoding.
 */
using System;
using System.Drawing.Drawing2D;
using PdfSharp.Drawing;
using PdfSharp.Pdf;


namespace GallaTor.Extensions
{
	static class XFontExtensions
	{
		public static XFont ToXFont(this System.Drawing.Font ft)
		{
			ArgumentNullException.ThrowIfNull(ft);
			// The style is cast by numeric value, so each GDI+ style flag maps to the PdfSharp
			// flag with the same bits.
			return new XFont(ft.Name, ft.SizeInPoints, (XFontStyleEx)ft.Style, new XPdfFontOptions(PdfFontEncoding.Unicode));
		}
	}
}
