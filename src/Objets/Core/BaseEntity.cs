using System.ComponentModel;
using GallaTor.Extensions;

namespace GallaTor.Objets.Core;

/// <summary>
/// Entité de base : identité d'instance, sélection, description métier, notifications de
/// changement et validation.
/// </summary>
[Serializable]
public abstract class BaseEntity : SerializableObject, IEntity, INotifyPropertyChanging, INotifyPropertyChanged
{
    #region Constructeurs

    /// <summary>
    /// Constructeur par défaut.
    /// </summary>
    protected BaseEntity()
    {
    }

    /// <summary>
    /// Constructeur de désérialisation.
    /// </summary>
    [Obsolete(DiagnosticId = "SYSLIB0051")]
    protected BaseEntity(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }

    #endregion

    #region Evènements

    public event PropertyChangingEventHandler PropertyChanging;
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Evènement levé lors de la validation de l'entité.
    /// </summary>
    public event EventHandler<ValidatingEventArgs> Validating;

    #endregion

    #region Propriétés

    /// <inheritdoc/>
    public Guid ObjectId { get; } = Guid.NewGuid();

    /// <inheritdoc/>
    public bool Selected { get; set; }

    /// <summary>
    /// Valeur qui identifie l'entité métier ; null quand l'entité n'en a pas.
    /// </summary>
    public virtual string IdentiteEntiteMetier => null;

    /// <summary>
    /// Libellé du type de l'entité métier.
    /// </summary>
    public virtual string TypeEntiteMetier => GetType().Name;

    /// <inheritdoc/>
    public string EntiteMetier => "{0} {1}".ToFormatInvariant(TypeEntiteMetier, IdentiteEntiteMetier).Trim();

    public virtual bool IsAllowedAffichage => true;
    public virtual bool IsAllowedAjout => true;
    public virtual bool IsAllowedModification => true;
    public virtual bool IsAllowedSuppression => true;

    #endregion

    #region Méthodes

    /// <summary>
    /// Valide l'entité.
    /// </summary>
    /// <returns><c>true</c> si aucun niveau de <see cref="OnValidating"/> ne l'a refusée.</returns>
    public bool Validate()
    {
        var e = new ValidatingEventArgs();
        OnValidating(e);
        return e.Validated;
    }

    /// <summary>
    /// Lève un évènement PropertyChanged pour chacune des propriétés nommées.
    /// </summary>
    protected virtual void OnPropertyChanged(params string[] propertyNames)
    {
        ArgumentNullException.ThrowIfNull(propertyNames);
        foreach (var propertyName in propertyNames)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Lève un évènement PropertyChanging pour chacune des propriétés nommées.
    /// </summary>
    protected void OnPropertyChanging(params string[] propertyNames)
    {
        ArgumentNullException.ThrowIfNull(propertyNames);
        foreach (var propertyName in propertyNames)
        {
            PropertyChanging?.Invoke(this, new PropertyChangingEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Lève l'évènement <see cref="Validating"/>. Les classes dérivées appellent la base en premier.
    /// </summary>
    protected virtual void OnValidating(ValidatingEventArgs e)
    {
        Validating?.Invoke(this, e);
    }

    #endregion
}
