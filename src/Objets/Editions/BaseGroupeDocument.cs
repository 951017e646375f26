/*
 * Holds a set of documents keyed by DocumentId and forwards each lifecycle step to all of them in
 * dictionary order. Success is judged from each document's State after the call. The open, write,
 * reset, print and save loops stop at the first document whose state is not the expected one,
 * leaving later documents untouched. Edition history is saved through the abstract Create methods
 * only when the group allows it and at least one document reached Printed. The response-tracking
 * flag is filtered through the group's SuiviBehaviour.
 */
namespace GallaTor.Objets.Editions;

public abstract class BaseGroupeDocument<TEntity> : ICapaciteGroupeDocument where TEntity : BaseEntity
{
    #region Types privés

    private enum DocumentAction
    {
        NonDefini,
        OpenDocument,
        CloseDocument,
        WriteEditionInitiale,
        WriteReedition,
        WriteRelance,
        ResetWrittenData,
        Print
    }

    #endregion

    #region Constructeurs

    /// <summary>
    /// Groupe sans document, d'un nouvel identifiant, suivant le comportement de suivi donné.
    /// </summary>
    /// <param name="comportementSuivi">Le comportement de suivi des réponses du groupe.</param>
    protected BaseGroupeDocument(SuiviBehaviour comportementSuivi)
    {
        // GroupId is new for each instance, so two groups built from the same subclass do not
        // share an identifier.
        Documents = new DocumentDictionary<TEntity>();
        GroupId = Guid.NewGuid();
        ComportementSuivi = comportementSuivi;
    }

    #endregion

    #region Propriétés abstraites

    public abstract int CodeModele { get; }
    public abstract bool HasReedition { get; }
    public abstract bool ShowInList { get; }
    public abstract string Titre { get; }

    #endregion

    #region Propriétés abstraites privées

    protected abstract bool CanHistoriseEdition { get; }

    #endregion

    #region Propriétés

    public DocumentDictionary<TEntity> Documents { get; private set; }
    public Guid GroupId { get; private set; }
    internal SuiviBehaviour ComportementSuivi { get; private set; }
    /// <summary>
    /// Kept in step with Documents by AddDocument and TryRemoveDocument only.
    /// </summary>
    internal int NombreDocuments { get; private set; }

    /// <summary>
    /// Builds a new collection on every read, pairing each DocumentId with its Description; a null
    /// or empty dictionary yields an empty collection.
    /// </summary>
    internal UserCheckElementCollection UserCheckElements
    {
        get
        {
            var userCheckElements = new UserCheckElementCollection();

            // si pas de docs, on renvoi un ensemble vide
            if ((Documents == null) || Documents.Count == 0)
            {
                return userCheckElements;
            }

            foreach (BaseDocument<TEntity> doc in Documents.Values)
            {
                userCheckElements.Add(doc.DocumentId, doc.Description);
            }

            return userCheckElements;
        }
    }

    #endregion

    #region Méthodes abstraites protégées

    protected abstract IEditHisto CreateEditionInitiale(TEntity entity, ModeEdition modeEdition, bool suiviReponse);
    protected abstract IEditHisto CreateEditionRelance(IEditHisto edit, bool suiviReponse);

    #endregion

    #region Méthodes

    /// <summary>
    /// Closes every document without checking the resulting states; a null or empty dictionary does
    /// nothing.
    /// </summary>
    internal void CloseDocuments()
    {
        if (Documents == null)
        {
            return;
        }

        // Si pas de doc, on ne fait rien
        if (Documents.Count == 0)
        {
            return;
        }

        foreach (BaseDocument<TEntity> doc in Documents.Values)
        {
            doc.CloseDocument();
        }
    }

    internal bool HistoriserEditionInitiale(TEntity entity, ModeEdition modeEdition, bool suiviReponse)
    {
        return InternalHistoriserEditionInitiale(entity, modeEdition, suiviReponse);
    }

    /// <summary>
    /// When the group does not historise, returns true without saving and without checking the
    /// argument; otherwise a null edit throws. A reminder record is saved only if some document
    /// reached Printed, and the result of that save is returned.
    /// </summary>
    internal bool HistoriserEditionRelance(IEditHisto edit, bool suiviReponse)
    {
        if (!CanHistoriseEdition)
        {
            return true;
        }

        ArgumentNullException.ThrowIfNull(edit);
        var docsEligibles = Documents.Values.Where(doc => doc.State == DocumentState.Printed);

        if (docsEligibles.Any())
        {
            IEditHisto editHisto = CreateEditionRelance(edit, TransformSuivi(suiviReponse));
            return editHisto.SaveToDatabase();
        }

        // ne rien sauver n'est pas une erreur
        return true;
    }

