/*
 * Drives a test mailing through printing, PDF export, reminders, reprints and response recording,
 * observing it through its events and a test form. xUnit builds a new instance for each test, so
 * every test starts with a fresh mailing, empty lists and its own temporary folder. Whenever the
 * mailing asks for document groups, the handler builds a group over the current Documents names
 * and records the requested mode. It also hooks each document's print event. Saved histories are
 * read back from these groups, and failures are checked through the console lines they write.
 */
using GallaTor.Objets.Editions;
using R = GallaTor.Objets.Editions.CB_Objets_Editions;

namespace GallaTor.Tests;

/// <summary>
/// Publipostage imprimé, règles de sa liste, export PDF, relances, rééditions et
/// réponses.
/// </summary>
public sealed class PublipostageTests : TestAvecDossier
{
    /// <summary>
    /// Default settings are used, and the same provider goes to the mailing and to every group it
    /// loads.
    /// </summary>
    private readonly IServiceProvider _services = Environnement.Services();
    private readonly PublipostageTest _publipostage;
    private readonly FormulaireTest _formulaire;
    private readonly List<GroupeTest> _groupes = [];
    private readonly List<ModeEditionDocument> _modes = [];
    private readonly List<string> _documentsImprimes = [];
    private readonly List<string> _imprimes = [];

    public PublipostageTests()
    {
        _publipostage = new PublipostageTest(_services);
        // The form answers the mailing's prompts, as later tests set it: printer choice,
        // cancellation and the excluded document. It also records progress values and status
        // texts.
        _formulaire = new FormulaireTest(_publipostage);
        // Documents is read each time the mailing asks for groups, so a test can change it before
        // printing. The _groupes and _modes lists grow in request order.
        _publipostage.LoadingGroupeDocuments += (sender, e) =>
        {
            var groupe = new GroupeTest(_services, Documents);
            foreach (DocumentTest document in groupe.Documents.Values)
            {
                document.DocumentPrint += (s, args) => _documentsImprimes.Add(document.Description);
            }
            _groupes.Add(groupe);
            _modes.Add(e.Mode);
            e.Groupes.Add(groupe);
        };
        // Codes are collected in the order the records are printed.
        _publipostage.RecordPrinted += (sender, e) => _imprimes.Add(e.Current.Code);
    }

    private string[] Documents { get; set; } = ["Courrier"];

    /// <summary>
    /// Only persistent histories count, so a history that was built but refused is left out.
    /// </summary>
    private IEnumerable<HistoTest> HistoriquesEnregistres => _groupes.SelectMany(groupe => groupe.Historiques).Where(histo => histo.EstPersistant);

    private static List<ClientTest> Clients(params string[] codes) => codes.Select(code => new ClientTest(code)).ToList();

    [Fact]
    public void Print_ImprimeHistoriseEtRetireChaqueEntiteSelectionnee()
    {
        // Each of the three selected clients is printed, removed from Items, and gets one saved
        // history in mass mode.
        _publipostage.RechercheMasse(Clients("C1", "C2", "C3"));
        _publipostage.SelectAll();

        _publipostage.Print();

        Assert.Equal(["C1", "C2", "C3"], _imprimes);
        Assert.Empty(_publipostage.Items);
        Assert.Equal(["C1", "C2", "C3"], HistoriquesEnregistres.Select(histo => histo.CodeExterne));
        Assert.All(HistoriquesEnregistres, histo => Assert.Equal(ModeEdition.Masse, histo.TypeEdition));
        // Progress counts 1 to 3, once per client, and a status text names the client as "Client
        // C2".
        Assert.Equal([1, 2, 3], _formulaire.Progression);
        Assert.Contains(R.BasePublipostage_Print_ImpressionEnCours_WithParam.Replace("{0}", "Client C2"), _formulaire.Statuts);
    }

