using GallaTor.Objets.Core;

namespace GallaTor.Objets.Editions;

/// <summary>
/// Classe de base pour les archives des éditions de publipostage.
/// </summary>
/// <seealso cref="BasePublipostage" />
public abstract class BaseArchivePublipostage<TEntity> : BasePublipostage<TEntity>
    where TEntity : DataEntity
{
    #region Constructeurs
    /// <summary>
    /// Constructeur par défaut.
    /// </summary>
    protected BaseArchivePublipostage(IServiceProvider services)
        : base(services)
    {
    }
    #endregion
    #region Propriétés
    /// <summary>
    /// Retourne toujours true car c'est une archive.
    /// </summary>
    /// <returns><see langword="true"/> si l'édition est une archive.</returns>
    public sealed override bool EstArchive => true;

    /// <summary>
    /// Retourne toujours false car on ne peut pas faire d'édition à partir d'une archive.
    /// </summary>
    /// <returns><see langword="true"/> si l'édition est de type "Masse".</returns>
    public sealed override bool CanEditMasse => false;

    /// <summary>
    /// Retourne toujours false car on ne peut pas faire d'édition à partir d'une archive.
    /// </summary>
    /// <returns><see langword="true"/> si l'édition est de type "Ponctuelle".</returns>
    public sealed override bool CanEditPonctuelle => false;

    /// <summary>
    /// Retourne toujours false car on ne peut pas faire d'édition à partir d'une archive.
    /// </summary>
    /// <returns><see langword="true"/> si l'édition est de type "Relance".</returns>
    public sealed override bool CanEditRelance => false;

    /// <summary>
    /// Retourne toujours false car on ne peut pas faire d'édition à partir d'une archive.
    /// </summary>
    /// <returns><see langword="true"/> si l'édition peut faire l'objet d'un suivi.</returns>
    public sealed override bool CanSuiviReponse => false;

    /// <summary>
    /// Retourne toujours false car on ne peut pas faire de réédition d'une édition archive.
    /// </summary>
    /// <returns><see langword="true" /> s'il y a possibilité de réédition d'une ancienne édition, sinon <see langword="false" />.</returns>
    public sealed override bool HasReedition => false;

    /// <summary>
    /// Retourne toujours false car les archives ne sont pas affichées en liste.
    /// </summary>
    /// <returns>
    ///   <see langword="true" /> si l'archive doit être affichée dans une liste, sinon <see langword="false" />.
    /// </returns>
    public sealed override bool ShowInList => false;

    /// <summary>
    /// For archives, documents are already defined so the user should not be
    /// able to toggle the selection of the related list.
    /// </summary>
    protected sealed override bool AllowChooseDocuments => false;
    #endregion
}
