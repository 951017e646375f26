/*
 * Obsolete relance contract: a search taking maxRecords and nbJoursDernierEnvoi, plus adding or
 * removing BaseEditHisto entries.
 */
using System;

namespace GallaTor.Objets.Editions
{
    [Obsolete()]
    public interface IEditionRelance
    {
        // Recherche des utilisateurs éligibles
        void RechercheRelance(int maxRecords, int nbJoursDernierEnvoi);

        void AjouterElementRelance(BaseEditHisto edit);

        void SupprimerElementRelance(BaseEditHisto edit);
    }
}
