namespace GallaTor.Objets.Core;

/// <summary>
/// Entité manipulée par les éditions : identifiée par une instance, sélectionnable et décrite
/// pour l'utilisateur.
/// </summary>
public interface IEntity
{
    /// <summary>
    /// Identifiant propre à l'instance.
    /// </summary>
    Guid ObjectId { get; }

    /// <summary>
    /// Indique si l'entité est sélectionnée pour le traitement en cours.
    /// </summary>
    bool Selected { get; set; }

    /// <summary>
    /// Texte décrivant l'entité métier, affiché dans les messages.
    /// </summary>
    string EntiteMetier { get; }
}
