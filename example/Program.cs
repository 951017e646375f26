// Exemple : un état de deux pages écrit en PDF puis imprimé.
// Usage : dotnet run --project example -- <fichier.pdf> <imprimante>
using System.Drawing;
using System.Drawing.Printing;
using GallaTor.Hosting;
using GallaTor.Objets.Editions;
using GallaTor.Stubs;
using Microsoft.Extensions.DependencyInjection;
using PdfSharp.Fonts;

// Without both a PDF path and a printer name, usage goes to the error stream and the exit code is
// 1, before anything is built.
if (args.Length < 2)
{
    Console.Error.WriteLine("Usage : GallaTor.Example <fichier.pdf> <imprimante>");
    return 1;
}

// The settings keep their defaults, so historisation and printing are both enabled.
var services = new ServiceCollection()
    .AddSingleton<IBaseAppSettings>(new BaseAppSettings())
    .BuildServiceProvider();
// PdfSharp looks fonts up through this global resolver, so it is set before the report writes its
// PDF.
GlobalFontSettings.FontResolver = FontConfigFontResolver.Instance;

// args[1] names the printer and args[0] is the PDF path; the using block disposes the report after
// both outputs.
using (var etat = new EtatExemple(services, args[1]))
{
    etat.ImprimerPdf(args[0]);
    Console.WriteLine($"PDF écrit : {args[0]}");
    etat.Imprimer();
    Console.WriteLine($"Impression envoyée à : {args[1]}");
}
return 0;

/// <summary>
/// Etat d'exemple : un titre, un tableau de trois lignes et trois colonnes et le bas de page, sur
/// deux pages.
/// </summary>
internal sealed class EtatExemple(IServiceProvider services, string imprimante)
    : BaseEtat(services, "Etat exemple", false, 20, new Margins(50, 50, 50, 50), imprimante, 1)
{
    protected override bool CheckDataIsValid() => true;

    /// <summary>
    /// Fixed at two pages, whatever the event arguments hold.
    /// </summary>
    protected override int InternalCalculNombrePages(EtatPrintPageEventArgs e) => 2;

    protected override void OnDocumentBeginPrint(PrintEventArgs e)
    {
    }

    protected override void OnDocumentQueryPageSettings(QueryPageSettingsEventArgs e)
    {
    }

    protected override void OnDocumentPrintPage(EtatPrintPageEventArgs e)
    {
        using (var titre = new Font("Arial", 16, FontStyle.Bold))
        using (var texte = new Font("Arial", 10))
        {
            DrawString($"Etat exemple - page {CurrentPageNumber}", titre, Brushes.Black, new PointF(0, 0));

            var coin = new PointF(0, 60);
            // The same corner and the same 25 and 150 are passed to GetCaseTableau, so the text
            // cells line up with the drawn grid.
            PrintTableau(coin, 3, 3, 25, 150);
            // Both loops start at 1, so row 0 and column 0 stay empty; with three rows and three
            // columns only cells 1.1, 1.2, 2.1 and 2.2 get text.
            for (var ligne = 1; ligne < 3; ligne++)
            {
                for (var colonne = 1; colonne < 3; colonne++)
                {
                    // The 4-unit margins keep the text inside the cell lines.
                    var cellule = GetCaseTableau(coin, ligne, colonne, 25, 150, new Margins(4, 4, 4, 4));
                    DrawString($"Cellule {ligne}.{colonne}", texte, Brushes.Black, cellule, TxtAlignMiddleLeft);
                }
            }
        }
        PrintBasDePage(e);
        // With a total of two pages, page 1 asks for another page and page 2 ends the document.
        e.HasMorePages = CurrentPageNumber < TotalPages;
    }

    protected override void OnDocumentEndPrint(PrintEventArgs e)
    {
    }
}
