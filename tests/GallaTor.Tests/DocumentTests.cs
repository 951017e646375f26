/*
 * Drives a GroupeTest holding one DocumentTest through open, write, print, reset, bypass, PDF save
 * and close. It checks the document's state after each step and the order of its open and close
 * events. A second test prints after closing; a third adds two groups to one dictionary.
 */
using System.IO.Abstractions;
using GallaTor.Objets.Editions;
using R = GallaTor.Objets.Editions.CB_Objets_Editions;

namespace GallaTor.Tests;

/// <summary>
/// Cycle de vie d'un document d'état mené par son groupe.
/// </summary>
public sealed class DocumentTests : TestAvecDossier
{
    [Fact]
    public void Document_CycleDeVie()
    {
        var groupe = new GroupeTest(Environnement.Services(), "Courrier");
        var document = (DocumentTest)groupe.Documents.Values.Single();
        var client = new ClientTest("C1");
        var evenements = new List<string>();
        document.DocumentOpening += (sender, e) => evenements.Add("Opening");
        document.DocumentOpened += (sender, e) => evenements.Add("Opened");
        document.DocumentClosing += (sender, e) => evenements.Add("Closing");
        document.DocumentClosed += (sender, e) => evenements.Add("Closed");
        using var console = new SortieConsole();

        Assert.True(groupe.OpenDocuments());
        Assert.Equal(DocumentState.WaitingData, document.State);
        // Printing before any data is written is expected to return -1, put the document in Error
        // and report the DocWaitingData message checked at the end.
        Assert.Equal(-1, groupe.Print(Environnement.Imprimante));
        Assert.Equal(DocumentState.Error, document.State);
        // Closing from Error still reaches Closed, and the same document can then be opened again.
        groupe.CloseDocuments();
        Assert.Equal(DocumentState.Closed, document.State);

        Assert.True(groupe.OpenDocuments());
        Assert.True(groupe.WriteDataEditInitiale(client));
        Assert.Equal(DocumentState.PrintReady, document.State);
        Assert.Equal(1, groupe.Print(Environnement.Imprimante));
        Assert.Equal(DocumentState.Printed, document.State);
        // Reset brings the document back to WaitingData so the same client can be written again.
        Assert.True(groupe.ResetWrittenData(client));
        Assert.Equal(DocumentState.WaitingData, document.State);

        // Ignorer makes OnEtatBeginWriteData set Cancel, which is expected to give BypassPrint;
        // Print then returns 0 and marks PrintBypassed.
        document.Ignorer = true;
        Assert.True(groupe.WriteDataEditInitiale(client));
        Assert.Equal(DocumentState.BypassPrint, document.State);
        Assert.Equal(0, groupe.Print(Environnement.Imprimante));
        Assert.Equal(DocumentState.PrintBypassed, document.State);

        document.Ignorer = false;
        Assert.True(groupe.ResetWrittenData(client));
        Assert.True(groupe.WriteDataEditInitiale(client));
        var fichier = new FileSystem().FileInfo.New(Path.Combine(Dossier, "courrier.pdf"));
        Assert.Equal(1, groupe.SaveAsPdfFile(fichier));
        Assert.True(File.Exists(fichier.FullName));
        groupe.CloseDocuments();

        Assert.Equal(DocumentState.Closed, document.State);
        // There is one Opening, Opened, Closing, Closed run per open and close cycle; the second
        // run spans every write, print and save made between them.
        Assert.Equal(["Opening", "Opened", "Closing", "Closed", "Opening", "Opened", "Closing", "Closed"], evenements);
        Verifie.Messages(console, R.BaseEtatDocument_Print_InvalidOperationException_DocWaitingData);
    }

    [Fact]
    public void Document_ApresFermeture_RefuseDImprimer()
    {
        var groupe = new GroupeTest(Environnement.Services(), "Courrier");
        var document = groupe.Documents.Values.Single();
        using var console = new SortieConsole();

        Assert.True(groupe.OpenDocuments());
        groupe.CloseDocuments();
        // Printing straight on the document once it is closed is expected to end in Error with the
        // DocNull message.
        document.Print(Environnement.Imprimante);

        Assert.Equal(DocumentState.Error, document.State);
        Verifie.Messages(console, R.BaseEtatDocument_Print_InvalidOperationException_DocNull);
    }

    [Fact]
    public void Groupes_OntChacunLeurIdentifiant()
    {
        var services = Environnement.Services();
        var groupes = new GroupeDocumentDictionary<ClientTest> { new GroupeTest(services, "A"), new GroupeTest(services, "B") };

        // Both groups share CodeModele 1 and title rules, yet both are expected to be kept.
        Assert.Equal(2, groupes.Count);
    }
}
