using System.Collections;

namespace GallaTor.Objets.Core;

/// <summary>
/// Collection typée d'entités de données, avec leur sélection.
/// </summary>
/// <typeparam name="T">Le type des entités.</typeparam>
[Serializable]
public class DataEntityCollection<T> : Collection<T>, IDataEntityCollection
    where T : DataEntity
{
    #region Constructeurs

    public DataEntityCollection()
    {
    }

    /// <summary>
    /// Collection contenant les éléments de <paramref name="items"/>.
    /// </summary>
    public DataEntityCollection(IList<T> items) : base(new List<T>(items))
    {
    }

    #endregion

    #region Propriétés

    /// <summary>
    /// Les éléments sélectionnés.
    /// </summary>
    public IList<T> SelectedItems => this.Where(item => item.Selected).ToList();

    /// <inheritdoc/>
    public IList UntypedSelectedItems => this.Where(item => item.Selected).ToList();

    /// <inheritdoc/>
    public int NombreTotalSelectionne => this.Count(item => item.Selected);

    #endregion

    #region Méthodes

    /// <summary>
    /// Nouvelle collection vide.
    /// </summary>
    public static DataEntityCollection<T> NewInstance()
    {
        return new DataEntityCollection<T>();
    }

    /// <summary>
    /// Nouvelle collection contenant les éléments de <paramref name="items"/>.
    /// </summary>
    public static DataEntityCollection<T> NewInstance(IList<T> items)
    {
        ArgumentNullException.ThrowIfNull(items);
        return new DataEntityCollection<T>(items);
    }

    /// <inheritdoc/>
    public int FindObjectIndexByGuid(Guid objectId)
    {
        for (var index = 0; index < Count; index++)
        {
            if (this[index].ObjectId == objectId)
            {
                return index;
            }
        }
        return -1;
    }

    /// <inheritdoc/>
    public void SelectAll()
    {
        foreach (var item in this)
        {
            item.Selected = true;
        }
    }

    /// <inheritdoc/>
    public void SelectNone()
    {
        foreach (var item in this)
        {
            item.Selected = false;
        }
    }

    #endregion
}

/// <summary>
/// Collection d'entités enregistrables, telle que la retournent les chargements de suivis.
/// </summary>
/// <typeparam name="T">Le type des entités.</typeparam>
[Serializable]
public class UpdatableDataEntityCollection<T> : DataEntityCollection<T>, IUpdatableDataEntityCollection
    where T : UpdatableDataEntity
{
    /// <inheritdoc/>
    public void DeleteAll()
    {
        foreach (var item in this)
        {
            item.Delete();
        }
    }
}
