/*
 * Stores the document groups for one entity type, keyed by each group's GroupId. The typed Add
 * takes the key from the group itself, so callers do not pass it.
 */
using System.Runtime.Serialization;
using GallaTor.Objets.Core;

namespace GallaTor.Objets.Editions
{

    /// <summary>
    /// Liste des groupes d'éditions
    /// </summary>
    [Serializable]
    public sealed class GroupeDocumentDictionary<TEntity> : Dictionary<Guid, BaseGroupeDocument<TEntity>>
        where TEntity : BaseEntity
    {
        #region Constructors

        public GroupeDocumentDictionary() { }

        #pragma warning disable SYSLIB0051 // Le type ou le membre est obsolète
        /// <summary>
        /// Serialization constructor for the binary formatter path; it forwards to the base
        /// dictionary.
        /// </summary>
        [Obsolete(DiagnosticId = "SYSLIB0051")]
        private GroupeDocumentDictionary(SerializationInfo info, StreamingContext context)  : base(info, context)  { }
        #pragma warning restore SYSLIB0051 // Le type ou le membre est obsolète

        #endregion

        #region public Method

        /// <summary>
        /// Permet d'ajouter un group de document dans la collection
        /// </summary>
        /// <param name="group">Groupe</param>
        public void Add(BaseGroupeDocument<TEntity> group)
        {
            ArgumentNullException.ThrowIfNull(group);
            // Binds to the inherited two-argument Add, which throws ArgumentException when the
            // GroupId is already present.
            Add(group.GroupId, group);
        }

        #endregion
    }
}
