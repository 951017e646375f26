using System.Data;
using System.Runtime.Serialization;
using System.Security;
using GallaTor.Extensions;
using GallaTor.FastSerializer;
using GallaTor.Objets.Core;
using GallaTor.UI.Core;
using JetBrains.Annotations;
using MemberNotNullAttribute = System.Diagnostics.CodeAnalysis.MemberNotNullAttribute;
using MemberNotNullWhenAttribute = System.Diagnostics.CodeAnalysis.MemberNotNullWhenAttribute;

namespace GallaTor.Objets.Editions;

/// <summary>
/// Classe de base pour l'historique des editions.
/// </summary>
/// <seealso cref="UpdatableDataEntity" />
/// <seealso cref="IEditHisto" />
[Serializable]
public abstract class BaseEditHisto : UpdatableDataEntity,
                                      IEditHisto
{
    #region Attributs
    private string _codeExterne;
    private int _codeModele;
    private BaseEditLinkedObject _externalLink;
    private bool _loadingSuivisEnCours;
    private ModeEdition _modeEdition;
    private IUpdatableDataEntityCollection _suivis;
    private bool _loadedSuivis;
    #endregion
    #region Constructeurs
    /// <summary>
    /// Constructeur par défaut.
    /// </summary>
    protected BaseEditHisto()
    {
        // The DataRow and serialization constructors skip this default. There the mode comes from
        // the row or the stream instead.
        this._modeEdition = ModeEdition.Ponctuelle;
    }

    /// <summary>
    /// Constructeur utilisé pour la récupération de l'objet à partir d'un dataRow de data set.
    /// </summary>
    /// <param name="dRow">Le dataRow représentant l'objet.</param>
    protected BaseEditHisto(DataRow dRow, int rowPosition)
        : base(dRow, rowPosition)
    {
    }

    /// <summary>
    /// Constructeur spécifiant les données sérialisées.
    /// </summary>
    /// <param name="info">Serialization information.</param>
    /// <param name="context">Streaming context.</param>
    [Obsolete(DiagnosticId = "SYSLIB0051")]
    protected BaseEditHisto(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
    }
    #endregion
    #region Propriétés
    /// <inherited/>
    public virtual string CodeExterne
    {
        get => this._codeExterne;
        set
        {
            // Setting an equal value raises no change events. This pattern is repeated in the
            // other setters.
            if (Equals(this._codeExterne, value))
                return;
            OnPropertyChanging(nameof(this.CodeExterne));
            this._codeExterne = value;
            OnPropertyChanged(nameof(this.CodeExterne));
        }
    }

    /// <inherited/>
    public int CodeModele
    {
        get => this._codeModele;
        set
        {
            if (Equals(this._codeModele, value))
                return;
            OnPropertyChanging(nameof(this.CodeModele));
            this._codeModele = value;
            OnPropertyChanged(nameof(this.CodeModele));
        }
    }

    /// <inherited/>
    public IEditHistoSuivi DernierSuivi
    {
        get
        {
            // Reading Suivis may trigger the load, and it throws if a load is already running.
            if (this.Suivis is null)
                return null;
            // The last item counts as the latest entry, so the order of the loaded collection
            // matters. For example, with 3 entries this returns index 2.
            return this.Suivis.Count == 0 ? null : (IEditHistoSuivi)this.Suivis[this.Suivis.Count - 1];
        }
    }

    /// <inherited/>
    public BaseEditLinkedObject ExternalLink
    {
        get => this._externalLink;
        set
        {
            if (Equals(this._externalLink, value))
                return;
            OnPropertyChanging(nameof(this.ExternalLink));
            this._externalLink = value;
            OnPropertyChanged(nameof(this.ExternalLink));
        }
    }

    /// <inherited/>
    public int Id => this.DatabasePrimaryKeyValue is null ? -1 : (int)this.DatabasePrimaryKeyValue;

    /// <inherited/>
    public string LibelleTypeEdition => this._modeEdition.ToString();

    /// <inherited/>
    [MemberNotNullWhen(true, nameof(_suivis), nameof(Suivis))]
    public bool LoadedSuivis
    {
        [MemberNotNullWhen(true, nameof(_suivis), nameof(Suivis))]
        get => this._loadedSuivis;
        [MemberNotNullWhen(true, nameof(_suivis), nameof(Suivis))]
        private set => this._loadedSuivis = value;
    }

    /// <inherited/>
    public BaseModeleEdition Modele => GiveModele(this._codeModele);

    /// <inherited/>
    public string ModeleTitre => Modele.Titre;

    /// <inherited/>
    public IEditHistoSuivi SuiviInitial
    {
        get
        {
            if (this.Suivis is null)
                return null;
            return this.Suivis.Count == 0 ? null : (IEditHistoSuivi)this.Suivis[0];
        }
    }

    /// <inherited/>
    public IUpdatableDataEntityCollection Suivis
    {
        get
        {
            // Reading Suivis from inside LoadRelatedSuivis would re-enter the load. The
            // in-progress flag turns that into an exception instead.
            if (this._loadingSuivisEnCours)
                throw new InvalidOperationException(CB_Objets_Editions.BaseEditHisto_Suivis_IsAlreadyLoading);
            if (!this.LoadedSuivis)
            {
                // The result is not cached unless the implementation calls EndLoadingSuivi, which
                // sets LoadedSuivis.
                this._suivis = LoadRelatedSuivis();
            }
            return this._suivis;
        }
    }

    /// <inherited/>
    public ModeEdition TypeEdition
    {
        get => this._modeEdition;
        set
        {
            if (Equals(this._modeEdition, value))
                return;
            OnPropertyChanging(nameof(this.TypeEdition));
            this._modeEdition = value;
            OnPropertyChanged(nameof(this.TypeEdition));
        }
    }
    #endregion
    #region Methodes
    /// <inherited/>
    public bool AddSuivi(IEditHistoSuivi suivi)
    {
        // The follow-up entries are reloaded unconditionally, even if already loaded, so the entry
        // is added to a fresh collection.
        this._suivis = LoadRelatedSuivis();
        if (this._suivis is null)
            return false;
        this._suivis.Add(suivi);
        OnPropertyChanged(nameof(this.Suivis));
        return true;
    }

    /// <inherited/>
    public override bool Delete()
    {
        // Reading Suivis may load the entries first. The entries are deleted before the entity
        // itself.
        if (this.Suivis is null)
            return false;

        this.Suivis.DeleteAll();
        return base.Delete();
    }

    /// <inherited/>
    public bool DeleteSuivi(byte rang)
    {
        this._suivis = LoadRelatedSuivis();
        if (this._suivis is null)
            return false;

        // Entries are matched by Rang. If several share a rank, only the first is deleted.
        var query = this._suivis.Cast<IEditHistoSuivi>()
                                .Where(suivi => suivi.Rang == rang);
        if (query.Any())
        {
            var existing = query.ElementAtOrDefault(0);
            // Returns false when the entry's own Delete fails. In that case no change notification
            // is raised.
            if (existing is not null &&
                existing.Delete())
            {
                OnPropertyChanged(nameof(this.Suivis));
                return true;
            }
            return false;
        }
        else
            return false;
    }

    /// <inherited/>
    [Obsolete(DiagnosticId = "SYSLIB0051")]
    [SecurityCritical]
    public override void GetObjectData(SerializationInfo info,
                                       StreamingContext context)
    {
        base.GetObjectData(info, context);
    }

    /// <inherited/>
    public IEditHistoSuivi GetSuivi(byte rang)
    {
        // Like AddSuivi, this always reloads before searching. It returns null when nothing
        // matches.
        this._suivis = LoadRelatedSuivis();
        if (this._suivis is null)
            return null;

        var query = this._suivis.Cast<IEditHistoSuivi>()
                                .Where(suivi => suivi.Rang == rang);
        return query.Any() ? query.ElementAtOrDefault(0) : null;
    }

    /// <summary>
    /// Raises the <see cref="BaseEntity.Validating"/> event.
    /// </summary>
    /// <param name="e">The <see cref="ValidatingEventArgs"/> used for the event.</param>
    protected override void OnValidating([NotNull] ValidatingEventArgs e)
    {
        ArgumentNullException.ThrowIfNull(e);
        base.OnValidating(e);

        // The checks stop at the first failure, so the user sees one warning at a time.
        if (string.IsNullOrEmpty(this._codeExterne))
        {
            PromptUser.MessageWarning(CB_Objets_Editions.BaseEditHisto_OnValidating_SaisieIncomplete,
                                      CB_Objets_Editions.BaseEditHisto_OnValidating_CodeExterne);
            e.Validated = false;
            return;
        }

        if (this._codeModele == 0)
        {
            PromptUser.MessageWarning(CB_Objets_Editions.BaseEditHisto_OnValidating_SaisieIncomplete,
                                      CB_Objets_Editions.BaseEditHisto_OnValidating_CodeModele);
            e.Validated = false;
            return;
        }

        // NonDefini, the zero value, counts as unset. The default constructor sets Ponctuelle,
        // so this check catches rows or streams that carry 0.
        if (this._modeEdition == ModeEdition.NonDefini)
        {
            PromptUser.MessageWarning(CB_Objets_Editions.BaseEditHisto_OnValidating_SaisieIncomplete,
                                      CB_Objets_Editions.BaseEditHisto_OnValidating_ModeEdition);
            e.Validated = false;
            return;
        }

        if (this._externalLink is not null
         && !this._externalLink.Validate())
        {
            PromptUser.MessageWarning(CB_Objets_Editions.BaseEditHisto_OnValidating_SaisieIncomplete,
                                      CB_Objets_Editions.BaseEditHisto_OnValidating_ExternalLink);
            e.Validated = false;
            return;
        }

        // An empty follow-up list only fails validation for an entity that is not New and whose
        // list has already been loaded. An unloaded list is never loaded here.
        if (this.DataState != DataState.New
         && this.LoadedSuivis
         && this._suivis is not null
         && this._suivis.Count == 0)
        {
            PromptUser.MessageWarning(CB_Objets_Editions.BaseEditHisto_OnValidating_SaisieIncomplete,
                                      CB_Objets_Editions.BaseEditHisto_OnValidating_Suivis);
            e.Validated = false;
            return;
        }
    }

    /// <summary>
    /// Chargement du modèle d'édition en fonction de son identifiant.
    /// </summary>
    /// <param name="idModele">Identifiant du modèle d'édition.</param>
    /// <returns>Le modèle d'édition.</returns>
    protected abstract BaseModeleEdition GiveModele(int idModele);

    /// <summary>
    /// Chargement des suivis de cette édition.
    /// </summary>
    /// <returns>La liste des suivis de cette édition.</returns>
    [MemberNotNull(nameof(_suivis))]
    protected abstract IUpdatableDataEntityCollection LoadRelatedSuivis();

    /// <summary>
    /// To be used by implementors upon
    /// <see cref="LoadRelatedSuivis"/> to notify that now the data
    /// is being loading related suivi objects.
    /// </summary>
    protected void BeginLoadingSuivi()
    {
        // Must be paired with EndLoadingSuivi. If the load throws in between, the flag stays set
        // and Suivis keeps throwing.
        this._loadingSuivisEnCours = true;
    }

    /// <summary>
    /// To be used by implementors upon
    /// <see cref="LoadRelatedSuivis"/> finished to load their related suivi objects,
    /// to notify that the list is loaded.
    /// </summary>
    protected void EndLoadingSuivi()
    {
        this._loadingSuivisEnCours = false;
        // Only this call, FillEntityFromDataRow and deserialization change LoadedSuivis.
        this.LoadedSuivis = true;
    }
    #endregion
    #region Gestion de la sérialisation facile et rapide
    /// <summary>
    /// Fills the entity from provided <see cref="DataRow"/>.
    /// </summary>
    /// <param name="dRow">The d row.</param>
    /// <param name="rowPosition">The row position.</param>
    protected override void FillEntityFromDataRow(DataRow dRow, int rowPosition)
    {
        // A refill from a row marks the follow-up entries as stale, so the next read of Suivis
        // reloads them.
        this.LoadedSuivis = false;
    }

    /// <summary>
    /// Deserializes the data owned by this instance. This method
    /// will never be called elsewhere than at object initialization.
    /// Call base class method most likely at method beginning.
    /// </summary>
    /// <param name="reader">The data reader.</param>
    /// <param name="context">Context.</param>
    /// <exception cref="ArgumentNullException">Si reader est null.</exception>
    protected override void InternalDeserializeOwnedData([NotNull] SerializationReader reader, object context)
    {
        ArgumentNullException.ThrowIfNull(reader);
        base.InternalDeserializeOwnedData(reader, context);
        // The read order must match InternalSerializeOwnedData field for field, or every later
        // field is misread.
        this._codeExterne = reader.ReadOptimizedString();
        this._codeModele = reader.ReadOptimizedInt32();
        this._modeEdition = (ModeEdition)reader.ReadOptimizedInt32();
        this._externalLink = (BaseEditLinkedObject)reader.ReadObject();
        this.LoadedSuivis = reader.ReadBoolean();
        this._suivis = (IUpdatableDataEntityCollection)reader.ReadObject();
        // The in-progress flag is restored as it was saved, so a mid-load snapshot comes back in
        // that state.
        this._loadingSuivisEnCours = reader.ReadBoolean();
    }

    /// <summary>
    /// Serializes the data owned by this instance. Call base class method most likely at method end.
    /// </summary>
    /// <param name="writer">The data writer.</param>
    /// <param name="context">Context.</param>
    /// <exception cref="ArgumentNullException">Si writer est null.</exception>
    protected override void InternalSerializeOwnedData([NotNull] SerializationWriter writer, object context)
    {
        ArgumentNullException.ThrowIfNull(writer);
        base.InternalSerializeOwnedData(writer, context);
        writer.WriteOptimized(this._codeExterne);
        writer.WriteOptimized(this._codeModele);
        writer.WriteOptimized((int)this._modeEdition);
        writer.WriteObject(this._externalLink);
        writer.Write(this.LoadedSuivis);
        writer.WriteObject(this._suivis);
        // Any field added here must also be read back in InternalDeserializeOwnedData at the same
        // position.
        writer.Write(this._loadingSuivisEnCours);
    }
    #endregion
}
