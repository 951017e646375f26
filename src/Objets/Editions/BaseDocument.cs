using System.IO.Abstractions;
using GallaTor.Extensions;
using GallaTor.Objets.Core;

namespace GallaTor.Objets.Editions;

/// <summary>
/// Classe de base représentant un document où une édition peut être enregistré
/// </summary>
/// <typeparam name="TEntity">Type de l'objet à écrire dans le document</typeparam>
public abstract class BaseDocument<TEntity>
    where TEntity : BaseEntity
{
    #region Propriétés
    /// <summary>
    /// Gets a short description of the document.
    /// </summary>
    public abstract string Description { get; }

    /// <summary>
    /// Gets the type of document (PDF, Xsl or other).
    /// </summary>
    public abstract DocumentType TypeDocument { get; }
    #endregion
    #region Méthodes
    /// <summary>
    /// Prints the file using the specified printer.
    /// </summary>
    /// <param name="imprimante">The printer.</param>
    public abstract void Print(string imprimante);

    #region Méthodes protégées abstraites
    /// <summary>
    /// Méthode appelée lors de l'appel de la méthode <see cref="ResetWrittenData"/>.
    /// Permet de nettoyer les valeurs entrées dans le document lors de d'une précédente édition
    /// (si la méthode <see cref="ProcessWriteDataEditInitiale"/> a été appelée).
    /// </summary>
    /// <param name="dataEntity">L'objet dont on souhaite enregistrer les données dans le document</param>
    protected abstract void ProcessResetWrittenData(TEntity dataEntity);

    /// <summary>
    /// Méthode appelée lors de l'appel de la méthode <see cref="WriteDataEditInitiale"/>.
    /// Dans le cas d'un document une instance du modèle d'édition associé à ce document doit être créée
    /// (sauf pour les documents de type PDF).
    /// Les données de l'édition doivent ensuite être renseignées dans l'instance du modèle.
    /// </summary>
    /// <param name="dataEntity">L'objet dont on souhaite enregistrer les données dans le document</param>
    protected abstract void ProcessWriteDataEditInitiale(TEntity dataEntity);

    /// <summary>
    /// Méthode appelée lors de l'appel de la méthode <see cref="WriteDataReedition"/>.
    /// Dans le cas d'un document une instance du modèle d'édition associé à ce document doit être créée
    /// avec les données de l'édition initiale(sauf pour les documents de type PDF).
    /// Les données de l'édition doivent ensuite être renseignées dans l'instance du modèle.
    /// </summary>
    /// <param name="dataEntity">L'objet dont on souhaite enregistrer les données dans le document</param>
    /// <param name="editHistoView">L'édition originale pour re-instancier les valeurs de l'édition</param>
    protected abstract void ProcessWriteDataReedition(TEntity dataEntity, IEditHistoView editHistoView);

    /// <summary>
    /// Méthode appelée lors de l'appel de la méthode <see cref="WriteDataRelance"/>.
    /// Dans le cas d'un document une instance du modèle d'édition associé à ce document doit être créée
    /// avec les données de l'édition pour la relance (sauf pour les documents de type PDF).
    /// Les données de l'édition doivent ensuite être renseignées dans l'instance du modèle.
    /// </summary>
    /// <param name="dataEntity">L'objet dont on souhaite enregistrer les données dans le document</param>
    /// <param name="editHisto">L'historique de l'édition pour la relance</param>
    protected abstract void ProcessWriteDataRelance(TEntity dataEntity, IEditHisto editHisto);
    #endregion
    #endregion
    #region Constructeurs
    /// <summary>
    /// Constructeur protégé
    /// </summary>
    /// <param name="nombreExemplaires">Le nb d'exemplaires</param>
    /// <exception cref="ArgumentOutOfRangeException"></exception>
    protected BaseDocument(IServiceProvider services, int nombreExemplaires)
    {
        // Services is stored without a null check, unlike the worker base class.
        this.Services = services;
        this.State    = DocumentState.Closed;
        // Zero or negative copy counts are rejected. State has already been set, but the object is
        // never returned.
        if (nombreExemplaires <= 0)
        {
            throw new ArgumentOutOfRangeException(CB_Objets_Editions.BaseDocument_New_ArgumentOutOfRangeException);
        }
        // Each instance gets a new id, so two documents built from the same data still differ.
        this.DocumentId = Guid.NewGuid();
        this.ModeEdition = ModeEditionDocument.NonDefini;
        this.NombreExemplaires = nombreExemplaires;
    }
    #endregion
    #region Propriétés
    /// <summary>
    /// ID du document en cours
    /// </summary>
    /// <value>The document id.</value>
    public Guid DocumentId { get; private set; }
    /// <summary>
    /// Mode d'édition en cours du document
    /// </summary>
    /// <value>The mode.</value>
    public ModeEditionDocument ModeEdition { get; private set; }
    /// <summary>
    /// Nombre d'exemplaires de l'édition
    /// </summary>
    /// <value>The number of copies.</value>
    public int NombreExemplaires { get; private set; }
    /// <summary>
    /// Etat du document en cours
    /// </summary>
    /// <value>The state of the document.</value>
    public DocumentState State { get; private set; }
    /// <summary>
    /// Service provider.
    /// </summary>
    /// <value>The services.</value>
    protected IServiceProvider Services { get; }
    /// <summary>
    /// Whether the document supports direct file saving via SaveAsPdfFile.
    /// Returns false for documents that require GUI interaction (e.g., Word fields).
    /// </summary>
    public virtual bool SupportsSaveAsPdfFile => true;

    #endregion
    #region Méthodes
    /// <summary>
    /// Saves the resulting document to a PDF file on disk.
    /// Override in derived classes for direct saving, or
    /// use <see cref="SupportsSaveAsPdfFile"/> to check support first.
    /// </summary>
    /// <param name="file">Target PDF file.</param>
    /// <exception cref="NotSupportedException">Thrown when direct saving is not supported.</exception>
    public virtual void SaveAsPdfFile(IFileInfo file)
    {
        // A null file is rejected even when saving is supported.
        ArgumentNullException.ThrowIfNull(file);

        // The base body only validates. When support is true it returns without writing anything,
        // so derived classes must do the actual save.
        if (!this.SupportsSaveAsPdfFile)
        {
            throw new NotSupportedException(
                CB_Objets_Editions.BaseDocument_SaveAsPdfFile_NotSupportedException.ToFormat(this.GetType().Name));
        }
    }

    /// <summary>
    /// Raises only Closing. DocumentClosed is raised only from OnDocumentClosed, which a derived
    /// class has to call.
    /// </summary>
    internal void CloseDocument()
    {
        this.OnDocumentClosing(EventArgs.Empty);
    }

    /// <summary>
    /// Raises only Opening. The Opened event is left to the derived class.
    /// </summary>
    internal void OpenDocument()
    {
        this.OnDocumentOpening(EventArgs.Empty);
    }

    /// <summary>
    /// The internal wrappers keep the Process* hooks callable from this assembly without exposing
    /// them publicly.
    /// </summary>
    internal void ResetWrittenData(TEntity dataEntity)
    {
        this.ProcessResetWrittenData(dataEntity);
    }

    internal void WriteDataEditInitiale(TEntity dataEntity)
    {
        this.ProcessWriteDataEditInitiale(dataEntity);
    }

    internal void WriteDataReedition(TEntity dataEntity, IEditHistoView editHistoView)
    {
        this.ProcessWriteDataReedition(dataEntity, editHistoView);
    }

    internal void WriteDataRelance(TEntity dataEntity, IEditHisto editHisto)
    {
        this.ProcessWriteDataRelance(dataEntity, editHisto);
    }

    #region Méthodes protégées
    /// <summary>
    /// Evènement levé lorsque le document est fermé
    /// </summary>
    /// <param name="e">Eventargs</param>
    protected virtual void OnDocumentClosed(EventArgs e)
    {
        this.DocumentClosed?.Invoke(this, e);
    }

    /// <summary>
    /// Evènement levé lorsque le document se ferme
    /// </summary>
    /// <param name="e">Eventargs</param>
    protected virtual void OnDocumentClosing(EventArgs e)
    {
        this.DocumentClosing?.Invoke(this, e);
    }

    /// <summary>
    /// Evènement levé lorsqu'il y a un problème avec le document
    /// </summary>
    /// <param name="e">EventArgs</param>
    protected virtual void OnDocumentError(EventArgs e)
    {
        this.DocumentError?.Invoke(this, e);
    }

    /// <summary>
    /// Evènement levé lorsque le document est ouvert
    /// </summary>
    /// <param name="e">Eventargs</param>
    protected virtual void OnDocumentOpened(EventArgs e)
    {
        this.DocumentOpened?.Invoke(this, e);
    }

    /// <summary>
    /// Evènement levé lorsque l'ouverture du document est engagée
    /// </summary>
    /// <param name="e">Eventargs</param>
    protected virtual void OnDocumentOpening(EventArgs e)
    {
        this.DocumentOpening?.Invoke(this, e);
    }

    /// <summary>
    /// Sets the document edit mode.
    /// </summary>
    /// <param name="mode">The mode.</param>
    protected void SetDocumentEditMode(ModeEditionDocument mode)
    {
        // Mode is changed without touching State. Derived code keeps the two in step.
        this.ModeEdition = mode;
    }

    /// <summary>
    /// Sets the state of the document to <see cref="DocumentState.Error"/>.
    /// </summary>
    protected void SetDocumentErrorState()
    {
        // On error the mode is reset to NonDefini before the event, so handlers see both the Error
        // state and the undefined mode.
        this.State = DocumentState.Error;
        this.ModeEdition = ModeEditionDocument.NonDefini;
        this.OnDocumentError(EventArgs.Empty);
    }

    /// <summary>
    /// Sets the state.
    /// </summary>
    /// <param name="state">The state.</param>
    protected void SetState(DocumentState state)
    {
        this.State = state;
    }
    #endregion
    #endregion
    #region Evènements
    /// <summary>
    /// Evènement levé lorsque le document est fermé
    /// </summary>
    public event EventHandler DocumentClosed;
    /// <summary>
    /// Evènement se produisant lors de la demande de fermeture du document
    /// </summary>
    public event EventHandler DocumentClosing;
    /// <summary>
    /// Evènement levé lorsqu'il y a un problème avec le document
    /// </summary>
    public event EventHandler DocumentError;
    /// <summary>
    /// Evènement levé lorsque l'ouverture du document est effective
    /// </summary>
    public event EventHandler DocumentOpened;
    /// <summary>
    /// Evènement se produisant lors de l'ouverture du document
    /// </summary>
    public event EventHandler DocumentOpening;
    #endregion
}
