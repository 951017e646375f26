using System.Collections;

namespace GallaTor.Objets.Core;

/// <summary>
/// Collection non typée d'entités.
/// </summary>
public interface IEntityCollection : ICollection
{
}

/// <summary>
/// Collection non typée d'entités de données, avec leur sélection.
/// </summary>
public interface IDataEntityCollection : IEntityCollection, IList
{
    /// <summary>
    /// Les éléments sélectionnés.
    /// </summary>
    IList UntypedSelectedItems { get; }

    /// <summary>
    /// Le nombre d'éléments sélectionnés.
    /// </summary>
    int NombreTotalSelectionne { get; }

    void SelectAll();

    void SelectNone();

    /// <summary>
    /// Position de l'élément d'identifiant <paramref name="objectId"/>, -1 s'il est absent.
    /// </summary>
    int FindObjectIndexByGuid(Guid objectId);
}

/// <summary>
/// Collection d'entités enregistrables.
/// </summary>
public interface IUpdatableDataEntityCollection : IDataEntityCollection
{
    /// <summary>
    /// Supprime chacun des éléments.
    /// </summary>
    void DeleteAll();
}
