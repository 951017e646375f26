/*
 * Supplies the document, group, publipostage and form used by the edition tests. A GroupeTest
 * builds one DocumentTest per description. Each document makes a one-page EtatDeTest when its
 * state is initialized and handles write and reset requests itself. PublipostageTest leaves entity
 * loading, database update and validity to delegates that a test sets. FormulaireTest subscribes
 * to a publipostage's UI events, answers printer and option requests from its properties, and
 * records status messages and progress values.
 */
using System.Reflection;
using GallaTor.Objets.Editions;
using GallaTor.UI.Core;
using Annee = GallaTor.TimeDateHelpers.Annee;

namespace GallaTor.Tests;

/// <summary>
/// Document d'une application : son état est créé à l'ouverture, les données d'un client y sont
/// écrites et effacées ; <see cref="Ignorer"/> fait sauter l'impression.
/// </summary>
public sealed class DocumentTest(IServiceProvider services, string description) : BaseEtatDocument<ClientTest>(services, 1)
{
    public override string Description => description;
    public bool Ignorer { get; set; }

    protected override void OnInitializingEtat(InitializingEtatEventArgs e)
    {
        // The state is set before calling base, so the base handler already finds it in e.Etat.
        e.Etat = new EtatDeTest(Services, nombrePages: 1);
        base.OnInitializingEtat(e);
    }

    protected override void OnEtatBeginWriteData(EtatWriteDataEventArgs<ClientTest> e)
    {
        e.Handled = true;
        // Cancel follows Ignorer, which the document tests expect to turn a write into
        // BypassPrint.
        e.Cancel = Ignorer;
        base.OnEtatBeginWriteData(e);
    }

    protected override void OnEtatResetWrittenData(EtatWriteDataEventArgs<ClientTest> e)
    {
        e.Handled = true;
        base.OnEtatResetWrittenData(e);
    }
}

/// <summary>
/// Groupe de documents qui crée et garde les historiques de ses éditions.
/// </summary>
public sealed class GroupeTest : BaseGroupeDocument<ClientTest>
{
    /// <summary>
    /// Adds one document per description, in the given order; no descriptions gives a group with no
    /// documents.
    /// </summary>
    public GroupeTest(IServiceProvider services, params string[] documents) : base(SuiviBehaviour.SelonChoixUtilisateur)
    {
        foreach (var description in documents)
        {
            AddDocument(new DocumentTest(services, description));
        }
    }

    public override int CodeModele => 1;
    public override bool HasReedition => true;
    public override bool ShowInList => true;
    public override string Titre => "Courriers";
    protected override bool CanHistoriseEdition => true;

    public List<HistoTest> Historiques { get; } = [];

    protected override IEditHisto CreateEditionInitiale(ClientTest entity, ModeEdition modeEdition, bool suiviReponse)
    {
        // Every history, initial or relance, is also kept in Historiques so a test can inspect it.
        var histo = new HistoTest { CodeExterne = entity.Code, CodeModele = CodeModele, TypeEdition = modeEdition };
        Historiques.Add(histo);
        return histo;
    }

    protected override IEditHisto CreateEditionRelance(IEditHisto edit, bool suiviReponse)
    {
        // A relance takes its external code and edition type from the previous history, not from
        // an entity.
        var histo = new HistoTest { CodeExterne = edit.CodeExterne, CodeModele = CodeModele, TypeEdition = edit.TypeEdition };
        Historiques.Add(histo);
        return histo;
    }
}

/// <summary>
/// Publipostage d'une application. Ses groupes viennent de l'évènement LoadingGroupeDocuments ; le
/// test donne le chargement des entités et la mise à jour des réponses.
/// </summary>
public class PublipostageTest(IServiceProvider services) : BasePublipostage<ClientTest>(services)
{
    /// <summary>
    /// Annee is set only here; the one-argument constructor leaves it at its default.
    /// </summary>
    public PublipostageTest(IServiceProvider services, Annee annee) : this(services)
    {
        Annee = annee;
    }

    public Annee Annee { get; }
    /// <summary>
    /// ChargeEntite and MiseAJour have no default, so LoadEntity or UpdateEditToDatabase throws
    /// NullReferenceException if reached while they are unset. Validite defaults to accepting every
    /// client.
    /// </summary>
    public Func<IEditHisto, ClientTest> ChargeEntite { get; set; }
    public Func<IEditHistoView, bool> MiseAJour { get; set; }
    public Func<ClientTest, bool> Validite { get; set; } = _ => true;

    public override bool CanEditMasse => true;
    public override bool CanEditPonctuelle => true;
    public override bool CanEditRelance => true;
    public override bool CanSuiviReponse => true;
    public override int CodeModele => 1;
    public override bool HasReedition => true;
    public override bool ShowInList => true;
    public override string Titre => "Publipostage";
    protected override bool AllowChooseDocuments => true;

    /// <summary>
    /// These are public wrappers over the base class's protected search, add, remove and reply
    /// calls.
    /// </summary>
    public void RechercheMasse(IList<ClientTest> resultat) => InternalRechercheMasseResult(resultat);
    public void Ajouter(ClientTest client) => InternalAjouterElement(client);
    public void Supprimer(ClientTest client) => InternalSupprimerElement(client);
    public void RechercheRelance(IDataEntityCollection resultat) => InternalRechercheRelanceResult(resultat);
    public void RechercheNonReponse(IDataEntityCollection resultat) => InternalRechercheNonReponseResult(resultat);
    public void EnregistreReponse(string codeReponse) => InternalEnregistreReponse(codeReponse);

    protected override ClientTest LoadEntity(IEditHisto edit) => ChargeEntite(edit);

    protected override bool UpdateEditToDatabase(IEditHistoView edit) => MiseAJour(edit);

    protected override bool CheckElementValidity(ClientTest entity) => Validite(entity);
}

/// <summary>
/// Formulaire d'une application, qui sert les demandes du publipostage.
/// </summary>
public sealed class FormulaireTest
{
    public FormulaireTest(IUserInterfaceComplientEvents publipostage)
    {
        publipostage.ParentRequireChoosePrinterUI += (sender, e) =>
        {
            // Handled and CancelPrint follow the properties, and the printer name is always
            // Environnement.Imprimante, even when the request is refused.
            e.Handled = ChoixImprimante;
            e.CancelPrint = Annuler;
            e.NewPrinter = Environnement.Imprimante;
        };
        publipostage.ParentRequireChooseOptionsUI += (sender, e) =>
        {
            e.Handled = true;
            // Unchecks every option whose description equals DocumentEcarte; when DocumentEcarte
            // is null, only options with a null description are unchecked.
            foreach (var element in e.Elements.Where(element => element.Description == DocumentEcarte))
            {
                element.Checked = false;
            }
        };
        publipostage.ParentRequireStatusSetInfo += (sender, e) => Statuts.Add(e.Message);
        publipostage.ParentRequireProgressBarSetValue += (sender, e) => Progression.Add(e.Valeur);
    }

    public bool ChoixImprimante { get; set; } = true;
    public bool Annuler { get; set; }
    public string DocumentEcarte { get; set; }
    public List<string> Statuts { get; } = [];
    public List<int> Progression { get; } = [];
}
