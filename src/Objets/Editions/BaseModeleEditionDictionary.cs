/*
 * Base lookup of edition models keyed by CodeModele, which can be filled from any sequence such as
 * a query result. It stays serializable through the runtime serialization constructor and
 * GetObjectData, both of which only defer to Dictionary.
 */
namespace GallaTor.Objets.Editions;

[Serializable]
public abstract class BaseModeleEditionDictionary<TModele> : Dictionary<int, TModele>
    where TModele : BaseModeleEdition
{
    #region Constructeurs et Destructeur

    protected BaseModeleEditionDictionary()
    {
    }

    protected BaseModeleEditionDictionary(IEnumerable<TModele> queryResult)
    {
        ArgumentNullException.ThrowIfNull(queryResult);
        // Permet de construire un dictionnaire à partir d'une requete Linq
        foreach (TModele modele in queryResult)
        {
            // Dictionary.Add throws ArgumentException when two models share a CodeModele, so the
            // source must have unique codes.
            Add(modele.CodeModele, modele);
        }
    }

    #pragma warning disable SYSLIB0051
    [Obsolete(DiagnosticId = "SYSLIB0051")]
    protected BaseModeleEditionDictionary(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
    #pragma warning restore SYSLIB0051

    #endregion

    #region Méthodes

    [Obsolete(DiagnosticId = "SYSLIB0051"), SecurityCritical]
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        base.GetObjectData(info, context);
    }

    #endregion
}
