namespace GallaTor.Objets.Core;

/// <summary>
/// Etat d'une entité par rapport au référentiel de stockage.
/// </summary>
public enum DataState
{
    New = 0,
    Unchanged = 1,
    Modified = 2,
    Deleted = 3
}
