namespace GallaTor.Objets.Core;

/// <summary>
/// Objet sérialisable dont chaque niveau d'héritage écrit et relit ses propres données avec le
/// sérialiseur rapide.
/// </summary>
[Serializable]
public abstract class SerializableObject : ISerializable
{
    #region Constantes

    /// <summary>
    /// Nom de la valeur qui porte les données de l'objet dans le <see cref="SerializationInfo"/>.
    /// </summary>
    internal const string DonneesSerialisees = "Data";

    #endregion

    #region Constructeurs

    /// <summary>
    /// Constructeur par défaut.
    /// </summary>
    protected SerializableObject()
    {
    }

    /// <summary>
    /// Constructeur de désérialisation : relit les données écrites par <see cref="GetObjectData"/>.
    /// </summary>
    /// <param name="info">Les données sérialisées.</param>
    /// <param name="context">Le contexte de désérialisation.</param>
    [Obsolete(DiagnosticId = "SYSLIB0051")]
    protected SerializableObject(SerializationInfo info, StreamingContext context)
    {
        ArgumentNullException.ThrowIfNull(info);
        var reader = new SerializationReader((byte[])info.GetValue(DonneesSerialisees, typeof(byte[])));
        InternalDeserializeOwnedData(reader, context.Context);
    }

    #endregion

    #region Méthodes

    /// <summary>
    /// Ecrit les données de l'objet dans <paramref name="info"/>.
    /// </summary>
    /// <param name="info">Les données à renseigner.</param>
    /// <param name="context">Le contexte de sérialisation.</param>
    [Obsolete(DiagnosticId = "SYSLIB0051"), SecurityCritical]
    public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        ArgumentNullException.ThrowIfNull(info);
        info.AddValue(DonneesSerialisees, SerializeOwnedData(context.Context));
    }

    /// <summary>
    /// Ecrit les données de l'objet et retourne les octets écrits.
    /// </summary>
    internal byte[] SerializeOwnedData(object context)
    {
        var writer = new SerializationWriter();
        InternalSerializeOwnedData(writer, context);
        return writer.ToArray();
    }

    /// <summary>
    /// Relit les données propres à ce niveau. Les classes dérivées appellent la base en premier.
    /// </summary>
    /// <param name="reader">Le lecteur des données.</param>
    /// <param name="context">Le contexte.</param>
    protected virtual void InternalDeserializeOwnedData(SerializationReader reader, object context)
    {
    }

    /// <summary>
    /// Ecrit les données propres à ce niveau. Les classes dérivées appellent la base en premier.
    /// </summary>
    /// <param name="writer">L'écrivain des données.</param>
    /// <param name="context">Le contexte.</param>
    protected virtual void InternalSerializeOwnedData(SerializationWriter writer, object context)
    {
    }

    #endregion
}
