/*
 * Obsolete contract for adding and removing single entities of a BaseEntity-derived type.
 */
using System;
using GallaTor.Objets.Core;

namespace GallaTor.Objets.Editions
{
    [Obsolete()]
    public interface IEditionPonctuelle<TEntity> where TEntity : BaseEntity
    {
        void AjouterElement(TEntity entity);

        void SupprimerElement(TEntity entity);
    }
}
