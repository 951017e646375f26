namespace GallaTor.Objets.Core;

/// <summary>
/// Entité enregistrable et supprimable dans le référentiel de stockage.
/// </summary>
public interface IUpdatableDataEntity : IEntity
{
    /// <summary>
    /// Enregistre l'entité. Retourne false si elle n'est pas valide ou si l'écriture échoue.
    /// </summary>
    bool SaveToDatabase();

    /// <summary>
    /// Supprime l'entité. Retourne false si la suppression échoue.
    /// </summary>
    bool Delete();
}