    /// <summary>
    /// Returns false for a null or empty group. Stops at the first document that does not reach
    /// WaitingData after opening, so documents opened before it stay open.
    /// </summary>
    internal bool OpenDocuments()
    {
        if (Documents == null)
        {
            return false;
        }

        // Si pas de doc, on ne fait rien
        if (Documents.Count == 0)
        {
            return false;
        }

        foreach (BaseDocument<TEntity> doc in Documents.Values)
        {
            doc.OpenDocument();

            if (doc.State != DocumentState.WaitingData)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Returns how many documents were actually Printed, or -1 as soon as one ends in neither
    /// Printed nor PrintBypassed; for example Printed, PrintBypassed, Printed gives 2, and an empty
    /// group gives 0.
    /// </summary>
    internal int Print(string imprimante)
    {
        int counter = 0;

        foreach (BaseDocument<TEntity> doc in Documents.Values)
        {
            doc.Print(imprimante);

            if (!(doc.State == DocumentState.Printed) & !(doc.State == DocumentState.PrintBypassed))
            {
                return -1;
            }

            if (doc.State == DocumentState.Printed)
            {
                counter++;
            }
        }

        return counter;
    }

    internal bool ResetWrittenData(TEntity dataEntity)
    {
        return InternalResetWrittenData(dataEntity);
    }

    /// <summary>
    /// Same counting as Print, with every document written to the same file.
    /// </summary>
    internal int SaveAsPdfFile(IFileInfo file)
    {
        int counter = 0;

        foreach (BaseDocument<TEntity> doc in Documents.Values)
        {
            doc.SaveAsPdfFile(file);

            if (!(doc.State == DocumentState.Printed) & !(doc.State == DocumentState.PrintBypassed))
            {
                return -1;
            }

            if (doc.State == DocumentState.Printed)
            {
                counter++;
            }
        }

        return counter;
    }

    /// <summary>
    /// The counter drops only when an entry was actually removed, so an unknown identifier leaves
    /// it unchanged.
    /// </summary>
    internal bool TryRemoveDocument(Guid documentId)
    {
        if (Documents.Remove(documentId))
        {
            NombreDocuments -= 1;
            return true;
        }

        return false;
    }

    internal bool WriteDataEditInitiale(TEntity dataEntity)
    {
        return InternalWriteDataEditInitiale(dataEntity);
    }

    /// <summary>
    /// A document counts as written when it ends in PrintReady or BypassPrint; the first one that
    /// does not stops the loop with false.
    /// </summary>
    internal bool WriteDataReedition(TEntity dataEntity, IEditHistoView editHistoView)
    {
        foreach (BaseDocument<TEntity> doc in Documents.Values)
        {
            doc.WriteDataReedition(dataEntity, editHistoView);

            if (!(doc.State == DocumentState.PrintReady) & !(doc.State == DocumentState.BypassPrint))
            {
                return false;
            }
        }

        return true;
    }

    internal bool WriteDataRelance(TEntity dataEntity, IEditHisto editHisto)
    {
        foreach (BaseDocument<TEntity> doc in Documents.Values)
        {
            doc.WriteDataRelance(dataEntity, editHisto);

            if (!(doc.State == DocumentState.PrintReady) & !(doc.State == DocumentState.BypassPrint))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// The count is raised only after Add returns, so an insertion that throws leaves
    /// NombreDocuments unchanged.
    /// </summary>
    protected void AddDocument(BaseDocument<TEntity> document)
    {
        ArgumentNullException.ThrowIfNull(document);
        Documents.Add(document.DocumentId, document);
        NombreDocuments += 1;
    }

    /// <summary>
    /// Same rule as HistoriserEditionRelance, applied to the first edition of an entity and built
    /// from the entity and edition mode.
    /// </summary>
    protected bool InternalHistoriserEditionInitiale(TEntity entity, ModeEdition modeEdition, bool suiviReponse)
    {
        if (!CanHistoriseEdition)
        {
            return true;
        }

        ArgumentNullException.ThrowIfNull(entity);
        var docsEligibles = Documents.Values.Where(doc => doc.State == DocumentState.Printed);

        if (docsEligibles.Any())
        {
            IEditHisto editHisto = CreateEditionInitiale(entity, modeEdition, TransformSuivi(suiviReponse));
            return editHisto.SaveToDatabase();
        }

        // ne rien sauver n'est pas une erreur
        return true;
    }

    /// <summary>
    /// Each document must come back to WaitingData; the first one that does not ends the loop with
    /// false.
    /// </summary>
    protected bool InternalResetWrittenData(TEntity dataEntity)
    {
        foreach (BaseDocument<TEntity> doc in Documents.Values)
        {
            doc.ResetWrittenData(dataEntity);

            // Plus rapide de gérer l'erreur événementiellement, il n'est pas utile d'utiliser les Events
            if (doc.State != DocumentState.WaitingData)
            {
                return false;
            }
        }

        return true;
    }

    protected bool InternalWriteDataEditInitiale(TEntity dataEntity)
    {
        foreach (BaseDocument<TEntity> doc in Documents.Values)
        {
            doc.WriteDataEditInitiale(dataEntity);

            if (!(doc.State == DocumentState.PrintReady) & !(doc.State == DocumentState.BypassPrint))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// ForceFalse and ForceTrue override the user's choice, so with ForceTrue an input of false
    /// becomes true; SelonChoixUtilisateur and any other value pass the choice through.
    /// </summary>
    private bool TransformSuivi(bool suivi)
    {
        return ComportementSuivi switch
        {
            SuiviBehaviour.ForceFalse => false,
            SuiviBehaviour.ForceTrue => true,
            SuiviBehaviour.SelonChoixUtilisateur => suivi,
            _ => suivi
        };
    }

    #endregion
}