    [Fact]
    public void Print_ChoixDImprimanteNonServiOuAnnule()
    {
        _publipostage.RechercheMasse(Clients("C1"));
        _publipostage.SelectAll();

        // With ChoixImprimante false, Print is expected to throw NotImplementedException. A
        // cancelled choice prints nothing and leaves the client in the list.
        _formulaire.ChoixImprimante = false;
        Assert.Throws<NotImplementedException>(() => _publipostage.Print());
        _formulaire.ChoixImprimante = true;
        _formulaire.Annuler = true;
        _publipostage.Print();

        Assert.Empty(_documentsImprimes);
        Assert.Single(_publipostage.Items);
    }

    [Fact]
    public void Print_DocumentDecocheNonImprimeEtSansHistoriqueSiOnNeLeDemandePas()
    {
        // Each group has two documents and the form unchecks Annexe. Print(false) prints Courrier
        // once per client and saves no history.
        Documents = ["Courrier", "Annexe"];
        _formulaire.DocumentEcarte = "Annexe";
        _publipostage.RechercheMasse(Clients("C1", "C2"));
        _publipostage.SelectAll();

        _publipostage.Print(false);

        Assert.Equal(["Courrier", "Courrier"], _documentsImprimes);
        Assert.Empty(HistoriquesEnregistres);
    }

    [Fact]
    public void Print_UnEchecArreteLePublipostageAvecUnMessage()
    {
        // Sans code, l'historique du deuxième client n'est pas valide et ne s'enregistre pas.
        _publipostage.RechercheMasse(Clients("C1", "", "C3"));
        // C1 prints. The invalid second history stops the run before C3, so two items remain and
        // two messages are expected.
        _publipostage.SelectAll();
        using var console = new SortieConsole();

        _publipostage.Print();

        Assert.Equal(["C1"], _imprimes);
        Assert.Equal(2, _publipostage.Items.Count);
        Verifie.Messages(console, R.BaseEditHisto_OnValidating_CodeExterne, R.BasePublipostage_Print_PrintError_Message);
    }

    [Fact]
    public void Liste_ReglesDAjoutEtDeSuppression()
    {
        // Validite rejects the code X. The expected refusals come in this order: null as absent, a
        // second C1 as a duplicate by code, X as invalid, then C3 after mass loading. C3 is
        // reported through the invalid event, but with the not-allowed message.
        _publipostage.Validite = client => client.Code != "X";
        var refus = new List<string>();
        _publipostage.EntityNotExists += (sender, e) => refus.Add("absente");
        _publipostage.EntityAlreadyInList += (sender, e) => refus.Add("doublon " + e.Current.Code);
        _publipostage.EntityNonValide += (sender, e) => refus.Add("non valide " + e.Current.Code);
        var client = new ClientTest("C1");
        using var console = new SortieConsole();

        _publipostage.Ajouter(null);
        _publipostage.Ajouter(client);
        // A single addition to an empty list switches the selection mode to Ponctuelle.
        Assert.Equal(ModeEdition.Ponctuelle, _publipostage.ItemSelectionMode);
        _publipostage.Ajouter(new ClientTest("C1"));
        _publipostage.Ajouter(new ClientTest("X"));
        _publipostage.Supprimer(client);
        Assert.Empty(_publipostage.Items);
        _publipostage.RechercheMasse(Clients("C2"));
        _publipostage.Ajouter(new ClientTest("C3"));

        Assert.Equal(["absente", "doublon C1", "non valide X", "non valide C3"], refus);
        Assert.Equal(["C2"], _publipostage.Items.Select(item => item.Code));
        Verifie.Messages(console, R.BasePublipostage_InternalAjouterElement_EntityNotDefinied_Message,
                         R.BasePublipostage_InternalAjouterElement_DoublonDansLaListe_Message.Replace("{0}", "Client C1"),
                         R.BasePublipostage_InternalAjouterElement_ElementNonValide_Message.Replace("{0}", "Client X"),
                         R.BasePublipostage_InternalAjouterElement_AjoutNonAutorise_Message);
        // Clearing the list allows single additions again, back in Ponctuelle mode.
        _publipostage.ClearItems();
        _publipostage.Ajouter(new ClientTest("C3"));
        Assert.Equal(ModeEdition.Ponctuelle, _publipostage.ItemSelectionMode);
    }

