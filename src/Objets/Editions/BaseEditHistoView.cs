using System;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;
using System.Security;

using GallaTor.FastSerializer;
using GallaTor.Objets.Core;
using GallaTor.UI.Core;

namespace GallaTor.Objets.Editions
{
    /// <summary>
    /// Représente une vue sur une édition d'historique.
    /// </summary>
    [Serializable()]
    public abstract class BaseEditHistoView : UpdatableDataEntity, IEditHistoView, ITiersInformation
    {
        #region Variables membres

        /// <summary>
        /// L'édition de l'historique.
        /// </summary>
        private BaseEditHisto _editHisto;

        /// <summary>
        /// Le rang du courrier.
        /// </summary>
        private byte _rang;

        #endregion

        #region Constructeurs

        /// <summary>
        /// Initialise les nouvelles instances de la classe <see cref="BaseEditHistoView"/>.
        /// </summary>
        protected BaseEditHistoView() : base() { }

        /// <summary>
        /// Initialise les nouvelles instances de la classe <see cref="BaseEditHistoView"/>.
        /// </summary>
        /// <param name="editHisto">Le <see cref="BaseEditHisto"/> à embaser.</param>
        /// <param name="rang">Le rang de suivi du courrier.</param>
        /// <exception cref="T:System.ArgumentNullException">
        /// Le paramètre <paramref name="editHisto">editHisto</paramref> est <see langword="null"/>.
        /// </exception>
        protected BaseEditHistoView(BaseEditHisto editHisto, byte rang)
        {
            // Checked here as well as in CreateView so the exception names this constructor's
            // argument before any view state is touched.
            if (editHisto == null)
            {
                throw new ArgumentNullException(nameof(editHisto));
            }

            CreateView(editHisto, rang);
        }

        /// <summary>
        /// Initialise les nouvelles instances de la classe <see cref="BaseEditHistoView"/>.
        /// </summary>
        /// <param name="dRow">La ligne de données permettant d'instancier l'objet.</param>
        /// <param name="rowPosition">La position de la ligne de données dans la table.</param>
        protected BaseEditHistoView(DataRow dRow, int rowPosition) : base(dRow, rowPosition) { }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="BaseEditHistoView"/> à partir du contexte de désérialisation spécifié.
        /// </summary>
        /// <param name="info">Le <see cref="T:System.Runtime.Serialization.SerializationInfo"></see> à remplir avec les données.</param>
        /// <param name="context">La structure <see cref="T:System.Runtime.Serialization.StreamingContext"></see> cible de cette sérialisation.</param>
        /// <exception cref="T:System.Runtime.Serialization.SerializationException">Le nom de la classe est <see langword="null "></see> ou <see cref="P:System.Runtime.Serialization.SerializationInfo.ClassName"></see> a la valeur 0.</exception>
        /// <exception cref="T:System.Security.Permissions.SecurityPermission">
        /// Le paramètre <paramref name="info">SerializationInfo</paramref> est <see langword="null "></see>.
        /// </exception>
        /// <remarks>
        /// Pour permettre l'héritage, la création du constructeur de désérialisation est encapsulée dans un constructeur public appelant.
        /// </remarks>
        [Obsolete(DiagnosticId = "SYSLIB0051")]
        protected BaseEditHistoView(SerializationInfo info, StreamingContext context) : base(info, context) { }

        #endregion

        #region Propriétés

        /// <summary>
        /// Obtient le code externe.
        /// </summary>
        /// <value>
        /// Le code externe.
        /// </value>
        public string CodeExterne
        {
            // Unlike CodeModele, this has no null guard and throws on a view built without an
            // edition history, for example through the parameterless constructor.
            get { return _editHisto.CodeExterne; }
        }

        /// <summary>
        /// Obtient le code du modèle d'édition.
        /// </summary>
        /// <value>
        /// Le code du modèle d'édition.
        /// </value>
        public int CodeModele
        {
            get
            {
                // Returns 0 when no edition history is attached, so callers can read a model code
                // without checking IsDefinedEdit first.
                if (_editHisto != null)
                {
                    return _editHisto.CodeModele;
                }
                return 0;
            }
        }

        /// <summary>
        /// Obtient ou définit le code de la réponse reçue.
        /// </summary>
        /// <value>
        /// Le code de la réponse reçue.
        /// </value>
        public string CodeReponse
        {
            get
            {
                // InternalSuivi calls GetSuivi on every access, so each read here looks up the
                // follow-up again rather than using a cached one.
                if (InternalSuivi != null)
                {
                    return InternalSuivi.CodeReponse;
                }

                return string.Empty;
            }
            set
            {
                // With no follow-up present, the assignment is silently dropped and raises no
                // error.
                if (InternalSuivi != null)
                {
                    InternalSuivi.CodeReponse = value;
                }
            }
        }

