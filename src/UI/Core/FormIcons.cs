namespace GallaTor.UI.Core;

/// <summary>
/// Icône accompagnant un message de statut du formulaire.
/// </summary>
public enum FormIcons
{
    Sablier,
    Imprime,
    Loupe,
    Ajout,
    Disquette,
    Cancel,
    Ouvrir
}
