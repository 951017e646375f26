using System;
using System.Runtime.Serialization;
using System.Security;

using GallaTor.Extensions;
using GallaTor.FastSerializer;

namespace GallaTor.Objets.Editions
{
    /// <summary>
    /// Représente un objet faiblement typé.
    /// </summary>
    [Serializable()]
    public class BaseEditLinkedObject : Core.SerializableObject
    {
        #region Constructeurs

        /// <summary>
        /// Initialise un type d'objet lié.
        /// </summary>
        /// <param name="id">L'identifiant unique.</param>
        /// <param name="type">Le type d'objet lié.</param>
        protected BaseEditLinkedObject(Int32 id, Int32 type)
        {
            Id = id;
            TypeObjet = type;
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="BaseEditLinkedObject"/> à partir du contexte de désérialisation spécifié.
        /// </summary>
        /// <param name="info">Le <see cref="T:System.Runtime.Serialization.SerializationInfo"></see> à remplir avec les données.</param>
        /// <param name="context">La structure <see cref="T:System.Runtime.Serialization.StreamingContext"></see> cible de cette sérialisation.</param>
        /// <exception cref="T:System.Runtime.Serialization.SerializationException">Le nom de la classe est <see langword="null "></see> ou <see cref="P:System.Runtime.Serialization.SerializationInfo.ClassName"></see> a la valeur 0.</exception>
        /// <exception cref="T:System.Security.Permissions.SecurityPermission">
        /// Le paramètre <paramref name="info">SerializationInfo</paramref> est <see langword="null "></see>.
        /// </exception>
        /// <remarks>
        /// Pour permettre l'héritage, la création du constructeur de désérialisation est encapsulée dans un constructeur public appelant.
        /// </remarks>
        [Obsolete(DiagnosticId = "SYSLIB0051")]
        protected BaseEditLinkedObject(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }

        #endregion

        #region Propriétés

        /// <summary>
        /// Obtient ou définit le l'identifiant unique.
        /// </summary>
        /// <value>L'identifiant unique.</value>
        public Int32 Id
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le type de l'objet.
        /// </summary>
        /// <value>Le type de l'objet.</value>
        public Int32 TypeObjet
        {
            get;
            set;
        }

        #endregion

        #region Opérateurs

        /// <summary>
        /// These operators compare two linked objects with <see cref="Equals(object)"/>.
        /// </summary>
        public static bool operator !=(BaseEditLinkedObject obj1, BaseEditLinkedObject obj2)
        {
            // The static Equals handles nulls on either side before calling the override, so two
            // nulls compare equal.
            return !Equals(obj1, obj2);
        }

        public static bool operator ==(BaseEditLinkedObject obj1, BaseEditLinkedObject obj2)
        {
            return Equals(obj1, obj2);
        }
        #endregion

        #region Opérateurs

        /// <summary>
        /// Détermine si l'objet spécifié est égal à l'objet en cours.
        /// </summary>
        /// <param name="obj">L'objet à comparer.</param>
        /// <returns>Si <c>true</c>, l'objet spécifié est égal à l'objet en cours, sinon <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            // Comparing exact runtime types means a subclass instance never equals a base instance
            // with the same Id and TypeObjet.
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }

            BaseEditLinkedObject o = (BaseEditLinkedObject)obj;

            // The non-short-circuit & is used, but both sides are simple comparisons with no side
            // effects.
            return (o.Id == Id & o.TypeObjet == TypeObjet);
        }

        /// <summary>
        /// Sert de fonction de hachage par défaut.
        /// </summary>
        /// <returns>
        /// Code de hachage de l'objet en cours.
        /// </returns>
        public override int GetHashCode()
        {
            // XOR makes the hash symmetric. For example, Id 3 with type 5 and Id 5 with type 3
            // both hash to 6, while staying consistent with Equals.
            return Id ^ TypeObjet;
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Renseigne un objet <see cref="T:System.Runtime.Serialization.SerializationInfo"></see> avec les données nécessaires pour sérialiser l'objet cible.
        /// </summary>
        /// <param name="info">L'objet <see cref="T:System.Runtime.Serialization.SerializationInfo"></see> à renseigner avec les données.</param>
        /// <param name="context">La structure <see cref="T:System.Runtime.Serialization.StreamingContext"></see> cible de cette sérialisation.</param>
        /// <exception cref="T:System.Security.Permissions.SecurityPermission">
        /// Le paramètre <paramref name="info">SerializationInfo</paramref> est <see langword="null "></see>.
        /// </exception>
        [Obsolete(DiagnosticId = "SYSLIB0051")]
        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Retourne une chaîne de caractères qui représente l'objet en cours.
        /// </summary>
        /// <returns>
        /// Une chaîne qui représente l'objet en cours.
        /// </returns>
        public override String ToString()
        {
            return "Type {0} / Id = {1}".ToFormatInvariant(TypeObjet, Id);
        }

        /// <summary>
        /// Valide l'intégrité de l'objet.
        /// </summary>
        /// <returns>Si <c>true</c>, alors l'objet est valable, sinon <c>false</c>/</returns>
        public virtual bool Validate()
        {
            // Both zero means "no link" and is valid, and both non-zero is a full link. Only one
            // side being set is rejected.
            if ((Id == 0) && (TypeObjet == 0))
            {
                return true;
            }
            else if ((Id != 0) && (TypeObjet != 0))
            {
                return true;
            }
            else if ((Id != 0) && (TypeObjet == 0))
            {
                return false;
            }
            else if ((Id == 0) && (TypeObjet != 0))
            {
                return false;
            }

            // Not reachable, because the four branches above cover every combination.
            return false;
        }


        /// <summary>
        /// Désérialise les données de l'instance.
        /// </summary>
        /// <param name="reader">Le lecteur contenant les données à désérialiser.</param>
        /// <param name="context">Le contexte de désérialisation propre à l'instance désérialisée.</param>
        /// <exception cref="ArgumentNullException">
        /// Le paramètre <paramref name="reader">reader</paramref> est <see langword="null"/>.
        /// </exception>
        protected override void InternalDeserializeOwnedData(SerializationReader reader, Object context)
        {
            if (reader is null)
            {
                throw new ArgumentNullException(nameof(reader));
            }

            base.InternalDeserializeOwnedData(reader, context);

            // Read order must match InternalSerializeOwnedData: Id first, then TypeObjet.
            Id = reader.ReadOptimizedInt32();
            TypeObjet = reader.ReadOptimizedInt32();
        }

        /// <summary>
        /// Sérialise les données de l'instance.
        /// </summary>
        /// <param name="writer">Le writer où sont sérialisées les données.</param>
        /// <param name="context">Le contexte de sérialisation propre à l'instance sérialisée.</param>
        /// <exception cref="ArgumentNullException">
        /// Le paramètre <paramref name="writer">writer</paramref> est <see langword="null"/>.
        /// </exception>
        protected override void InternalSerializeOwnedData(SerializationWriter writer, Object context)
        {
            if (writer is null)
            {
                throw new ArgumentNullException(nameof(writer));
            }

            base.InternalSerializeOwnedData(writer, context);

            writer.WriteOptimized(Id);
            writer.WriteOptimized(TypeObjet);
        }

        #endregion
    }
}