        /// <summary>
        /// Obtient la date de publication de l'historique.
        /// </summary>
        /// <value>
        /// La date de publication de l'historique.
        /// </value>
        public DateTime DateHeureEdition
        {
            get
            {
                if (InternalSuivi != null)
                {
                    return InternalSuivi.DateHeureEdition;
                }
                // MinValue stands for "no follow-up", the same marker BaseEditHistoSuivi uses for
                // an edition date that is not set.
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Obtient ou définit la date de la réponse.
        /// </summary>
        /// <value>
        /// La date de la réponse.
        /// </value>
        public DateTime? DateReponse
        {
            get
            {
                if (InternalSuivi != null)
                {
                    return InternalSuivi.DateReponse;
                }
                return null;
            }
            set
            {
                if (InternalSuivi != null)
                {
                    InternalSuivi.DateReponse = value;
                }
            }
        }

        /// <summary>
        /// Obtient l'édition de l'historique.
        /// </summary>
        /// <value>
        /// L'édition de l'historique.
        /// </value>
        public IEditHisto EditHisto
        {
            get { return _editHisto; }
        }

        /// <summary>
        /// Détermine si le suivi du courrier correspond au dernier rang existant.
        /// </summary>
        /// <value>
        /// Si <c>true</c>, le suivi du courrier correspond au dernier rang existant.
        /// </value>
        public bool EstDernierRang
        {
            get
            {
                // With no follow-up, the view counts as the last rank; code that relies on this
                // must handle a view with no follow-up data.
                if (InternalSuivi == null)
                {
                    return true;
                }

                return InternalSuivi.EstDernierRang;
            }
        }

        /// <summary>
        /// Obtient ou définit un objet faiblement typé.
        /// </summary>
        /// <value>
        /// Un objet faiblement typé.
        /// </value>
        public BaseEditLinkedObject ExternalLink
        {
            get { return _editHisto?.ExternalLink; }
            // Unlike the getter, the setter has no null guard and throws when no edition history
            // is attached.
            set { _editHisto.ExternalLink = value; }
        }

        /// <summary>
        /// Obtient l'identifiant unique.
        /// </summary>
        /// <value>
        /// L'identifiant unique.
        /// </value>
        public int Id
        {
            get { return _editHisto.Id; }
        }

        /// <summary>
        /// Obtient ou définit une valeur indiquant si l'entité est affichable.
        /// </summary>
        /// <value>
        /// Si <c>true</c>, l'entité est affichable.
        /// </value>
        public override bool IsAllowedAffichage => _editHisto.IsAllowedAffichage;

        /// <summary>
        /// Obtient une valeur indiquant si l'ajout de l'entité par l'utilisateur courant est possible.
        /// </summary>
        /// <value>
        /// Si <c>true</c>, l'ajout est possible.
        /// </value>
        public override bool IsAllowedAjout => _editHisto.IsAllowedAjout;

        /// <summary>
        /// Obtient une valeur indiquant si la modification de l'entité par l'utilisateur courant est possible.
        /// </summary>
        public override bool IsAllowedModification => _editHisto.IsAllowedModification;

        /// <summary>
        /// Obtient une valeur indiquant si la suppression de l'entité par l'utilisateur courant est possible.
        /// </summary>
        public override bool IsAllowedSuppression => _editHisto.IsAllowedSuppression;

        /// <summary>
        /// Obtient une valeur indiquant si l'historique d'édition est défini.
        /// </summary>
        /// <value>
        /// Si <c>true</c>, l'historique d'édition est défini.
        /// </value>
        public bool IsDefinedEdit
        {
            get { return _editHisto != null; }
        }

        /// <summary>
        /// Obtient une valeur indiquant si les informations de suivi de l'historique d'édition sont définies.
        /// </summary>
        /// <value>
        /// Si <c>true</c>, les informations de suivi de l'historique d'édition sont définies.
        /// </value>
        public bool IsDefinedSuivi
        {
            // Evaluated through GetSuivi each time, so the result can change when the edition
            // history's follow-up list changes.
            get { return InternalSuivi != null; }
        }

        /// <summary>
        /// Obtient la description du suivi.
        /// </summary>
        /// <value>
        /// La description du suivi.
        /// </value>
        public string LibelleRelance
        {
            get
            {
                if (InternalSuivi != null)
                {
                    return InternalSuivi.LibelleRelance;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Obtient la description du suivi.
        /// </summary>
        /// <value>
        /// La description du suivi.
        /// </value>
        public string LibelleSuivi
        {
            get
            {
                if (InternalSuivi != null)
                {
                    return InternalSuivi.LibelleSuivi;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Obtient le libellé du type d'historique d'édition.
        /// </summary>
        /// <value>
        /// Le type d'historique d'édition.
        /// </value>
        public string LibelleTypeEdition
        {
            get
            {
                // Gives the enum member name through ToString, not a localized label.
                return _editHisto.TypeEdition.ToString();
            }
        }

        /// <summary>
        /// Obtient le modèle d'édition associé à l'édition.
        /// </summary>
        /// <value>
        /// Le modèle d'édition associé à l'édition.
        /// </value>
        public BaseModeleEdition Modele
        {
            get { return _editHisto.Modele; }
        }

        /// <summary>
        /// Obtient le titre exploitable par l'utilisateur du modèle d'édition.
        /// </summary>
        /// <value>
        /// Le titre exploitable par l'utilisateur du modèle d'édition.
        /// </value>
        public string ModeleTitre
        {
            get { return _editHisto.ModeleTitre; }
        }

        /// <summary>
        /// Obtient le rang.
        /// </summary>
        /// <value>
        /// Le rang.
        /// </value>
        public byte Rang
        {
            get { return _rang; }
        }

        /// <summary>
        /// Obtient le rang maximum.
        /// </summary>
        /// <value>
        /// Le rang maximum.
        /// </value>
        public byte RangMaximum
        {
            get
            {
                if (InternalSuivi != null)
                {
                    return InternalSuivi.RangMaximum;
                }
                return 0;
            }
        }

        /// <summary>
        /// Obtient une valeur indiquant s'il est nécessaire de suivre la réponse.
        /// </summary>
        /// <value>
        /// Si <c>true</c>, le suivit de la réponse est nécessaire.
        /// </value>
        public bool SuiviReponse
        {
            // Short-circuit && means a missing follow-up reads as false without touching the null
            // instance.
            get { return InternalSuivi != null && InternalSuivi.SuiviReponse; }
        }

        /// <summary>
        /// Obtient ou définit le méthode d'édition de l'historique d'édition.
        /// </summary>
        /// <value>
        /// La méthode d'édition de l'historique d'édition.
        /// </value>
        public ModeEdition TypeEdition
        {
            get { return _editHisto.TypeEdition; }
            set { _editHisto.TypeEdition = value; }
        }

        #endregion

        #region Propriétés protégées

        /// <summary>
        /// Obtient l'édition de l'historique.
        /// </summary>
        /// <value>
        /// L'édition de l'historique.
        /// </value>
        protected IEditHisto InternalEditHisto
        {
            get { return _editHisto; }
        }

        /// <summary>
        /// Obtient les informations de suivi de l'historique d'édition.
        /// </summary>
        /// <value>
        /// Les informations de suivi de l'historique d'édition.
        /// </value>
        protected BaseEditHistoSuivi InternalSuivi
        {
            get
            {
                if (_editHisto != null)
                {
                    // The follow-up is found by this view's rank each time. The cast assumes
                    // GetSuivi returns a BaseEditHistoSuivi or null, and any other type throws.
                    return (BaseEditHistoSuivi)_editHisto.GetSuivi(_rang);
                }

                return null;
            }
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Annule les information concernant la relance du courrier, et l'attente de sa réponse.
        /// </summary>
        public void AnnulerRelanceReponseEdition()
        {
            BaseEditHistoSuivi suivi = InternalSuivi;
            // The follow-up is read once into a local so the null check and the call use the same
            // instance.
            suivi?.AnnulerRelanceReponseEdition();
        }

        /// <summary>
        /// Enregistre la réponse de la réponse en cours.
        /// </summary>
        /// <param name="reponse">The reponse.</param>
        public void EnregistreReponse(string reponse)
        {
            BaseEditHistoSuivi suivi = InternalSuivi;
            // Does nothing when no follow-up exists for this rank.
            suivi?.EnregistreReponse(reponse);
        }

        /// <summary>
        /// Renseigne un objet <see cref="T:System.Runtime.Serialization.SerializationInfo"></see> avec les données nécessaires pour sérialiser l'objet cible.
        /// </summary>
        /// <param name="info">L'objet <see cref="T:System.Runtime.Serialization.SerializationInfo"></see> à renseigner avec les données.</param>
        /// <param name="context">La structure <see cref="T:System.Runtime.Serialization.StreamingContext"></see> cible de cette sérialisation.</param>
        /// <exception cref="T:System.Security.Permissions.SecurityPermission">
        /// Le paramètre <paramref name="info">SerializationInfo</paramref> est <see langword="null "></see>.
        /// </exception>
        [Obsolete(DiagnosticId = "SYSLIB0051")]
        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Crée la vue sur l'édition de l'historique à partir de l'édition de l'historique et du rang de suivi.
        /// </summary>
        /// <param name="editHisto">L'édition de l'historique.</param>
        /// <param name="rang">Le rang de suivi.</param>
        /// <exception cref="T:System.ArgumentNullException">
        /// Le paramètre <paramref name="editHisto">editHisto</paramref> est <see langword="null"/>.
        /// </exception>
        /// <exception cref="T:System.InvalidOperationException">
        /// Les suivis d'édition n'existent pas, ou il n'existe pas le nombre de suivis indiqué par le paramètre de rang.
        /// </exception>
        /// <exception cref="T:System.InvalidOperationException">
        /// L'objet envoyé en paramètre n'est pas enregistré dans le référentiel de stockage.
        /// </exception>
        /// <exception cref="T:System.InvalidOperationException">
        /// L'objet envoyé en paramètre a des données en attente de sauvegarde.
        /// </exception>
        protected void CreateView(BaseEditHisto editHisto, byte rang)
        {
            if (editHisto == null)
            {
                throw new ArgumentNullException(nameof(editHisto));
            }

            // -1 means "no follow-up list", which makes the upper bound -2 so every rank fails the
            // range check.
            Int32 nbSuivis = -1;
            if (editHisto.Suivis != null)
            {
                nbSuivis = editHisto.Suivis.Count;
            }
            // The rank is a byte, so rang < 0 is never true; only the upper bound matters. For
            // example, with 3 follow-ups the valid ranks are 0 to 2.
            if ((rang < 0) | (rang > (nbSuivis - 1)))
            {
                throw new InvalidOperationException(GallaTor.Objets.Editions.CB_Objets_Editions.BaseEditHistoView_CreateView_RangExceptionMessage);
            }

            // The fields are assigned between OnDataLoading and OnDataLoaded, so the state checks
            // below run only after _editHisto and _rang are set.
            OnDataLoading(EventArgs.Empty);

            _editHisto = editHisto;
            _rang = rang;

            // The checks run after assignment. If one throws, this instance keeps a reference to
            // the edition history but has no event subscriptions and is not marked as loaded.
            if (editHisto.IsDirty || (InternalSuivi == null) || (InternalSuivi.IsDirty))
            {
                throw new InvalidOperationException(GallaTor.Objets.Editions.CB_Objets_Editions.BaseEditHistoView_CreateView_IsDirtyExceptionMessage);
            }

            // The non-short-circuit & is used here; InternalSuivi is already known to be non-null
            // from the previous check.
            if (!(editHisto.EstPersistant & InternalSuivi.EstPersistant))
            {
                throw new InvalidOperationException(GallaTor.Objets.Editions.CB_Objets_Editions.BaseEditHistoView_CreateView_EstPersistantExceptionMessage);
            }

            // Changes on the edition history and the follow-up are relayed as this view's own
            // notifications. These handlers are never removed here, so the source objects keep
            // this view alive.
            _editHisto.PropertyChanging += HandlePropertyChanging;
            _editHisto.PropertyChanged += HandlePropertyChanged;

            // The subscription is made on the follow-up that exists for this rank now; a follow-up
            // that replaces it later is not subscribed.
            InternalSuivi.PropertyChanging += HandlePropertyChanging;
            InternalSuivi.PropertyChanged += HandlePropertyChanged;

            SetPersistentDataLoaded();

            OnDataLoaded(EventArgs.Empty);
        }

        /// <summary>
        /// Désérialise les données de l'instance.
        /// </summary>
        /// <param name="reader">Le lecteur contenant les données à désérialiser.</param>
        /// <param name="context">Le contexte de désérialisation propre à l'instance désérialisée.</param>
        /// <exception cref="ArgumentNullException">
        /// Le paramètre <paramref name="reader">reader</paramref> est <see langword="null"/>.
        /// </exception>
        protected override void InternalDeserializeOwnedData(SerializationReader reader, Object context)
        {
            if (reader is null)
            {
                throw new ArgumentNullException(nameof(reader));
            }

            base.InternalDeserializeOwnedData(reader, context);
            // Handlers are not reattached after deserialization, so a deserialized view does not
            // relay change notifications.
            _editHisto = (BaseEditHisto)reader.ReadObject();
            // Paired with writer.Write(_rang) for a byte; the order must match
            // InternalSerializeOwnedData.
            _rang = reader.ReadByte();
        }

        /// <summary>
        /// Sérialise les données de l'instance.
        /// </summary>
        /// <param name="writer">Le writer où sont sérialisées les données.</param>
        /// <param name="context">Le contexte de sérialisation propre à l'instance sérialisée.</param>
        /// <exception cref="ArgumentNullException">
        /// Le paramètre <paramref name="writer">writer</paramref> est <see langword="null"/>.
        /// </exception>
        protected override void InternalSerializeOwnedData(SerializationWriter writer, Object context)
        {
            if (writer is null)
            {
                throw new ArgumentNullException(nameof(writer));
            }

            base.InternalSerializeOwnedData(writer, context);
            writer.WriteObject(_editHisto);
            writer.Write(_rang);
        }

        /// <summary>
        /// Responds to the <see cref='SerializablePropertyTrackingObject.Validating'/> event of <see cref='UpdatableDataEntity'/>.
        /// </summary>
        /// <param name='e'>The event data.</param>
        /// <remarks>Raises the <see cref='SerializablePropertyTrackingObject.Validating'/> event.</remarks>
        protected override void OnValidating(ValidatingEventArgs e)
        {
            if (e is null)
            {
                throw new ArgumentNullException(nameof(e));
            }

            base.OnValidating(e);

            // A view with no edition history is always invalid, and nothing is shown to the user.
            if (_editHisto == null)
            {
                e.Validated = false;
                return;
            }
            else
            {
                if (!_editHisto.Validate())
                {
                    e.Validated = false;
                }
            }
        }

        /// <summary>
        /// Enregistre la propagation de l'événement <see cref="E:DataEntity.PropertyChanged" /> de l'objet embasé.
        /// </summary>
        /// <param name="sender">L'expéditeur de l'événement.</param>
        /// <param name="e">Les données de l'argument de l'événement.</param>
        private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A change to the follow-up list can change which follow-up this rank resolves to, so
            // every property that depends on the follow-up is announced.
            if (e.PropertyName == nameof(IEditHisto.Suivis))
            {
                OnPropertyChanged(
                    nameof(IsDefinedSuivi),
                    nameof(Rang),
                    nameof(DateHeureEdition),
                    nameof(SuiviReponse),
                    nameof(CodeReponse),
                    nameof(DateReponse),
                    nameof(LibelleRelance),
                    nameof(LibelleSuivi),
                    nameof(EstDernierRang),
                    nameof(RangMaximum));
            }
            else
            {
                // Other names are forwarded unchanged, so a property name from the source object
                // reaches listeners even if the view has no property of that name.
                OnPropertyChanged(e.PropertyName);
            }
        }

        /// <summary>
        /// Enregistre la propagation de l'événement <see cref="E:DataEntity.PropertyChanging" /> de l'objet embasé.
        /// </summary>
        /// <param name="sender">L'expéditeur de l'événement.</param>
        /// <param name="e">Les données de l'argument de l'événement.</param>
        private void HandlePropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            // This mirrors HandlePropertyChanged; both lists must stay identical so each changing
            // event has a matching changed event.
            if (e.PropertyName == nameof(IEditHisto.Suivis))
            {
                OnPropertyChanging(
                    nameof(IsDefinedSuivi),
                    nameof(Rang),
                    nameof(DateHeureEdition),
                    nameof(SuiviReponse),
                    nameof(CodeReponse),
                    nameof(DateReponse),
                    nameof(LibelleRelance),
                    nameof(LibelleSuivi),
                    nameof(EstDernierRang),
                    nameof(RangMaximum));
            }
            else
            {
                OnPropertyChanging(e.PropertyName);
            }
        }

        #region ITiersInformation Members

        /// <summary>
        /// Obtient les informations concernant la commune du tiers.
        /// </summary>
        /// <value>Les informations concernant la commune du tiers.</value>
        public abstract string CommuneTiers
        {
            get;
        }

        /// <summary>
        /// Obtient les informations concernant la dénomination courte du tiers.
        /// </summary>
        /// <value>Les informations concernant la dénomination courte du tiers.</value>
        public abstract string DenominationCourteTiers
        {
            get;
        }

        /// <summary>
        /// Obtient les informations concernant la dénomination du tiers.
        /// </summary>
        /// <value>Les informations concernant la dénomination du tiers.</value>
        public abstract string DenominationTiers
        {
            get;
        }

        /// <summary>
        /// Obtient les informations concernant l'identifiant métier du tiers.
        /// </summary>
        /// <value>Les informations concernant l'identifiant métier du tiers.</value>
        public abstract string IdentifiantTiers
        {
            get;
        }

        #endregion

        #endregion
    }
}
