/*
 * Checks the pixel-to-point helpers of Graphisme and the Rectangle-to-XRect extension. Also checks
 * that GDI units and brushes with no PDFsharp equivalent are refused with their resource messages.
 */
using System.Drawing;
using GallaTor.Common;
using GallaTor.Extensions;

namespace GallaTor.Tests;

/// <summary>
/// Conversions de pixels en points et de GDI vers PDFsharp.
/// </summary>
public sealed class ConversionTests
{
    [Fact]
    public void ConvertPixelToPoints_EntiersArrondisAuPair()
    {
        // points = pixels / dpi x 72 : à 96 DPI, 10 px donnent 7,5 (8), 6 px 4,5 (4), 3 px 2,25 (2).
        Assert.Equal(new Point(8, 4), Graphisme.ConvertPixelToPoints(new Point(10, 6), 96));
        // The same rule applies to each field: 3 becomes 2.25 then 2, 10 becomes 7.5 then 8, 6
        // becomes 4.5 then 4.
        Assert.Equal(new Rectangle(2, 8, 4, 8), Graphisme.ConvertPixelToPoints(new Rectangle(3, 10, 6, 10), 96));
        // Float points keep their fractions and are not rounded.
        Assert.Equal(new PointF(7.5f, 2.25f), Graphisme.ConvertPixelToPoints(new PointF(10, 3), 96));
        // 150 px at 300 DPI gives 150 / 300 × 72 = 36 points.
        Assert.Equal(36, new Rectangle(0, 0, 150, 150).ToXRect(300).Width);
    }

    [Fact]
    public void ConvertPixelToPoints_TableauConvertiSurPlace()
    {
        var points = new[] { new PointF(96, 48) };

        // The array overload writes back into the given array and returns that same array: 96 px
        // at 96 DPI becomes 72, and 48 becomes 36.
        var resultat = Graphisme.ConvertPixelToPoints(points, 96);

        Assert.Same(points, resultat);
        Assert.Equal(new PointF(72, 36), points[0]);
    }

    [Fact]
    public void Conversions_NonPrisesEnCharge_RefuseesAvecLeurMessage()
    {
        var unite = Assert.Throws<NotSupportedException>(() => GraphicsUnit.Pixel.ToXGraphicUnit());
        var pinceau = Assert.Throws<NotSupportedException>(() => new TextureBrush(new Bitmap(2, 2)).ToXSolidBrush());

        Assert.Equal(CB_Extensions.XGraphicUnitExtensions_ToXGraphicUnit_NotSupportedException, unite.Message);
        Assert.Equal(CB_Extensions.XSolidBrushExtensions_ToXBrush_NotSupportedException, pinceau.Message);
    }
}
