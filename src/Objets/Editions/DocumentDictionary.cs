/*
 * Stores the edition documents for one entity type, keyed by each document's own DocumentId, so
 * callers can add a document without passing its key.
 */
using System.Runtime.Serialization;
using GallaTor.Objets.Core;

namespace GallaTor.Objets.Editions
{

    /// <summary>
    /// Liste des documents d'éditions 
    /// </summary>  
    [Serializable]
	public sealed class DocumentDictionary<TEntity> : Dictionary<Guid, BaseDocument<TEntity>>
		where TEntity : BaseEntity
	{

        #region Constructors

        public DocumentDictionary() { }

		#pragma warning disable SYSLIB0051 // Le type ou le membre est obsolète
		/// <summary>
		/// Serialization constructor for the binary formatter path; it only forwards to the base
		/// dictionary.
		/// </summary>
		[Obsolete(DiagnosticId = "SYSLIB0051")]
		private DocumentDictionary(SerializationInfo info, StreamingContext context) 
			: base(info, context)
		{
		}
        #pragma warning restore SYSLIB0051 // Le type ou le membre est obsolète
        #endregion

        #region public Method

        /// <summary>
        /// Permet d'ajouter un document dans la collection
        /// </summary>
        /// <param name="doc">Document</param>
        public void Add(BaseDocument<TEntity> doc)
		{
			ArgumentNullException.ThrowIfNull(doc);
			// The base Add throws ArgumentException when a document with the same DocumentId is
			// already present, so the same document cannot be added twice.
			base.Add(doc.DocumentId, doc);
		}

		#endregion
	}
}
