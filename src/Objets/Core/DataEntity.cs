using System.Data;

namespace GallaTor.Objets.Core;

/// <summary>
/// Entité chargée depuis, ou destinée à, un référentiel de stockage.
/// </summary>
[Serializable]
public abstract class DataEntity : BaseEntity
{
    #region Constructeurs

    /// <summary>
    /// Nouvelle entité, pas encore enregistrée.
    /// </summary>
    protected DataEntity()
    {
        DataState = DataState.New;
    }

    /// <summary>
    /// Entité chargée depuis une ligne de données.
    /// </summary>
    /// <param name="dRow">La ligne de données.</param>
    /// <param name="rowPosition">La position de la ligne dans sa table.</param>
    protected DataEntity(DataRow dRow, int rowPosition) : this()
    {
        OnDataLoading(EventArgs.Empty);
        FillEntityFromDataRow(dRow, rowPosition);
        SetPersistentDataLoaded();
        OnDataLoaded(EventArgs.Empty);
    }

    /// <summary>
    /// Constructeur de désérialisation.
    /// </summary>
    [Obsolete(DiagnosticId = "SYSLIB0051")]
    protected DataEntity(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }

    #endregion

    #region Evènements

    public event EventHandler DataLoading;
    public event EventHandler DataLoaded;

    #endregion

    #region Propriétés

    /// <summary>
    /// Etat de l'entité par rapport au stockage.
    /// </summary>
    public DataState DataState { get; private set; }

    /// <summary>
    /// Indique si l'entité a été chargée ou enregistrée.
    /// </summary>
    public bool EstPersistant { get; private set; }

    /// <summary>
    /// Indique si une propriété a changé depuis le chargement ou l'enregistrement.
    /// </summary>
    public bool IsDirty { get; private set; }

    /// <summary>
    /// Valeur de la clé primaire en base, renseignée par l'entité concrète.
    /// </summary>
    public object DatabasePrimaryKeyValue { get; protected set; }

    #endregion

    #region Méthodes

    /// <summary>
    /// Alimente l'entité depuis une ligne de données.
    /// </summary>
    protected virtual void FillEntityFromDataRow(DataRow dRow, int rowPosition)
    {
    }

    /// <summary>
    /// Marque l'entité comme persistante et sans modification.
    /// </summary>
    protected void SetPersistentDataLoaded()
    {
        EstPersistant = true;
        IsDirty = false;
        DataState = DataState.Unchanged;
    }

    /// <summary>
    /// Marque l'entité comme supprimée.
    /// </summary>
    protected void SetDataDeleted()
    {
        DataState = DataState.Deleted;
    }

    protected virtual void OnDataLoading(EventArgs e)
    {
        DataLoading?.Invoke(this, e);
    }

    protected virtual void OnDataLoaded(EventArgs e)
    {
        DataLoaded?.Invoke(this, e);
    }

    /// <summary>
    /// Une propriété modifiée rend l'entité "dirty" avant la notification.
    /// </summary>
    protected override void OnPropertyChanged(params string[] propertyNames)
    {
        IsDirty = true;
        if (DataState == DataState.Unchanged)
        {
            DataState = DataState.Modified;
        }
        base.OnPropertyChanged(propertyNames);
    }

    protected override void InternalDeserializeOwnedData(SerializationReader reader, object context)
    {
        ArgumentNullException.ThrowIfNull(reader);
        base.InternalDeserializeOwnedData(reader, context);
        DataState = (DataState)reader.ReadOptimizedInt32();
        EstPersistant = reader.ReadBoolean();
        IsDirty = reader.ReadBoolean();
        DatabasePrimaryKeyValue = reader.ReadObject();
    }

    protected override void InternalSerializeOwnedData(SerializationWriter writer, object context)
    {
        ArgumentNullException.ThrowIfNull(writer);
        base.InternalSerializeOwnedData(writer, context);
        writer.WriteOptimized((int)DataState);
        writer.Write(EstPersistant);
        writer.Write(IsDirty);
        writer.WriteObject(DatabasePrimaryKeyValue);
    }

    #endregion
}