    [Fact]
    public void SaveAsPdfFile_UnFichierParEntiteDansLeDossier()
    {
        // The duplicate code C1 yields a second file, "Client C1 (2).pdf". Names are sorted before
        // comparison, and one history is saved per entity.
        _publipostage.RechercheMasse(Clients("C1", "C2", "C1"));
        _publipostage.SelectAll();

        _publipostage.SaveAsPdfFile(new DirectoryInfo(Dossier));

        Assert.Equal(["Client C1 (2).pdf", "Client C1.pdf", "Client C2.pdf"], Directory.GetFiles(Dossier).Select(Path.GetFileName).Order());
        Assert.Equal(3, HistoriquesEnregistres.Count());
    }

    [Fact]
    public void PrintRelance_RechargeLEntiteImprimeEtHistorise()
    {
        // ChargeEntite returns null for C2, so only C1 is printed and historised. The processed
        // reminder leaves the collection and C2 stays. Groups are requested once, in Relance mode.
        var relances = DataEntityCollection<HistoTest>.NewInstance([Historiques.Enregistre(1, "C1"), Historiques.Enregistre(1, "C2")]);
        _publipostage.ChargeEntite = histo => histo.CodeExterne == "C1" ? new ClientTest("C1") : null;
        _publipostage.RechercheRelance(relances);
        _publipostage.SelectAll();
        using var console = new SortieConsole();

        _publipostage.PrintRelance();

        Assert.Equal(["C1"], _imprimes);
        Assert.Equal(["C1"], HistoriquesEnregistres.Select(histo => histo.CodeExterne));
        Assert.Equal(["C2"], relances.Select(histo => histo.CodeExterne));
        Assert.Equal([ModeEditionDocument.Relance], _modes);
        Verifie.Messages(console, R.BasePublipostage_Reedition_EntityNotLoaded_Message, R.BasePublipostage_Print_PrintError_Message);
    }

    [Fact]
    public void Reedition_ChargeLesGroupesDuRangSansHistoriser()
    {
        // Views on ranks 0 and 1 request the initial-edit and reminder reprint modes. Each prints
        // the entity again and creates no history.
        var histo = Historiques.Enregistre(2);
        _publipostage.ChargeEntite = edit => new ClientTest(edit.CodeExterne);

        _publipostage.Reedition(new VueTest(histo, 0));
        _publipostage.Reedition(new VueTest(histo, 1));

        Assert.Equal([ModeEditionDocument.ReeditionEditInitiale, ModeEditionDocument.ReeditionRelance], _modes);
        Assert.Equal(["C1", "C1"], _imprimes);
        Assert.Empty(_groupes.SelectMany(groupe => groupe.Historiques));
    }

    [Fact]
    public void EnregistreReponse_UnEchecNArretePasLesAutres()
    {
        // MiseAJour fails for C1, yet C2 still gets its response. Only the failed view remains in
        // the collection, and the message names that view's id.
        var enEchec = new VueTest(Historiques.Enregistre(1, "C1"), 0);
        var enregistree = new VueTest(Historiques.Enregistre(1, "C2"), 0);
        var vues = DataEntityCollection<VueTest>.NewInstance([enEchec, enregistree]);
        _publipostage.MiseAJour = vue => vue.CodeExterne != "C1";
        _publipostage.RechercheNonReponse(vues);
        _publipostage.SelectAll();
        using var console = new SortieConsole();

        _publipostage.EnregistreReponse("OK");

        Assert.Equal("OK", enregistree.EditHisto.GetSuivi(0).CodeReponse);
        Assert.NotNull(enregistree.EditHisto.GetSuivi(0).DateReponse);
        Assert.Equal([enEchec], vues);
        Verifie.Messages(console, R.BasePublipostage_InternalEnregistreReponse_ReponseNonEnregistree_Message.Replace("{0}", enEchec.Id.ToString()));
    }
}
