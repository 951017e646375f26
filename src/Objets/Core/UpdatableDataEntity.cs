using System.Data;

namespace GallaTor.Objets.Core;

/// <summary>
/// Entité enregistrable : la validation est faite ici, l'écriture et la suppression en base sont
/// confiées à l'entité concrète, propriétaire de ses tables.
/// </summary>
[Serializable]
public abstract class UpdatableDataEntity : DataEntity, IUpdatableDataEntity
{
    #region Constructeurs

    protected UpdatableDataEntity()
    {
    }

    protected UpdatableDataEntity(DataRow dRow, int rowPosition) : base(dRow, rowPosition)
    {
    }

    [Obsolete(DiagnosticId = "SYSLIB0051")]
    protected UpdatableDataEntity(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }

    #endregion

    #region Méthodes

    /// <inheritdoc/>
    public bool SaveToDatabase()
    {
        if (!Validate() || !InternalSaveToDatabase())
        {
            return false;
        }

        SetPersistentDataLoaded();
        return true;
    }

    /// <inheritdoc/>
    public virtual bool Delete()
    {
        if (!InternalDeleteFromDatabase())
        {
            return false;
        }

        SetDataDeleted();
        return true;
    }

    /// <summary>
    /// Ecrit l'entité en base.
    /// </summary>
    /// <returns><c>true</c> si l'écriture a réussi.</returns>
    protected abstract bool InternalSaveToDatabase();

    /// <summary>
    /// Supprime l'entité de la base.
    /// </summary>
    /// <returns><c>true</c> si la suppression a réussi.</returns>
    protected abstract bool InternalDeleteFromDatabase();

    #endregion
}
