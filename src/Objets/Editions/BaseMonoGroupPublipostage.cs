/*
 * BasePublipostage subclass built around exactly one document group supplied at construction,
 * where a null group throws. Its title, model code, reprint flag and list flag come from that
 * group, and the group is added to the list whenever groups are loaded.
 */
namespace GallaTor.Objets.Editions;

public abstract class BaseMonoGroupPublipostage<TEntity> : BasePublipostage<TEntity>
    where TEntity : DataEntity
{
    #region Constructeurs

    protected BaseMonoGroupPublipostage(IServiceProvider services, BaseGroupeDocument<TEntity> uniqueGroup)
        : base(services)
    {
        _uniqueGroup = uniqueGroup ?? throw new ArgumentNullException("uniqueGroup");
    }

    #endregion

    #region Propriétés

    public override bool HasReedition => _uniqueGroup.HasReedition;
    public override int CodeModele => _uniqueGroup.CodeModele;
    public override bool ShowInList => _uniqueGroup.ShowInList;
    public override string Titre => _uniqueGroup.Titre;

    #endregion

    #region Méthodes

    protected override void OnLoadingGroupeDocuments(LoadingGroupeDocumentsEventArgs<TEntity> e)
    {
        ArgumentNullException.ThrowIfNull(e);
        base.OnLoadingGroupeDocuments(e);
        // Added after the base handler runs, so any groups added by the base come first.
        e.Groupes.Add(_uniqueGroup);
    }

    #endregion

    #region Champs privés

    private readonly BaseGroupeDocument<TEntity> _uniqueGroup;

    #endregion
}
