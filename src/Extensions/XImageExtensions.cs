/*
 * Turns a GDI+ image into a PDFsharp image through an intermediate stream; when no stream can be
 * produced, the result is null rather than an exception.
 */
using System;
using System.Drawing;
using PdfSharp.Drawing;

namespace GallaTor.Extensions
{
    internal static class XImageExtensions
    {
        public static XImage? ToXImage(this System.Drawing.Image img)
        {
            ArgumentNullException.ThrowIfNull(img);

            System.IO.Stream? pictStream = img.ToStream();
            return pictStream is not null ? XImage.FromStream(pictStream) : null;
        }
    }
}
