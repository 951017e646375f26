using System;
using System.Data;
using System.Runtime.Serialization;
using System.Security;

using GallaTor.Extensions;
using GallaTor.FastSerializer;
using GallaTor.Objets.Core;
using GallaTor.UI.Core;

namespace GallaTor.Objets.Editions
{
    #region Classe

    /// <summary>
    /// Entité de suivi des éditions.
    /// </summary>
    [Serializable()]
    public abstract class BaseEditHistoSuivi : UpdatableDataEntity, IEditHistoSuivi
    {
        #region Variables membres

        /// <summary>
        /// Le rang du suivi
        /// </summary>
        private byte _rang;

        /// <summary>
        /// Le code de l'historique d'édition
        /// </summary>
        private int _cdEditHisto;

        /// <summary>
        /// La date d'édition
        /// </summary>
        private DateTime _dtHeEdition;

        /// <summary>
        /// Vrai = suivre l'envoi
        /// </summary>
        private bool _suiviReponse;

        /// <summary>
        /// Le code de la réponse reçue
        /// </summary>
        private string _cdReponse;

        /// <summary>
        /// La date de la réponse
        /// </summary>
        private DateTime? _dtReponse;

        /// <summary>
        /// Le rang maximum
        /// </summary>
        private byte _rangMaximum;

        /// <summary>
        /// Détermine si le rang maximum a été chargé.
        /// </summary>
        private bool _loadedRangMaximum;

        #endregion

        #region Constructeurs

        /// <summary>
        /// Initialise les nouvelles instances de la classe <see cref="BaseEditHistoSuivi"/>.
        /// </summary>
        protected BaseEditHistoSuivi()
        {
            // MinValue is the "not set" marker that OnValidating rejects, so a new entity fails
            // validation until an edition date is assigned.
            _dtHeEdition = DateTime.MinValue;
            // Starts as an empty code rather than null, so LibelleSuivi and OnValidating see "no
            // reply" through String.IsNullOrEmpty and not through a null check.
            _cdReponse = string.Empty;
            _dtReponse = null;
            _rangMaximum = 0;
            // The maximum rank is loaded lazily on first read of RangMaximum; this flag records
            // whether that load has happened.
            _loadedRangMaximum = false;
        }

        /// <summary>
        /// Initialise les nouvelles instances de la classe <see cref="BaseEditHistoSuivi"/>.
        /// </summary>
        /// <param name="dRow">La ligne de données permettant d'instancier l'objet.</param>
        /// <param name="rowPosition">La position de la ligne de données dans la table.</param>
        protected BaseEditHistoSuivi(DataRow dRow, int rowPosition) : base(dRow, rowPosition) { }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="BaseEditHistoSuivi"/> à partir du contexte de désérialisation spécifié.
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
        protected BaseEditHistoSuivi(SerializationInfo info, StreamingContext context) : base(info, context) { }

        #endregion

        #region Propriétés

        /// <summary>
        /// Obtient ou définit le code de l'historique d'édition.
        /// </summary>
        /// <value>
        /// Le code de l'historique d'édition
        /// </value>
        public int CodeEditHisto
        {
            get { return _cdEditHisto; }
            set
            {
                // object.Equals boxes both ints but compares them by value, so the changing and
                // changed events fire only on a real change.
                if (!object.Equals(_cdEditHisto, value))
                {
                    OnPropertyChanging(nameof(CodeEditHisto));
                    _cdEditHisto = value;
                    OnPropertyChanged(nameof(CodeEditHisto));
                }
            }
        }

        /// <summary>
        /// Obtient ou définit le code de la réponse reçue.
        /// </summary>
        /// <value>
        /// Le code de la réponse reçue
        /// </value>
        public string CodeReponse
        {
            get { return _cdReponse; }
            set
            {
                // object.Equals treats null and empty string as different, so moving from null to
                // empty still raises both events.
                if (!object.Equals(_cdReponse, value))
                {
                    OnPropertyChanging(nameof(CodeReponse));
                    _cdReponse = value;
                    OnPropertyChanged(nameof(CodeReponse));
                }
            }
        }

