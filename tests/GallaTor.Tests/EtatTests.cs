/*
 * Runs EtatDeTest to PDF, to the printer, and to a preview served by a handler, and checks the
 * step order of EtatMultiDeTest. PagesDessinees records the output mode of each drawn page, which
 * is how page counts per mode are checked.
 */
using System.Drawing.Printing;
using GallaTor.Objets.Editions;
using PdfSharp.Pdf.IO;

namespace GallaTor.Tests;

/// <summary>
/// Un état en PDF, à l'imprimante, en aperçu et en plusieurs documents.
/// </summary>
public sealed class EtatTests : TestAvecDossier
{
    [Fact]
    public void ImprimerPdf_EcritUnePageParPageDeLEtat()
    {
        var fichier = Path.Combine(Dossier, "etat.pdf");
        using var etat = new EtatDeTest(Environnement.Services(), nombrePages: 3);

        etat.ImprimerPdf(fichier);

        Assert.Equal([EtatPrintType.Pdf, EtatPrintType.Pdf, EtatPrintType.Pdf], etat.PagesDessinees);
        // Reopened in Import mode only to count the pages.
        using var document = PdfReader.Open(fichier, PdfDocumentOpenMode.Import);
        Assert.Equal(3, document.PageCount);
    }

    [Fact]
    public void ImprimerPdf_NEcritRienSansPageOuSansDonneesValides()
    {
        var sansPage = Path.Combine(Dossier, "vide.pdf");
        var invalide = Path.Combine(Dossier, "invalide.pdf");

        // Each state is disposed before the file checks; zero pages and invalid data are both
        // expected to leave no file.
        using (var etat = new EtatDeTest(Environnement.Services(), nombrePages: 0))
        {
            etat.ImprimerPdf(sansPage);
            Assert.Empty(etat.PagesDessinees);
        }
        using (var etat = new EtatDeTest(Environnement.Services()) { DonneesValides = false })
        {
            etat.ImprimerPdf(invalide);
        }

        Assert.False(File.Exists(sansPage));
        Assert.False(File.Exists(invalide));
    }

    [Fact]
    public void Imprimer_ApresUnPdf_EnvoieChaqueCopieALImprimante()
    {
        using var etat = new EtatDeTest(Environnement.Services(), nombrePages: 2, nombreCopies: 2);
        etat.ImprimerPdf(Path.Combine(Dossier, "avant.pdf"));
        // The PDF pass is cleared so only the printer pass counts: 2 pages times 2 copies gives 4
        // GDI draws and two more print jobs.
        etat.PagesDessinees.Clear();
        var travaux = Environnement.TravauxImprimes();

        etat.Imprimer();

        Assert.Equal(Enumerable.Repeat(EtatPrintType.Gdi, 4), etat.PagesDessinees);
        Assert.Equal(travaux + 2, Environnement.TravauxImprimes());
    }

    [Fact]
    public void Apercu_DonneLesPagesAuFormulaire()
    {
        using var etat = new EtatDeTest(Environnement.Services(), nombrePages: 2);
        PreviewPageInfo[] pages = null;
        etat.ParentRequireGdiPrintPreviewUI += (sender, e) =>
        {
            // PreviewPrintController renders the pages as images instead of sending them to a
            // printer; GetPreviewPageInfo then gives one entry per page.
            var apercu = new PreviewPrintController();
            e.Document.PrintController = apercu;
            e.Document.Print();
            pages = apercu.GetPreviewPageInfo();
            e.Handled = true;
        };

        etat.Apercu();

        Assert.Equal(2, pages.Length);
    }

    [Fact]
    public void Apercu_SansFormulaire_NonImplemente()
    {
        using var etat = new EtatDeTest(Environnement.Services());

        // With no preview handler subscribed, the call is expected to throw
        // NotImplementedException.
        Assert.Throws<NotImplementedException>(etat.Apercu);
    }

    [Fact]
    public void ImprimerMultiples_AppelleLesEtapesDansLOrdreEtImprimeChaqueElement()
    {
        using var etat = new EtatMultiDeTest(Environnement.Services(), 2);

        etat.ImprimerMultiples();

        // Initialize and Terminate run once each. Begin, Page and End run once per element, and
        // End is numbered by the elements processed so far.
        Assert.Equal(["Initialize", "Begin", "Page", "End1", "Begin", "Page", "End2", "Terminate"], etat.Etapes);
    }
}
