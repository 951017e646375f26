/*
 * Holds a snapshot of an edition model's capabilities, read once from an ICapaciteEdition and then
 * exposed read-only. The values travel through the custom SerializationWriter and
 * SerializationReader methods. Both call the base class first and then write or read the nine
 * values in one fixed order.
 */
namespace GallaTor.Objets.Editions;

/// <summary>
/// Contient les informations du modèle qui seront sauvegardées en base de données pour les historiques d'édition.
/// </summary>
[Serializable]
public class BaseModeleEdition : SerializableObject, ICapaciteEdition, ICapaciteGroupeDocument
{
    #region Constructeurs

    /// <summary>
    /// Construit l'instance à partir des paramètres fournis par la capacité modèle.
    /// </summary>
    /// <param name="capaciteModele"></param>
    public BaseModeleEdition(ICapaciteEdition capaciteModele)
    {
        // Values are read once here, so later changes in the source capacity are not reflected in
        // this instance.
        ArgumentNullException.ThrowIfNull(capaciteModele);
        _idEdition = capaciteModele.CodeModele;
        _titre = capaciteModele.Titre;
        _hasReedition = capaciteModele.HasReedition;
        _canEditMasse = capaciteModele.CanEditMasse;
        _canEditPonctuelle = capaciteModele.CanEditPonctuelle;
        _canEditRelance = capaciteModele.CanEditRelance;
        CanSuiviReponse = capaciteModele.CanSuiviReponse;
        _showInList = capaciteModele.ShowInList;
        _classType = capaciteModele.ClassType;
    }

    #pragma warning disable SYSLIB0051
    /// <summary>
    /// The body sets nothing itself; any state restored from SerializationInfo comes from the base
    /// constructor.
    /// </summary>
    [Obsolete(DiagnosticId = "SYSLIB0051")]
    protected BaseModeleEdition(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
    #pragma warning restore SYSLIB0051

    #endregion

    #region Propriétés

    public bool CanEditMasse => _canEditMasse;
    public bool CanEditPonctuelle => _canEditPonctuelle;
    public bool CanEditRelance => _canEditRelance;
    public bool CanSuiviReponse { get; private set; }
    public Type ClassType => _classType;
    public int CodeModele => _idEdition;
    public bool HasReedition => _hasReedition;
    public bool ShowInList => _showInList;
    public string Titre => _titre;

    #endregion

    #region Méthodes

    /// <summary>
    /// Take in count the objects implementing ISerializable that are excluded in the class that inherits.
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    [Obsolete(DiagnosticId = "SYSLIB0051"), SecurityCritical]
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        base.GetObjectData(info, context);
    }

    /// <summary>
    /// Reads must mirror InternalSerializeOwnedData exactly: an optimized int, an optimized string,
    /// six booleans, then an optimized type. Adding, removing or reordering a value on one side
    /// only would shift every later read.
    /// </summary>
    protected override void InternalDeserializeOwnedData(SerializationReader reader, object? context)
    {
        ArgumentNullException.ThrowIfNull(reader);
        base.InternalDeserializeOwnedData(reader, context);
        _idEdition = reader.ReadOptimizedInt32();
        _titre = reader.ReadOptimizedString();
        _hasReedition = reader.ReadBoolean();
        _canEditMasse = reader.ReadBoolean();
        _canEditPonctuelle = reader.ReadBoolean();
        _canEditRelance = reader.ReadBoolean();
        CanSuiviReponse = reader.ReadBoolean();
        _showInList = reader.ReadBoolean();
        _classType = reader.ReadOptimizedType();
    }

    /// <summary>
    /// The order written here is the contract that deserialization follows, and the base class data
    /// always comes first.
    /// </summary>
    protected override void InternalSerializeOwnedData(SerializationWriter writer, object? context)
    {
        ArgumentNullException.ThrowIfNull(writer);
        base.InternalSerializeOwnedData(writer, context);
        writer.WriteOptimized(_idEdition);
        writer.WriteOptimized(_titre);
        writer.Write(_hasReedition);
        writer.Write(_canEditMasse);
        writer.Write(_canEditPonctuelle);
        writer.Write(_canEditRelance);
        writer.Write(CanSuiviReponse);
        writer.Write(_showInList);
        writer.WriteOptimized(_classType);
    }

    #endregion

    #region Champs privés

    private bool _canEditMasse;
    private bool _canEditPonctuelle;
    private bool _canEditRelance;
    private System.Type _classType;
    private bool _hasReedition;
    private int _idEdition;
    private bool _showInList;
    private string _titre;

    #endregion
}