        /// <summary>
        /// Obtient ou définit la date de l'édition.
        /// </summary>
        /// <value>
        /// La date de l'édition
        /// </value>
        public DateTime DateHeureEdition
        {
            get { return _dtHeEdition; }
            set
            {
                if (!object.Equals(_dtHeEdition, value))
                {
                    OnPropertyChanging(nameof(DateHeureEdition));
                    _dtHeEdition = value;
                    OnPropertyChanged(nameof(DateHeureEdition));
                }
            }
        }

        /// <summary>
        /// Obtient ou définit la date de la réponse.
        /// </summary>
        /// <value>
        /// La date de la réponse
        /// </value>
        public DateTime? DateReponse
        {
            get { return _dtReponse; }
            set
            {
                if (!object.Equals(_dtReponse, value))
                {
                    OnPropertyChanging(nameof(DateReponse));
                    _dtReponse = value;
                    OnPropertyChanged(nameof(DateReponse));
                }
            }
        }

        /// <summary>
        /// Détermine si le suivi du courrier correspond au dernier rang existant.
        /// </summary>
        /// <value>
        /// Si <c>true</c>, le suivi du courrier correspond au dernier rang existant.
        /// </value>
        public bool EstDernierRang
        {
            // Reading RangMaximum can call LoadRangMaximum the first time. For example, with ranks
            // 0 to 2 saved, only rank 2 reports true.
            get { return Rang == RangMaximum; }
        }

        /// <summary>
        /// Obtient ou définit une valeur unique de l'entité métier correspondant à l'objet.
        /// </summary>
        /// <value>
        /// La valeur unique de l'entité métier correspondant à l'objet
        /// </value>
        public override string IdentiteEntiteMetier
        {
            // The identity combines the edition history code and the rank, so each follow-up of
            // one edition gets its own identity.
            get { return GallaTor.Objets.Editions.CB_Objets_Editions.BaseEditHistoSuivi_IdentiteEntiteMetier.ToFormatInvariant(_cdEditHisto, _rang); }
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
                // Rank 0 is the initial mailing; every rank above 0 is labelled as a numbered
                // reminder.
                if (_rang != 0)
                {
                    return GallaTor.Objets.Editions.CB_Objets_Editions.BaseEditHistoSuivi_LibelleRelance_RelanceNum.ToFormatInvariant(_rang.ToNumberString());
                }
                return GallaTor.Objets.Editions.CB_Objets_Editions.BaseEditHistoSuivi_LibelleRelance_Initial;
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
                // The checks run in order: not followed, then waiting for a reply, then replied
                // with "OK", then anything else. An order change would alter which label wins.
                if (_suiviReponse == false)
                {
                    return GallaTor.Objets.Editions.CB_Objets_Editions.BaseEditHistoSuivi_LibelleSuivi_NonSuivi;
                }
                // The non-short-circuit | is harmless here because both operands are side-effect
                // free; a missing code or a missing date each counts as still waiting.
                if (String.IsNullOrEmpty(_cdReponse) | (_dtReponse.HasValue == false))
                {
                    return GallaTor.Objets.Editions.CB_Objets_Editions.BaseEditHistoSuivi_LibelleSuivi_AttenteReponse;
                }
                // Only the exact code "OK", case-sensitive, counts as a reply. Any other non-empty
                // code with a date is shown as a reminder dated on the reply date.
                if (_cdReponse == "OK")
                {
                    return GallaTor.Objets.Editions.CB_Objets_Editions.BaseEditHistoSuivi_LibelleSuivi_Repondu.ToFormatInvariant(_dtReponse.Value.ToShortDateString());
                }

                return GallaTor.Objets.Editions.CB_Objets_Editions.BaseEditHistoSuivi_LibelleSuivi_Relance.ToFormatInvariant(_dtReponse.Value.ToShortDateString());
            }
        }

