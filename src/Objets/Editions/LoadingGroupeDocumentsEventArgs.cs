/*
 * Event data for loading document groups in a given edition mode. It starts with an empty group
 * dictionary that handlers can add to through Groupes.
 */
using GallaTor.Objets.Core;

namespace GallaTor.Objets.Editions
{
    public sealed class LoadingGroupeDocumentsEventArgs<TEntity> : EventArgs
        where TEntity : BaseEntity
    {
        public LoadingGroupeDocumentsEventArgs(ModeEditionDocument mode)
        {
            Mode = mode;
            Groupes = new GroupeDocumentDictionary<TEntity>();
        }

        public ModeEditionDocument Mode { get; private set; }
        public GroupeDocumentDictionary<TEntity> Groupes { get; private set; }
    }
}
