/*
 * Tests the edition catalogue and the form worker against small publipostage types declared here.
 * CatalogueTest scans this assembly, leaving out the three generic publipostage bases, and turns
 * each found type into a BaseModeleEdition. WorkerTest exposes the worker's protected load and
 * reset calls, so a test can load a PublipostageTest for a given year and drive its searches.
 */
using System.Reflection;
using GallaTor.Objets.Editions;
using GallaTor.UI.Core;
using R = GallaTor.Objets.Editions.CB_Objets_Editions;

namespace GallaTor.Tests;

/// <summary>
/// Catalogue des éditions de l'assembly de test. Seules les éditions scellées y entrent :
/// <see cref="PublipostageTest"/>, qui ne l'est pas, n'y est pas.
/// </summary>
public sealed class CatalogueTest() : BaseEditionsCatalogue<BaseModeleEdition>(Assembly.GetExecutingAssembly(), false,
    typeof(BasePublipostage<>), typeof(BaseMonoGroupPublipostage<>), typeof(BaseArchivePublipostage<>))
{
    public void Charger() => InternalLoadEditions();

    /// <summary>
    /// Each found publipostage object is cast directly to ICapaciteEdition, so a found type that
    /// does not implement it throws InvalidCastException here.
    /// </summary>
    protected override BaseModeleEdition InstancierModele(object publipostage) => new((ICapaciteEdition)publipostage);
}

public sealed class PublipostageCatalogue : PublipostageTest
{
    /// <summary>
    /// The only constructor is private and passes null services, so nothing outside the class can
    /// call new on it.
    /// </summary>
    private PublipostageCatalogue() : base(null)
    {
    }

    public override int CodeModele => 21;
}

public sealed class PublipostageMonoGroupeCatalogue : BaseMonoGroupPublipostage<ClientTest>
{
    private PublipostageMonoGroupeCatalogue() : base(null, new GroupeTest(null, "Courrier"))
    {
    }

    public override bool CanEditMasse => true;
    public override bool CanEditPonctuelle => false;
    public override bool CanEditRelance => false;
    public override bool CanSuiviReponse => false;
    protected override bool AllowChooseDocuments => false;

    protected override ClientTest LoadEntity(IEditHisto edit) => null;

    protected override bool UpdateEditToDatabase(IEditHistoView edit) => false;
}

/// <summary>
/// Formulaire d'une application lançant les publipostages.
/// </summary>
public sealed class WorkerTest(IServiceProvider services) : BasePublipostageUIWorker(services)
{
    public IBasePublipostage Publipostage => InternalPublipostage;

    public void Charger(BaseModeleEdition modele, GallaTor.TimeDateHelpers.Annee annee) => InternalLoadPublipostage(modele, annee);

    public void Reinitialiser() => InternalResetPublipostage();
}

/// <summary>
/// Le catalogue des éditions et le travailleur de formulaire.
/// </summary>
public sealed class CatalogueTests
{
    [Fact]
    public void Catalogue_ChargeLesEditionsScelleesEtSignaleUnCodeInconnu()
    {
        var catalogue = new CatalogueTest();
        catalogue.Charger();
        using var console = new SortieConsole();

        // Keys are sorted before comparing because the dictionary's enumeration order is not
        // something to rely on.
        Assert.Equal([1, 21], catalogue.Dictionary.Keys.Order());
        Assert.Equal(typeof(PublipostageCatalogue), catalogue.GetEdition(21).ClassType);
        Assert.Null(catalogue.GetEdition(99));
        // The not-found message puts the assembly's full name in {0} and the requested code in
        // {1}.
        Verifie.Messages(console, R.BaseEditionsCatalogue_GetEdition_ModelNotFound_Message.Replace("{0}", catalogue.AssemblyFullName).Replace("{1}", "99"));
    }

    [Fact]
    public void Worker_CreeLePublipostageEtSuitSesRecherches()
    {
        var worker = new WorkerTest(Environnement.Services());
        worker.Charger(new BaseModeleEdition(new CapaciteTest(4)), new GallaTor.TimeDateHelpers.Annee(2026));
        var publipostage = Assert.IsType<PublipostageTest>(worker.Publipostage);
        using var console = new SortieConsole();

        publipostage.RechercheMasse([new ClientTest("C1"), new ClientTest("C2")]);
        Assert.Equal(2, publipostage.NombreTotalSelectionne);
        // A saved history with no follow-ups, marked selected, is expected to add nothing to the
        // relance selection count.
        var relance = Historiques.Enregistre(0);
        relance.Selected = true;
        publipostage.RechercheRelance(DataEntityCollection<HistoTest>.NewInstance([relance]));
        Assert.Equal(0, publipostage.NombreTotalRelanceSelectionne);
        // A null non-reply result is expected to produce the NoReponseData message, the only
        // message checked at the end.
        publipostage.RechercheNonReponse(null);
        worker.Reinitialiser();
        publipostage.RechercheMasse([new ClientTest("C3")]);
        // The empty search after C3 is expected to leave the count at 0, so each mass search
        // replaces the previous selection rather than adding to it.
        publipostage.RechercheMasse([]);

        Assert.Equal(2026, publipostage.Annee.Valeur);
        Assert.Equal(0, publipostage.NombreTotalSelectionne);
        Verifie.Messages(console, GallaTor.UI.Core.CB_UI_Core.BasePublipostageUIWorker_Publipostage_NoReponseData_Message);
    }
}
