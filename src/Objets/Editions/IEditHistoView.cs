/*
 * Flattened view that joins an edition history, one of its follow-ups and ITiersInformation data
 * into a single entity.
 */
using GallaTor.Objets.Core;
using GallaTor.Objets.References;
using GallaTor.UI.Core;
using System;

namespace GallaTor.Objets.Editions
{
    public interface IEditHistoView : IEntity, ITiersInformation
    {
        /// <summary>
        /// Most members repeat those of IEditHisto and IEditHistoSuivi. Here Rang, DateHeureEdition
        /// and SuiviReponse are read-only, while CodeReponse, DateReponse, TypeEdition and
        /// ExternalLink stay settable.
        /// </summary>
        IEditHisto EditHisto { get; }

        bool IsDefinedEdit { get; }

        int Id { get; }

        string CodeExterne { get; }

        int CodeModele { get; }

        BaseModeleEdition Modele { get; }

        string ModeleTitre { get; }

        ModeEdition TypeEdition { get; set; }

        string LibelleTypeEdition { get; }

        BaseEditLinkedObject ExternalLink { get; set; }

        bool IsDefinedSuivi { get; }

        byte Rang { get; }

        DateTime DateHeureEdition { get; }

        bool SuiviReponse { get; }

        string CodeReponse { get; set; }

        DateTime? DateReponse { get; set; }

        string LibelleRelance { get; }

        string LibelleSuivi { get; }

        bool EstDernierRang { get; }

        byte RangMaximum { get; }

        void EnregistreReponse(string reponse);

        void AnnulerRelanceReponseEdition();
    }
}
