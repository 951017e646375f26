/*
 * One follow-up of an edition history, linked through CodeEditHisto, carrying its rank, print time
 * and an optional answer; DateReponse is nullable, unlike the print time.
 */
using System;
using GallaTor.Objets.Core;

namespace GallaTor.Objets.Editions
{
    public interface IEditHistoSuivi : IUpdatableDataEntity
    {
        int CodeEditHisto { get; set; }

        byte Rang { get; set; }

        DateTime DateHeureEdition { get; set; }

        bool SuiviReponse { get; set; }

        string CodeReponse { get; set; }

        DateTime? DateReponse { get; set; }

        string LibelleRelance { get; }

        string LibelleSuivi { get; }

        bool EstDernierRang { get; }

        byte RangMaximum { get; }

        void EnregistreReponse(string reponse);

        void AnnulerRelanceReponseEdition();

        void AnnulerRelanceReponseEditionSuivie();
    }
}
