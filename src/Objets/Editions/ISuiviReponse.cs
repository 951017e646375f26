/*
 * Obsolete contract to record an answer code and to search non-answers by Departement.
 */
using System;
using GallaTor.Objets.References;

namespace GallaTor.Objets.Editions
{
    [Obsolete()]
    public interface ISuiviReponse
    {
        void EnregistreReponse(string codeReponse);

        void RechercheNonReponse(Departement dept);
    }
}
