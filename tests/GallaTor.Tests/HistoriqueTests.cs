/*
 * Tests the edit-history objects through their public behaviour: validation of a history and of a
 * follow-up, follow-ups stored by rank, views built on a saved history, and the link value type.
 * Validation is driven one field at a time. Each failing call is expected to write exactly one
 * console line, naming the first rule still broken. The list of expected messages therefore
 * follows the order in which the code checks its rules.
 */
using GallaTor.Objets.Editions;
using R = GallaTor.Objets.Editions.CB_Objets_Editions;

namespace GallaTor.Tests;

/// <summary>
/// Historiques d'édition, suivis, vues et objets liés.
/// </summary>
public sealed class HistoriqueTests
{
    [Fact]
    public void Histo_ValideDansLOrdreEtNEnregistreRienDInvalide()
    {
        // Five calls fail here and five messages are expected. A fresh history already fails on
        // save, so saving evidently runs validation first.
        var histo = new HistoTest();
        using var console = new SortieConsole();

        Assert.False(histo.SaveToDatabase());
        histo.CodeExterne = "C1";
        Assert.False(histo.Validate());
        histo.CodeModele = 1;
        // NonDefini is refused as an edit mode, so a concrete mode has to be chosen.
        histo.TypeEdition = ModeEdition.NonDefini;
        Assert.False(histo.Validate());
        histo.TypeEdition = ModeEdition.Masse;
        // A link holding 3 and 0 is refused. ObjetLie_ValideEtEgalite shows that a link passes
        // only when both values are zero or both are non-zero.
        histo.ExternalLink = new LienTest(3, 0);
        Assert.False(histo.Validate());
        histo.ExternalLink = new LienTest(3, 5);
        // Saving succeeds with no follow-up at all. Validating the saved history afterwards is
        // still expected to fail on its empty follow-up list.
        Assert.True(histo.SaveToDatabase());
        Assert.Empty(histo.Suivis);
        Assert.False(histo.Validate());

        // Lines are matched in order, by suffix, so any extra or missing console line breaks the
        // test.
        Verifie.Messages(console, R.BaseEditHisto_OnValidating_CodeExterne, R.BaseEditHisto_OnValidating_CodeModele,
                         R.BaseEditHisto_OnValidating_ModeEdition, R.BaseEditHisto_OnValidating_ExternalLink,
                         R.BaseEditHisto_OnValidating_Suivis);
    }

    [Fact]
    public void Suivi_ValideDansLOrdre()
    {
        // Follow-up rules are checked in this order: history code, then edit timestamp, then
        // response code and response date, which must be set together.
        var suivi = new SuiviTest();
        using var console = new SortieConsole();

        Assert.False(suivi.Validate());
        suivi.CodeEditHisto = 1;
        Assert.False(suivi.Validate());
        suivi.DateHeureEdition = DateTime.Now;
        // A code without a date is refused. The next step tries a date without a code, which is
        // also refused, and only clearing both passes.
        suivi.CodeReponse = "OK";
        Assert.False(suivi.Validate());
        // An empty string counts as no response code.
        suivi.CodeReponse = string.Empty;
        suivi.DateReponse = DateTime.Now;
        Assert.False(suivi.Validate());
        suivi.DateReponse = null;
        Assert.True(suivi.Validate());

        Verifie.Messages(console, R.BaseEditHistoSuivi_OnValidating_CdEditHisto, R.BaseEditHistoSuivi_OnValidating_DtHeEdition,
                         R.BaseEditHistoSuivi_OnValidating_NotCdReponse_DtReponse, R.BaseEditHistoSuivi_OnValidating_CdReponse_NotDtReponse);
    }

    [Fact]
    public void Suivis_AjoutesTrouvesEtSupprimesParRang()
    {
        // Enregistre(3) gives a saved history with three follow-ups, read here as ranks 0 to 2:
        // rank 0 is the initial one and rank 2 the last.
        var histo = Historiques.Enregistre(3);

        Assert.Equal(3, histo.Suivis.Count);
        Assert.Same(histo.GetSuivi(0), histo.SuiviInitial);
        Assert.Same(histo.GetSuivi(2), histo.DernierSuivi);
        // A rank out of range gives null from GetSuivi and false from DeleteSuivi, with no
        // exception.
        Assert.Null(histo.GetSuivi(5));
        // The deleted follow-up stays in the list: GetSuivi(1) still returns it, flagged as
        // deleted.
        Assert.True(histo.DeleteSuivi(1));
        Assert.True(((SuiviTest)histo.GetSuivi(1)).Supprime);
        Assert.False(histo.DeleteSuivi(5));

        // Deleting the history flags every follow-up and moves the history to the Deleted state.
        Assert.True(histo.Delete());
        Assert.All(histo.Suivis.Cast<SuiviTest>(), suivi => Assert.True(suivi.Supprime));
        Assert.Equal(DataState.Deleted, histo.DataState);
    }

