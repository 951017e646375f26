/*
 * Base collection of edition models that can be filled from any sequence, such as a query result;
 * each model is added in enumeration order, and a null sequence throws.
 */
namespace GallaTor.Objets.Editions;

[Serializable]
public abstract class BaseModeleEditionCollection<TModele> : Collection<TModele>
    where TModele : BaseModeleEdition
{
    #region Constructeurs et Destructeur

    protected BaseModeleEditionCollection()
    {
    }

    protected BaseModeleEditionCollection(IEnumerable<TModele> queryResult)
    {
        ArgumentNullException.ThrowIfNull(queryResult);
        foreach (TModele modele in queryResult)
        {
            Add(modele);
        }
    }

    #endregion
}
