/*
 * Two states that exercise BaseEtat and BaseEtatMulti. On each page, EtatDeTest draws a title, a 2
 * by 2 table with one filled cell, a filled rectangle, an ellipse, a blank image, text below the
 * page and the footer. Its page count, copies and data validity are set by the caller.
 * EtatMultiDeTest prints a given number of one-page elements and records each step, so the call
 * order of the multi-print hooks can be checked.
 */
using System.Drawing;
using System.Drawing.Printing;
using GallaTor.Objets.Editions;

namespace GallaTor.Tests;

/// <summary>
/// Etat tel qu'une application l'écrit : un titre, un tableau rempli, des formes, une image, un
/// texte bas dans la page et le bas de page, sur <see cref="NombrePages"/> pages.
/// </summary>
internal class EtatDeTest(IServiceProvider services, int nombrePages = 2, int nombreCopies = 1)
    : BaseEtat(services, "Etat de test", false, 20, new Margins(50, 50, 50, 50), Environnement.Imprimante, nombreCopies)
{
    public int NombrePages { get; set; } = nombrePages;
    public bool DonneesValides { get; set; } = true;

    /// <summary>
    /// Le mode de sortie de chaque page dessinée.
    /// </summary>
    public List<EtatPrintType> PagesDessinees { get; } = [];

    /// <summary>
    /// False is expected to stop ImprimerPdf before any file is written.
    /// </summary>
    protected override bool CheckDataIsValid() => DonneesValides;

    /// <summary>
    /// The page count comes straight from NombrePages; 0 is allowed and is expected to draw
    /// nothing.
    /// </summary>
    protected override int InternalCalculNombrePages(EtatPrintPageEventArgs e) => NombrePages;

    protected override void OnDocumentBeginPrint(PrintEventArgs e)
    {
    }

    protected override void OnDocumentQueryPageSettings(QueryPageSettingsEventArgs e)
    {
    }

    protected override void OnDocumentPrintPage(EtatPrintPageEventArgs e)
    {
        // Recorded first, so the page counts as drawn in this mode whatever the drawing below
        // does.
        PagesDessinees.Add(e.PrintType);
        using (var titre = new Font("Arial", 16, FontStyle.Bold))
        using (var texte = new Font("Arial", 10))
        using (var image = new Bitmap(20, 20))
        {
            DrawString("Etat de test", titre, Brushes.Black, new PointF(0, 0));
            var coin = new PointF(0, 60);
            // PrintTableau returns the table's bottom edge, which places the three shapes 10 units
            // below it.
            var bas = PrintTableau(coin, 2, 2, 25, 150);
            DrawString("Cellule", texte, Brushes.Black, GetCaseTableau(coin, 1, 1, 25, 150, new Margins(2, 2, 2, 2)), TxtAlignMiddleLeft);
            FillRectangle(Brushes.LightBlue, 0, bas + 10, 100, 40);
            // Rectangle and Point take ints, so the cast drops the fractional part of bas.
            DrawEllipse(Pens.Black, new Rectangle(120, (int)bas + 10, 60, 40));
            DrawImage(image, new Point(200, (int)bas + 10));
            // Plus bas que la hauteur de la page exprimée en points.
            DrawString("Texte bas", texte, Brushes.Black, new PointF(0, 900));
        }
        PrintBasDePage(e);
        // Pages continue while the current page number is below the total; given 3 pages, the
        // state is expected to draw exactly 3.
        e.HasMorePages = CurrentPageNumber < TotalPages;
    }

    protected override void OnDocumentEndPrint(PrintEventArgs e)
    {
    }
}

/// <summary>
/// Etat imprimant plusieurs documents d'une page, qui note l'ordre de ses étapes.
/// </summary>
internal sealed class EtatMultiDeTest(IServiceProvider services, int nombreElements)
    : BaseEtatMulti(services, "Etat multiple", false, 20, new Margins(50, 50, 50, 50), Environnement.Imprimante, 1)
{
    public List<string> Etapes { get; } = [];

    protected override bool CheckDataIsValid() => true;

    protected override int InternalCalculNombrePages(EtatPrintPageEventArgs e) => 1;

    protected override void OnDocumentBeginPrint(PrintEventArgs e)
    {
    }

    protected override void OnDocumentQueryPageSettings(QueryPageSettingsEventArgs e)
    {
    }

    protected override void OnDocumentPrintPage(EtatPrintPageEventArgs e)
    {
        Etapes.Add("Page");
        using var texte = new Font("Arial", 10);
        DrawString("Document", texte, Brushes.Black, new PointF(0, 0));
    }

    protected override void OnDocumentEndPrint(PrintEventArgs e)
    {
    }

    protected override void OnMultiPrintInitialize(EtatMultiPrintEventArgs e)
    {
        Etapes.Add("Initialize");
        // With no elements, Initialize reports that there is nothing to print.
        e.HasMoreElements = nombreElements > 0;
    }

    protected override void OnMultiPrintBeginElement(EtatMultiPrintEventArgs e)
    {
        Etapes.Add("Begin");
    }

    protected override void OnMultiPrintEndElement(EtatMultiPrintEventArgs e)
    {
        Etapes.Add("End" + e.NombreElementsTraites);
        // With 2 elements, 1 < 2 keeps going after the first, while 2 < 2 is false after the
        // second and Terminate follows.
        e.HasMoreElements = e.NombreElementsTraites < nombreElements;
    }

    protected override void OnMultiPrintTerminate(EtatMultiPrintEventArgs e)
    {
        Etapes.Add("Terminate");
    }
}
