using System.Runtime.CompilerServices;
using GallaTor.Extensions;
using GallaTor.Objets.Core;
using GallaTor.Objets.Editions;
using GallaTor.TimeDateHelpers;
using GallaTor.UI.Core;
using JetBrains.Annotations;

namespace GallaTor.UI.Core;

/// <summary>
/// Classe de base des formulaires "UIWorker" permettant de lancer des éditions de type publipostage.
/// </summary>
public abstract class BasePublipostageUIWorker
{
    /// <summary>
    /// Holds the loaded merge job. It is read and written only through Publipostage, so handlers
    /// are attached and detached in one place.
    /// </summary>
    private IBasePublipostage _publipostage;
    #region Constructeurs
    /// <summary>
    /// Constructeur par défaut
    /// </summary>
    /// <param name="services">Service provider.</param>
    /// <exception cref="System.ArgumentNullException">services</exception>
    protected BasePublipostageUIWorker([NotNull] IServiceProvider services)
    {
        // Rejecting a null provider here means every later CreateInstance call receives a usable
        // Services value.
        ArgumentNullException.ThrowIfNull(services);
        this.Services = services;
    }
    #endregion
    #region Propriétés
    /// <summary>
    /// Collection non typée des datas se trouvant dans l'onglet "Attente réponse"
    /// Peut-être utile si un modèle d'édition valorise les données d'une colonne
    /// différente de la première lorsqu'il est appelé en modification de masse.
    /// Ex : Pour remplacer "EditLastName" par "EditLastName + ' ' + EditFirstName".
    /// </summary>
    /// <returns>Le contenu de l'onglet.</returns>
    protected IEntityCollection InternalAttenteReponseItems => this.Publipostage?.UntypedAttenteReponseItems;
    /// <summary>
    /// Objet permettant la création des éditions de type publipostage.
    /// </summary>
    /// <returns>L'objet.</returns>
    protected IBasePublipostage InternalPublipostage => this.Publipostage;
    /// <summary>
    /// Collection non typée des datas se trouvant dans l'onglet "Relance"
    /// Peut-être utile si un modèle d'édition valorise les données d'une colonne
    /// différente de la première lorsqu'il est appelé en relance de masse.
    /// Ex : Pour remplacer "EditLastName" par "EditLastName + ' ' + EditFirstName".
    /// </summary>
    /// <returns>Le contenu de l'onglet.</returns>
    protected IEntityCollection InternalRelanceItems => this.Publipostage?.UntypedRelanceItems;
    /// <summary>
    /// Collection non typée des datas se trouvant dans l'onglet Masse
    /// Peut-être utile si un modèle d'édition valorise les données d'une colonne
    /// différente de la première lorsqu'il est appelé en modification de masse.
    /// Ex : Pour remplacer "EditLastName" par "EditLastName + ' ' + EditFirstName".
    /// </summary>
    /// <returns>Le contenu de l'onglet.</returns>
    protected IEntityCollection InternalUntypedItems => this.Publipostage?.UntypedItems;

    /// <summary>
    /// Service provider.
    /// </summary>
    /// <value>The services.</value>
    protected IServiceProvider Services { get; }

