/*
 * Converts a System.Drawing color to a PdfSharp XColor, keeping its alpha, red, green and blue
 * channels unchanged.
 */
using System.Drawing;
using System.Drawing.Printing;
using PdfSharp.Drawing;

namespace GallaTor.Extensions
{
	static class XColorExtensions
	{
		public static XColor ToXColor(this Color col)
		{
			return XColor.FromArgb(col.A, col.R, col.G, col.B);
		}
	}
}