    [Fact]
    public void Suivi_LibellesEtReponses()
    {
        // Rank 0 uses the initial label, and rank 2 gives "Relance N°2".
        var suivi = SuiviTest.Nouveau(1, 0);
        Assert.Equal(R.BaseEditHistoSuivi_LibelleRelance_Initial, suivi.LibelleRelance);
        suivi.Rang = 2;
        Assert.Equal("Relance N°2", suivi.LibelleRelance);
        Assert.Equal(R.BaseEditHistoSuivi_LibelleSuivi_AttenteReponse, suivi.LibelleSuivi);

        // "OK" marks the follow-up as answered. "NPAI" switches it to the reminder label and still
        // sets a response date.
        suivi.EnregistreReponse("OK");
        Assert.Equal(R.BaseEditHistoSuivi_LibelleSuivi_Repondu, suivi.LibelleSuivi);
        suivi.EnregistreReponse("NPAI");
        Assert.Equal(R.BaseEditHistoSuivi_LibelleSuivi_Relance, suivi.LibelleSuivi);
        Assert.NotNull(suivi.DateReponse);
        // The two cancel calls undo different things: the first returns to waiting for a response,
        // the second to not followed.
        suivi.AnnulerRelanceReponseEdition();
        Assert.Equal(R.BaseEditHistoSuivi_LibelleSuivi_AttenteReponse, suivi.LibelleSuivi);
        suivi.AnnulerRelanceReponseEditionSuivie();
        Assert.Equal(R.BaseEditHistoSuivi_LibelleSuivi_NonSuivi, suivi.LibelleSuivi);
    }

    [Fact]
    public void Vue_SurUnHistoriqueEnregistreEtPropre()
    {
        // The view constructor has three separate refusals, each with its own message: a history
        // changed after saving, a history whose newly added follow-up is not persistent even
        // though SaveToDatabase returned true, and a rank with no follow-up (rank 1 of a
        // one-follow-up history).
        var modifie = Historiques.Enregistre(1);
        modifie.CodeExterne = "C2";
        var suiviNonEnregistre = Historiques.Enregistre(0);
        suiviNonEnregistre.AddSuivi(new SuiviTest());
        Assert.True(suiviNonEnregistre.SaveToDatabase());

        Assert.Equal(R.BaseEditHistoView_CreateView_IsDirtyExceptionMessage,
                     Assert.Throws<InvalidOperationException>(() => new VueTest(modifie, 0)).Message);
        Assert.Equal(R.BaseEditHistoView_CreateView_EstPersistantExceptionMessage,
                     Assert.Throws<InvalidOperationException>(() => new VueTest(suiviNonEnregistre, 0)).Message);
        Assert.Equal(R.BaseEditHistoView_CreateView_RangExceptionMessage,
                     Assert.Throws<InvalidOperationException>(() => new VueTest(Historiques.Enregistre(1), 1)).Message);
    }

    [Fact]
    public void Vue_RelaieLesChangementsDeSonHistoriqueEtDeSonSuivi()
    {
        // The view on rank 1 relays change notifications from both its follow-up and its history.
        var histo = Historiques.Enregistre(2);
        var vue = new VueTest(histo, 1);
        var changements = new List<string>();
        vue.PropertyChanged += (sender, e) => changements.Add(e.PropertyName);

        // Recording the response raises CodeReponse and then DateReponse, and these must be the
        // first two names the view relays.
        histo.GetSuivi(1).EnregistreReponse("OK");
        // The notifications after the first two must cover ten distinct property names,
        // IsDefinedSuivi among them.
        histo.AddSuivi(SuiviTest.Nouveau(histo.Id, 2));

        Assert.Equal("OK", vue.CodeReponse);
        Assert.Equal(["CodeReponse", "DateReponse"], changements.Take(2));
        Assert.Equal(10, changements.Skip(2).Distinct().Count());
        Assert.Contains(nameof(vue.IsDefinedSuivi), changements);
    }

    [Fact]
    public void ObjetLie_ValideEtEgalite()
    {
        // Equality compares the pair in order, so (3, 5) and (5, 3) differ under ==, != and Equals
        // alike.
        Assert.True(new LienTest(0, 0).Validate());
        Assert.True(new LienTest(3, 5).Validate());
        Assert.False(new LienTest(3, 0).Validate());
        Assert.False(new LienTest(0, 5).Validate());
        Assert.True(new LienTest(3, 5) == new LienTest(3, 5));
        Assert.True(new LienTest(3, 5) != new LienTest(5, 3));
        Assert.False(new LienTest(3, 5).Equals(new LienTest(5, 3)));
    }
}
