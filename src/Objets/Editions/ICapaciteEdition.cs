/*
 * Adds to a document group the kinds of edition it allows, answer tracking, and its implementing
 * type.
 */
using System;

namespace GallaTor.Objets.Editions
{
    public interface ICapaciteEdition : ICapaciteGroupeDocument
    {
        bool CanEditRelance { get; }

        bool CanEditMasse { get; }

        bool CanEditPonctuelle { get; }

        bool CanSuiviReponse { get; }

        Type ClassType { get; }
    }
}
