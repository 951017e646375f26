/*
 * Persisted record of one edition, tied to a model and an external linked object, holding a series
 * of follow-up entries addressed by a byte rank.
 */
using GallaTor.Objets.Core;

namespace GallaTor.Objets.Editions
{
    public interface IEditHisto : IUpdatableDataEntity
    {
        int Id { get; }
        string CodeExterne { get; set; }

        int CodeModele { get; set; }

        BaseModeleEdition Modele { get; }

        string ModeleTitre { get; }

        ModeEdition TypeEdition { get; set; }

        string LibelleTypeEdition { get; }

        BaseEditLinkedObject ExternalLink { get; set; }

        bool LoadedSuivis { get; }

        IUpdatableDataEntityCollection Suivis { get; }

        IEditHistoSuivi DernierSuivi { get; }

        IEditHistoSuivi SuiviInitial { get; }

        /// <summary>
        /// Follow-ups are looked up and deleted by rank; AddSuivi and DeleteSuivi report their
        /// outcome as a bool.
        /// </summary>
        IEditHistoSuivi GetSuivi(byte rang);

        bool DeleteSuivi(byte rang);

        bool AddSuivi(IEditHistoSuivi suivi);
    }
}