        /// <summary>
        /// Obtient ou définit le rang.
        /// </summary>
        /// <value>
        /// Le rang
        /// </value>
        public byte Rang
        {
            get { return _rang; }
            set
            {
                if (!object.Equals(_rang, value))
                {
                    OnPropertyChanging(nameof(Rang));
                    _rang = value;
                    OnPropertyChanged(nameof(Rang));
                }
            }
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
                // The value is cached until ForceReloadRangMaximum or FillEntityFromDataRow clears
                // the flag, so a new rank saved elsewhere stays unseen until then.
                if (_loadedRangMaximum == false)
                {
                    _rangMaximum = LoadRangMaximum();
                    _loadedRangMaximum = true;
                }
                return _rangMaximum;
            }
        }

        /// <summary>
        /// Obtient ou définit une valeur indiquant s'il est nécessaire de suivre la réponse.
        /// </summary>
        /// <value>
        /// Si <c>true</c>, le suivit de la réponse est nécessaire.
        /// </value>
        public bool SuiviReponse
        {
            get { return _suiviReponse; }
            set
            {
                if (!object.Equals(_suiviReponse, value))
                {
                    OnPropertyChanging(nameof(SuiviReponse));
                    _suiviReponse = value;
                    OnPropertyChanged(nameof(SuiviReponse));
                }
            }
        }

        /// <summary>
        /// Obtient le type de l'entité.
        /// </summary>
        /// <value>
        /// Le type de l'entité.
        /// </value>
        public override string TypeEntiteMetier
        {
            get { return GallaTor.Objets.Editions.CB_Objets_Editions.BaseEditHistoSuivi_TypeEntiteMetier; }
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Annule les information concernant la relance du courrier, et la préparation de son envoi.
        /// </summary>
        public void AnnulerRelanceReponseEdition()
        {
            // These setters go through the properties so the change events fire and the entity is
            // marked as changed; SuiviReponse is left unchanged.
            CodeReponse = string.Empty;
            DateReponse = null;
        }

        /// <summary>
        /// Annule les information concernant la relance du courrier, et l'attente de sa réponse. Indique
        /// qu'aucune suite n'est attendue.
        /// </summary>
        public void AnnulerRelanceReponseEditionSuivie()
        {
            // Clears the code and the date together, which keeps the pair rule in OnValidating
            // satisfied, and also stops the follow-up.
            CodeReponse = string.Empty;
            DateReponse = null;
            SuiviReponse = false;
        }

        /// <summary>
        /// Enregistre la réponse de la réponse en cours.
        /// </summary>
        /// <param name="reponse">The reponse.</param>
        public void EnregistreReponse(string reponse)
        {
            CodeReponse = reponse;
            // Sets the code and the date together so OnValidating's pair rule holds. The date uses
            // local time from DateTime.Now.
            DateReponse = DateTime.Now;
        }

        /// <summary>
        /// Force le rechargement du rang maximum d'édition.
        /// </summary>
        public void ForceReloadRangMaximum()
        {
            // Resetting the value to 0 as well keeps the cached state the same as after
            // construction.
            _loadedRangMaximum = false;
            _rangMaximum = 0;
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
        /// Alimente l'entité à partir des données de la ligne de données spécifiée.
        /// </summary>
        /// <param name="dRow">La ligne de données permettant d'instancier l'objet.</param>
        /// <param name="rowPosition">La position de la ligne de données dans la table.</param>
        protected override void FillEntityFromDataRow(DataRow dRow, int rowPosition)
        {
            // Reloading from a row drops the cached maximum, so the next read of RangMaximum
            // queries again.
            _rangMaximum = 0;
            _loadedRangMaximum = false;
        }

        /// <summary>
        /// Charge le rang maximum.
        /// </summary>
        /// <returns></returns>
        protected abstract byte LoadRangMaximum();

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

            // The read order must match InternalSerializeOwnedData field by field. Any reorder or
            // insert on one side corrupts every later field.
            base.InternalDeserializeOwnedData(reader, context);
            _cdEditHisto = reader.ReadOptimizedInt32();
            // The rank is written as an optimized Int16 but read back with ReadByte; both sides
            // must stay in step if either is changed.
            _rang = reader.ReadByte();
            _dtHeEdition = reader.ReadOptimizedDateTime();
            _suiviReponse = reader.ReadBoolean();
            _cdReponse = reader.ReadOptimizedString();
            _dtReponse = reader.ReadNullableDateTime();
            // The cached maximum and its loaded flag are carried across serialization, so a copy
            // does not reload unless it is reset.
            _rangMaximum = reader.ReadByte();
            _loadedRangMaximum = reader.ReadBoolean();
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
            writer.WriteOptimized(_cdEditHisto);
            // The byte is widened to Int16 for WriteOptimized; it is paired with ReadByte in
            // InternalDeserializeOwnedData.
            writer.WriteOptimized((System.Int16)_rang);
            writer.WriteOptimized(_dtHeEdition);
            writer.Write(_suiviReponse);
            writer.WriteOptimized(_cdReponse);
            writer.WriteNullable(_dtReponse);
            writer.WriteOptimized((System.Int16)_rangMaximum);
            // Writing the flag keeps the lazy-load state the same on the deserialized copy.
            writer.Write(_loadedRangMaximum);
        }

        /// <summary>
        /// Responds to the <see cref='DataEntity.Validating'/> event of <see cref='UpdatableDataEntity'/>.
        /// </summary>
        /// <param name='e'>The event data.</param>
        /// <remarks>Raises the <see cref='DataEntity.Validating'/> event.</remarks>
        protected override void OnValidating(ValidatingEventArgs e)
        {
            if (e == null) throw new ArgumentNullException(nameof(e));
            base.OnValidating(e);
            // Checks stop at the first failure and show one warning, so the user fixes one missing
            // item at a time.
            if (_cdEditHisto == 0)
            {
                PromptUser.MessageWarning(GallaTor.Objets.Editions.CB_Objets_Editions.BaseEditHistoSuivi_OnValidating_SaisieIncomplete,
                    GallaTor.Objets.Editions.CB_Objets_Editions.BaseEditHistoSuivi_OnValidating_CdEditHisto);
                e.Validated = false;
                return;
            }
            else if (_dtHeEdition == DateTime.MinValue)
            {
                PromptUser.MessageWarning(GallaTor.Objets.Editions.CB_Objets_Editions.BaseEditHistoSuivi_OnValidating_SaisieIncomplete,
                    GallaTor.Objets.Editions.CB_Objets_Editions.BaseEditHistoSuivi_OnValidating_DtHeEdition);
                e.Validated = false;
                return;
            }
            else if (!String.IsNullOrEmpty(_cdReponse) & (_dtReponse.HasValue == false))
            {
                PromptUser.MessageWarning(GallaTor.Objets.Editions.CB_Objets_Editions.BaseEditHistoSuivi_OnValidating_SaisieIncomplete,
                    GallaTor.Objets.Editions.CB_Objets_Editions.BaseEditHistoSuivi_OnValidating_NotCdReponse_DtReponse);
                e.Validated = false;
                return;
            }
            else if (String.IsNullOrEmpty(_cdReponse) & _dtReponse.HasValue)
            {
                PromptUser.MessageWarning(GallaTor.Objets.Editions.CB_Objets_Editions.BaseEditHistoSuivi_OnValidating_SaisieIncomplete,
                    GallaTor.Objets.Editions.CB_Objets_Editions.BaseEditHistoSuivi_OnValidating_CdReponse_NotDtReponse);
                e.Validated = false;
                return;
            }
        }

        #endregion
    }

    #endregion
}
