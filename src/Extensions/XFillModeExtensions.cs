/*
 * Casts a GDI+ fill mode to the PdfSharp fill mode by its numeric enum value.
 */
using System.Drawing.Drawing2D;
using PdfSharp.Drawing;

namespace GallaTor.Extensions
{
	static class XFillModeExtensions
	{
		public static XFillMode ToXFillMode(this FillMode value)
		{
			return (XFillMode)value;
		}
	}
}