    /// <summary>
    /// Setting this property replaces the job. The setter detaches the six handlers from the old
    /// instance before attaching them to the new one. Without the detach, a discarded job would
    /// keep this worker alive and keep showing its prompts.
    /// </summary>
    private IBasePublipostage Publipostage
    {
        // Getter and setter lock on this instance, so a read never sees a job whose handlers are
        // only half swapped.
        [MethodImpl(MethodImplOptions.Synchronized)]
        get => this._publipostage;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            // Null is allowed both before and after the swap. InternalResetPublipostage assigns
            // null, which only detaches.
            if (this._publipostage is not null)
            {
                this._publipostage.EditMasseLoaded -= this.Publipostage_EditMasseLoaded;
                this._publipostage.NoMasseData -= this.Publipostage_NoMasseData;
                this._publipostage.RelanceDataLoaded -= this.Publipostage_RelanceDataLoaded;
                this._publipostage.NoRelanceData -= this.Publipostage_NoRelanceData;
                this._publipostage.ReponseDataLoaded -= this.Publipostage_ReponseDataLoaded;
                this._publipostage.NoReponseData -= this.Publipostage_NoReponseData;
            }
            this._publipostage = value;
            // The same six events must be listed in both blocks. An event added only here would
            // stay subscribed after a reset.
            if (this._publipostage is not null)
            {
                this._publipostage.EditMasseLoaded += this.Publipostage_EditMasseLoaded;
                this._publipostage.NoMasseData += this.Publipostage_NoMasseData;
                this._publipostage.RelanceDataLoaded += this.Publipostage_RelanceDataLoaded;
                this._publipostage.NoRelanceData += this.Publipostage_NoRelanceData;
                this._publipostage.ReponseDataLoaded += this.Publipostage_ReponseDataLoaded;
                this._publipostage.NoReponseData += this.Publipostage_NoReponseData;
            }
        }
    }
    #endregion
    #region Méthodes
    /// <summary>
    /// Méthode permettant le chargement d'un objet publipostage en fonction du modèle
    /// et de l'année.
    /// </summary>
    /// <param name="modele">Le modèle d'édition en question.</param>
    /// <param name="an">L'année en question.</param>
    /// <exception cref="ArgumentNullException">Si modele ou an est null.</exception>
    protected void InternalLoadPublipostage([NotNull] BaseModeleEdition modele, [NotNull] Objets.References.Annee an)
    {
        ArgumentNullException.ThrowIfNull(modele);
        ArgumentNullException.ThrowIfNull(an);
        this.InternalLoadPublipostage(modele.ClassType, an);
    }

    /// <summary>
    /// Méthode permettant le chargement d'un objet publipostage en fonction du modèle
    /// et de l'année.
    /// </summary>
    /// <param name="modeleType">Le type du modèle d'édition en question.</param>
    /// <param name="an">L'année en question.</param>
    /// <exception cref="ArgumentNullException">Si modele ou an est null.</exception>
    protected void InternalLoadPublipostage([NotNull] Type modeleType, [NotNull] Objets.References.Annee an)
    {
        ArgumentNullException.ThrowIfNull(modeleType);
        ArgumentNullException.ThrowIfNull(an);
        // The template type is created with (Services, an). Its constructor must accept those two
        // arguments, and the cast fails if the type does not implement IBasePublipostage.
        // Assigning the result drops the previous job's handlers.
        this.Publipostage = (IBasePublipostage)modeleType.CreateInstance(this.Services, an);
    }

    /// <summary>
    /// Méthode permettant le chargement d'un objet publipostage en fonction du modèle
    /// et de l'année.
    /// </summary>
    /// <param name="modele">Le modèle d'édition en question.</param>
    /// <param name="an">L'année en question.</param>
    /// <exception cref="ArgumentNullException">Si modele ou an est null.</exception>
    protected void InternalLoadPublipostage([NotNull] BaseModeleEdition modele, [NotNull] Annee an)
    {
        ArgumentNullException.ThrowIfNull(modele);
        ArgumentNullException.ThrowIfNull(an);
        this.InternalLoadPublipostage(modele.ClassType, an);
    }

    /// <summary>
    /// Méthode permettant le chargement d'un objet publipostage en fonction du modèle
    /// et de l'année.
    /// </summary>
    /// <param name="modeleType">Le type du modèle d'édition en question.</param>
    /// <param name="an">L'année en question.</param>
    /// <exception cref="ArgumentNullException">Si modele ou an est null.</exception>
    protected void InternalLoadPublipostage([NotNull] Type modeleType, [NotNull] Annee an)
    {
        ArgumentNullException.ThrowIfNull(modeleType);
        ArgumentNullException.ThrowIfNull(an);
        // Same creation path as the other overload, with the other year type. The two overloads
        // must stay in step.
        this.Publipostage = (IBasePublipostage)modeleType.CreateInstance(this.Services, an);
    }

    /// <summary>
    /// Méthode permettant l'édition proprement dite.
    /// </summary>
    protected void InternalPrint()
    {
        // Does nothing when no job is loaded, so calling print before a load is silently ignored.
        this.Publipostage?.Print();
    }

    /// <summary>
    /// Méthode permettant la réédition d'une édition de publipostage.
    /// </summary>
    /// <param name="editView">La vue d'édition en cours.</param>
    /// <exception cref="ArgumentNullException">Si editView est null.</exception>
    protected void InternalReedition([NotNull] IEditHistoView editView)
    {
        // With no job loaded the method returns before the argument check, so a null editView only
        // throws once a job exists.
        if (this.Publipostage is null)
            return;
        ArgumentNullException.ThrowIfNull(editView);
        this.Publipostage.Reedition(editView);
    }

    /// <summary>
    /// Méthode permettant la réinitialisation de l'objet publipostage.
    /// </summary>
    protected void InternalResetPublipostage()
    {
        // Clearing the job also unsubscribes this worker from all of its events.
        this.Publipostage = null;
    }

    /// <summary>
    /// Méthode permettant de sélectionner tous les items.
    /// </summary>
    protected void InternalSelectAll()
    {
        this.Publipostage?.SelectAll();
    }

    /// <summary>
    /// Méthode permettant de désélectionner tous les items.
    /// </summary>
    protected void InternalSelectNone()
    {
        this.Publipostage?.SelectNone();
    }

    /// <summary>
    /// Mass data starts fully selected, while reminder and response data start with nothing
    /// selected (see the handlers below).
    /// </summary>
    private void Publipostage_EditMasseLoaded(object sender, EventArgs e)
    {
        this.Publipostage?.SelectAll();
    }

    /// <summary>
    /// The same informational prompt shape is used for all three empty cases. Only the resource
    /// keys differ.
    /// </summary>
    private void Publipostage_NoMasseData(object sender, EventArgs e)
    {
        PromptUser.MessageInformation(CB_UI_Core.BasePublipostageUIWorker_Publipostage_NoMasseData_Titel,
                                      CB_UI_Core.BasePublipostageUIWorker_Publipostage_NoMasseData_Message);
    }

    private void Publipostage_NoRelanceData(object sender, EventArgs e)
    {
        PromptUser.MessageInformation(CB_UI_Core.BasePublipostageUIWorker_Publipostage_NoRelanceData_Titel,
                                      CB_UI_Core.BasePublipostageUIWorker_Publipostage_NoRelanceData_Message);
    }

    private void Publipostage_NoReponseData(object sender, EventArgs e)
    {
        PromptUser.MessageInformation(CB_UI_Core.BasePublipostageUIWorker_Publipostage_NoReponseData_Titel,
                                      CB_UI_Core.BasePublipostageUIWorker_Publipostage_NoReponseData_Message);
    }

    private void Publipostage_RelanceDataLoaded(object sender, EventArgs e)
    {
        this.Publipostage?.SelectNone();
    }

    private void Publipostage_ReponseDataLoaded(object sender, EventArgs e)
    {
        this.Publipostage?.SelectNone();
    }
    #endregion
}
