using System;

namespace GallaTor.Objets.Editions
{
    /// <summary>
    /// Obsolete contract for searching eligible records for a bulk print, with a cap on the number
    /// of results.
    /// </summary>
    [Obsolete()]
    public interface IEditionMasse
    {
        // Recherche des utilisateurs éligibles
        void RechercheEditMasse(int maxRecords);
    }
}
