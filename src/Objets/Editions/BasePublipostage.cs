using System.IO.Abstractions;
using System.Reflection;
using GallaTor.Extensions;
using GallaTor.Hosting;
using GallaTor.Objets.Core;
using GallaTor.UI.Core;
using Microsoft.Extensions.DependencyInjection;

namespace GallaTor.Objets.Editions;

/// <summary>
/// Represente une base de publipostage type pour les editions
/// </summary>
/// <typeparam name="TEntity">Le type de chaque element de la base de publipostage</typeparam>
public abstract class BasePublipostage<TEntity> : UIComplientObject, IBasePublipostage, ICapaciteEdition
    where TEntity : DataEntity
{
    /// <summary>
    /// A concrete file system is created here rather than injected, so PDF paths always target the
    /// real disk.
    /// </summary>
    private readonly FileSystem _fileSystem = new FileSystem();
    private int _nbValidatedReponse;
    private ModeEdition _relanceItemSelectionMode;
    /// <summary>
    /// Responses awaited by documents that expect a reply. Their selection drives
    /// InternalEnregistreReponse.
    /// </summary>
    private IDataEntityCollection _attenteReponseItems = DataEntityCollection<BaseEditHistoView>.NewInstance();
    /// <summary>
    /// Reminders to print. This list has its own selection mode, separate from ItemSelectionMode.
    /// </summary>
    private IDataEntityCollection _relanceItems = DataEntityCollection<BaseEditHisto>.NewInstance();

    /// <summary>
    /// Constructeur de la classe
    /// </summary>
    protected BasePublipostage(IServiceProvider services)
        : base(services)
    {
    }

    /// <summary>
    /// Evenement declenche lorsque l'entite d'edition de masse a ete chargee
    /// </summary>
    public event EventHandler? EditMasseLoaded;

    /// <summary>
    /// Evenement declenche lorsque l'entite que l'utilisateur souhaite ajouter a deja ete ajoute a la liste actuelle
    /// </summary>
    public event EventHandler<EntityEventArgs<TEntity>>? EntityAlreadyInList;

    /// <summary>
    /// Evenement declenche lorsque l'entite que l'utilisateur souhaite ajouter ne peux pas etre ajoutee
    /// </summary>
    public event EventHandler<EntityEventArgs<TEntity>>? EntityNonValide;

    /// <summary>
    /// Evenement declenche lorsque l'entite que l'utilisateur souhaite ajouter n'existe pas
    /// </summary>
    public event EventHandler? EntityNotExists;

    /// <summary>
    /// Evenement declenche lorsque le groupe de documents est en cours de chargement
    /// </summary>
    public event EventHandler<LoadingGroupeDocumentsEventArgs<TEntity>>? LoadingGroupeDocuments;

    /// <summary>
    /// Evenement declenche lorsqu'aucune entite n'a pu etre charge pour l'edition de masse
    /// </summary>
    public event EventHandler? NoMasseData;

    /// <summary>
    /// Evenement declenche lorsqu'aucune entite n'as pu etre chargee pour l'edition de relance
    /// </summary>
    public event EventHandler? NoRelanceData;

    /// <summary>
    /// Evenement declenche lorsqu'aucune entite n'a pu etre chargee pour l'entite de reponse
    /// </summary>
    public event EventHandler? NoReponseData;

    /// <summary>
    /// Evenement declenche lorsque la publipostage est termine
    /// </summary>
    public event EventHandler? PrintFinished;

    /// <summary>
    /// Evenement declenche lorsque la publipostage commence
    /// </summary>
    public event EventHandler? PrintInitializing;

    /// <summary>
    /// Evenement declenche lorsque l'initialisation de la publipostage est termine
    /// </summary>
    public event EventHandler? PrintStarted;

    /// <summary>
    /// Evenement declenche lorsque l'element a ete publipostage
    /// </summary>
    public event EventHandler<EntityEventArgs<TEntity>>? RecordPrinted;

    /// <summary>
    /// Evenement declenche lorsque la relance a deja ete ajoutee a la liste actuelle
    /// </summary>
    public event EventHandler<EntityEventArgs<IEditHisto>>? RelanceAlreadyInList;

    /// <summary>
    /// Evenement declenche lorsque la recherche d'entite de relance est termine
    /// </summary>
    public event EventHandler? RelanceDataLoaded;

    /// <summary>
    /// Evenement declenche lorsque la relance que l'utilisateur souhaite ajouter ne peux pas etre ajoutee
    /// </summary>
    public event EventHandler<EntityEventArgs<IEditHisto>>? RelanceNonValide;

    /// <summary>
    /// Evenement declenche lorsque la relance n'existe pas
    /// </summary>
    public event EventHandler? RelanceNotExists;

    /// <summary>
    /// Evenement declenche lorsque la recherche d'entite de reponse est termine
    /// </summary>
    public event EventHandler? ReponseDataLoaded;

    /// <summary>
    /// Evenement declenche lorsque la reponse a ete validee
    /// </summary>
    public event EventHandler<EntityEventArgs<IEditHistoView>>? ReponseValidated;

    /// <summary>
    /// Evenement declenche lorsque la validation de reponse est termine
    /// </summary>
    public event EventHandler? ValidationReponseFinished;

    /// <summary>
    /// Evenement declenche lorsque la validation de reponse commence
    /// </summary>
    public event EventHandler? ValidationReponseStarted;

    ///<inheritdoc/>
    public bool AutoriseChoixSuivi
    {
        get
        {
            // Reading this property can load the initial-mailing groups as a side effect, and that
            // raises LoadingGroupeDocuments. If no handler provides groups, the getter throws.
            if (Groups.Count == 0)
            {
                LoadGroups(ModeEditionDocument.EditInitiale);
            }

            // TRUE when at least one group leaves follow-up to the user.
            return Groups.Values.Any(gr => gr.ComportementSuivi == SuiviBehaviour.SelonChoixUtilisateur);
        }
    }

    ///<inheritdoc/>
    public bool AvecSuiviReponse
    {
        get;
        set;
    }

    ///<inheritdoc/>
    public Type BaseEntityType => typeof(TEntity);

    ///<inheritdoc/>
    public abstract bool CanEditMasse
    {
        get;
    }

    ///<inheritdoc/>
    public abstract bool CanEditPonctuelle
    {
        get;
    }

    ///<inheritdoc/>
    public abstract bool CanEditRelance
    {
        get;
    }

    ///<inheritdoc/>
    public abstract bool CanSuiviReponse
    {
        get;
    }

    ///<inheritdoc/>
    public Type ClassType => GetType();

    ///<inheritdoc/>
    public abstract int CodeModele
    {
        get;
    }

    ///<inheritdoc/>
    public virtual bool EstArchive => false;

    /// <summary>
    /// Options valides pour l'edition de masse
    /// </summary>
    public DataEntityCollection<TEntity> Items
    {
        get;
        private set;
    } = DataEntityCollection<TEntity>.NewInstance();

    /// <summary>
    /// Les groupes documents de l'edition de masse, de relance ou de reedition
    /// </summary>
    protected GroupeDocumentDictionary<TEntity> Groups
    {
        get;
        private set;
    } = [];

    ///<inheritdoc/>
    public abstract bool HasReedition { get; }

    ///<inheritdoc/>
    public bool IsPrinting
    {
        get;
        private set;
    } = false;

    ///<inheritdoc/>
    public bool IsValidatingReponse
    {
        get;
        private set;
    }

    ///<inheritdoc/>
    public ModeEdition ItemSelectionMode
    {
        get;
        private set;
    } = ModeEdition.NonDefini;

    ///<inheritdoc/>
    public int NombreElementPrinted
    {
        get;
        private set;
    }

    ///<inheritdoc/>
    public int NombreElementProcessed
    {
        get;
        private set;
    }

    ///<inheritdoc/>
    public int NombreTotal => Items.Count;

    ///<inheritdoc/>
    public int NombreTotalAttenteReponse => _attenteReponseItems.Count;

    ///<inheritdoc/>
    public int NombreTotalAttenteReponseSelectionne => _attenteReponseItems.NombreTotalSelectionne;

    ///<inheritdoc/>
    public int NombreTotalRelance => _relanceItems.Count;

    ///<inheritdoc/>
    public int NombreTotalRelanceSelectionne => _relanceItems.NombreTotalSelectionne;

    ///<inheritdoc/>
    public int NombreTotalSelectionne => Items.NombreTotalSelectionne;

    ///<inheritdoc/>
    public IEntityCollection UntypedRelanceItems => _relanceItems;

    ///<inheritdoc/>
    public IEntityCollection UntypedAttenteReponseItems => _attenteReponseItems;

    ///<inheritdoc/>
    public IEntityCollection UntypedItems => Items;

    ///<inheritdoc/>
    public abstract bool ShowInList { get; }

    /// <summary>
    /// Duree d'attente entre chaque element publipostage
    /// </summary>
    protected virtual int DureeAttenteEntreElements
    {
        get;
    } = 0;

    /// <summary>
    /// Le nombre total de documents
    /// </summary>
    protected int NombreDocuments
    {
        get;
        private set;
    } = 0;

    /// <summary>
    /// Represente le titre a afficher a l'utilisateur
    /// </summary>
    public abstract string Titre
    {
        get;
    }

    /// <summary>
    /// Autorise l'ouverture des documents a chaque element
    /// </summary>
    protected virtual bool OpenDocumentOnEachElement
    {
        get;
    } = false;

    /// <summary>
    /// Autorise l'ouverture de l'application externe a chaque element
    /// </summary>
    protected virtual bool OpenExternalApplicationOnEachElement
    {
        get;
    } = false;

    /// <summary>
    /// Autorise le choix des documents si plusieurs sont disponibles
    /// </summary>
    protected abstract bool AllowChooseDocuments { get; }

    /// <summary>
    /// Charge l'entite associee a un historique d'edition
    /// </summary>
    /// <param name="edit">L'historique d'edition</param>
    /// <returns>L'entite chargee, NULL si elle n'a pas pu etre chargee</returns>
    protected abstract TEntity? LoadEntity(IEditHisto edit);

    /// <summary>
    /// Met a jour l'historique d'edition sur la base de données
    /// </summary>
    /// <param name="edit">L'historique d'edition a mettre a jour</param>
    /// <returns>TRUE si la mise a jour a reussi, FALSE sinon</returns>
    protected abstract bool UpdateEditToDatabase(IEditHistoView edit);

    /// <summary>
    /// Vide complètement la collection d'attente de reponse
    /// </summary>
    public void ClearAttenteReponseItems()
    {
        if (IsValidatingReponse)
        {
            return;
        }
        // The collection is replaced, not emptied, so references held by a caller to the previous
        // collection keep their items.
        _attenteReponseItems = DataEntityCollection<BaseEditHistoView>.NewInstance();
    }

    /// <summary>
    /// Vide complètement la collection principale
    /// </summary>
    public void ClearItems()
    {
        if (IsPrinting)
        {
            return;
        }
        // Clearing also lifts the bulk lock, so single additions are allowed again.
        Items = DataEntityCollection<TEntity>.NewInstance();
        ItemSelectionMode = ModeEdition.NonDefini;
    }

    /// <summary>
    /// Vide complètement la collection de relance
    /// </summary>
    public void ClearRelanceItems()
    {
        if (IsPrinting)
        {
            return;
        }
        // Clearing also resets the reminder mode, so single additions are allowed again.
        _relanceItems = DataEntityCollection<BaseEditHisto>.NewInstance();
        _relanceItemSelectionMode = ModeEdition.NonDefini;
    }

    /// <summary>
    /// Edition des documents d'edition de masse selectionnés, avec historisation de l'edition et option de choix des documents
    /// </summary>
    public void Print()
    {
        Print(true, true, null);
    }

    /// <summary>
    /// Edition des documents d'edition de masse selectionnés, avec option de choix des documents
    /// </summary>
    /// <param name="bHistoriser">TRUE pour historiser l'edition sur la base de données</param>
    public void Print(bool bHistoriser)
    {
        Print(bHistoriser, true, null);
    }

    /// <summary>
    /// Edition des documents d'edition de masse selectionnés
    /// </summary>
    /// <param name="bHistoriser">TRUE pour historiser l'edition sur la base de données</param>
    /// <param name="bAllowChooseDocuments">TRUE pour autoriser le choix des documents du groupe, FALSE pour use par defaut</param>
    public void Print(bool bHistoriser, bool bAllowChooseDocuments)
    {
        Print(bHistoriser, bAllowChooseDocuments, null);
    }

    /// <summary>
    /// Edition des documents d'edition de masse selectionnés
    /// </summary>
    /// <param name="bHistoriser">TRUE pour historiser l'edition sur la base de données</param>
    /// <param name="bAllowChooseDocuments">TRUE pour autoriser le choix des documents du groupe, FALSE pour use par defaut</param>
    /// <param name="ePrinter">Arguments d'evenements contenant l'information sur l'imprimante a utiliser, NULL si l'utilisateur doit choisir l'imprimante</param>
    public void Print(bool bHistoriser, bool bAllowChooseDocuments, ChoosePrinterEventArgs? ePrinter)
    {
        var oConfigs = Services.GetRequiredService<IBaseAppSettings>();
        // Archived bases never print. The check happens before any event or status change.
        if (EstArchive)
            return;

        if (Items.Count == 0)
            return;

        ParentStatusSetInfo(FormIcons.Sablier, CB_Objets_Editions.BasePublipostage_Print_InitialisationPublipostage);

        OnPrintInitializing(EventArgs.Empty);
        try
        {
            // Groups are reloaded on every call because ChooseDocuments prunes documents and
            // groups from the loaded set. Reusing them would carry the previous user's choice into
            // the next run.
            LoadGroups(ModeEditionDocument.EditInitiale);
        }
        catch (ArgumentException exc)
        {
            PromptUser.MessageException(exc);
            // Without document groups the mailing stops before PrintStarted or PrintFinished
            // fires. Listeners that handled PrintInitializing receive no closing event.
            return;
        }
        catch (InvalidOperationException exc2)
        {
            PromptUser.MessageException(exc2);
            return;
        }

        ChoosePrinterEventArgs eContext;
        if (ePrinter is null)
        {
            eContext = new ChoosePrinterEventArgs();
            ParentStatusSetInfo(FormIcons.Imprime, CB_Objets_Editions.BasePublipostage_Print_ChoixImprimante);

            PromptUserBeforePrinterChoice(ModeEditionDocument.EditInitiale);
            ParentChoosePrinterUI(eContext);
        }
        else
        {
            eContext = ePrinter;
        }

        // The UI layer must mark the event as handled. An unhandled printer choice means no UI is
        // wired up, and the code treats that as a programming error rather than a cancel.
        if (eContext.Handled == false)
        {
            // This throws after PrintInitializing has fired and after the groups are loaded, so
            // PrintFinished is never raised on this path.
            throw new NotImplementedException(CB_Objets_Editions.BasePublipostage_Print_ChoixImprimante_NotImplementedException);
        }

        if (eContext.CancelPrint == false)
        {
            // Document choice is skipped when the caller forbids it, when only one document or
            // none is loaded, or when the subclass disables it. Otherwise ChooseDocuments must
            // return TRUE for printing to go on, so a cancelled dialog or an empty selection
            // prints nothing.
            if ((bAllowChooseDocuments && NombreDocuments > 1 && AllowChooseDocuments) == false || ChooseDocuments())
            {
                ParentCursorSetHourglass();
                if (OpenExternalApplicationBeforePrint(eContext, true) && OpenDocuments(true))
                {
                    int nbProcessed = 0;
                    NombreElementPrinted = 0;
                    NombreElementProcessed = 0;
                    // The queue is a snapshot taken before the loop, because each printed entity
                    // is then removed from Items. Walking Items directly while removing from it
                    // would skip elements.
                    var tItemsToProcess = new Queue<TEntity>(Items.SelectedItems);

                    IsPrinting = true;
                    OnPrintStarted(EventArgs.Empty);
                    ParentStatusSetInfo(FormIcons.Imprime, CB_Objets_Editions.BasePublipostage_Print_ImpressionEnCours);
                    if (eContext.IsHandlingPrintProgressCount)
                    {
                        ParentProgressBarInitialize(eContext.NombreTotal);
                    }
                    else
                    {
                        ParentProgressBarInitialize(tItemsToProcess.Count);
                    }

                    while (tItemsToProcess.Count > 0)
                    {
                        var entity = tItemsToProcess.Dequeue();
                        // Selection is checked again on each element because a handler of
                        // RecordPrinted may deselect items still waiting in the queue. Unselected
                        // items are dropped without being counted.
                        if (entity.Selected)
                        {
                            int nbDocumentsProcessed = 0;
                            var message = CB_Objets_Editions.BasePublipostage_Print_ImpressionEnCours_WithParam.ToFormatInvariant(entity.EntiteMetier);
                            ParentStatusSetInfo(FormIcons.Imprime, message);
                            // All groups must receive the entity's data before any group prints.
                            // This way a document that draws on several groups never prints with
                            // stale fields from the previous entity.
                            foreach (var group in Groups.Values)
                            {
                                if (group.WriteDataEditInitiale(entity) == false)
                                {
                                    goto ERR;
                                }
                            }

                            foreach (var group in Groups.Values)
                            {
                                // Print returns -1 on failure, 0 when the group produced nothing,
                                // and a positive value when at least one document was produced.
                                // Only a positive value counts toward NombreElementPrinted.
                                int retValue = group.Print(eContext.NewPrinter);
                                if (retValue == -1)
                                {
                                    goto ERR;
                                }

                                // History is written only when both the caller and the application
                                // settings allow it. It is written per group, right after that
                                // group prints, so a failure here stops the run after the document
                                // has already left the printer.
                                if ((bHistoriser && oConfigs.HistorisationEnabled) && group.HistoriserEditionInitiale(entity, ItemSelectionMode, AvecSuiviReponse) == false)
                                {
                                    goto ERR;
                                }

                                if (retValue > 0)
                                {
                                    nbDocumentsProcessed++;
                                }
                            }

                            // Written data is cleared after every entity so the next entity starts
                            // from empty fields. A failure here stops the whole run rather than
                            // risk leaking data into the next document.
                            foreach (var group in Groups.Values)
                            {
                                if (group.ResetWrittenData(entity) == false)
                                {
                                    goto ERR;
                                }
                            }

                            // An element counts as printed when at least one group produced a
                            // document. With two groups that return 0 and 3, the element adds 1 to
                            // NombreElementPrinted, not 2 and not 3.
                            if (nbDocumentsProcessed > 0)
                            {
                                NombreElementPrinted++;
                            }

                            nbProcessed++;
                            // When the caller supplied ePrinter, this counter keeps running across
                            // several calls, so a caller-driven progress bar can span more than
                            // one mailing.
                            eContext.NombreProcessed++;

                            if (eContext.IsHandlingPrintProgressCount)
                            {
                                ParentProgressBarSetValue(eContext.NombreProcessed);
                            }
                            else
                            {
                                ParentProgressBarSetValue(nbProcessed);
                            }

                            NombreElementProcessed++;
                            // The entity leaves Items only after a full success, so after an error
                            // the remaining and failed entities stay in the list and can be
                            // retried.
                            Items.RemoveAt(Items.FindObjectIndexByGuid(entity.ObjectId));

                            OnRecordPrinted(new(entity));

                            // Subclasses can slow the rhythm with DureeAttenteEntreElements. The
                            // default of 0 only yields the thread.
                            Thread.Sleep(DureeAttenteEntreElements);
                            // Documents are reopened only if another element follows, because
                            // CloseDocuments runs once after the loop anyway.
                            if (tItemsToProcess.Count > 0)
                            {
                                ReopenDocuments(eContext);
                            }

                            // The continue keeps the normal path from falling into the error label
                            // below. The label is reached only through goto.
                            continue;

ERR:
                            PromptUser.MessageCritical(
                                CB_Objets_Editions.BasePublipostage_Print_PrintError_Titel,
                                CB_Objets_Editions.BasePublipostage_Print_PrintError_Message
                            );

                            // The first error ends the whole mailing. Elements not yet processed
                            // stay in the queue and in Items.
                            break;
                        }
                    }

                    // Documents and the external application are closed whether the loop ended
                    // normally or by error, but only when they were opened successfully above.
                    CloseDocuments(true);
                    CloseExternalApplicationAfterPrint();
                }
            }
        }

        // The running count is copied back to the caller's object. Since eContext is that same
        // object in this case, the assignment only restates the count.
        if (ePrinter is not null)
        {
            ePrinter.NombreProcessed = eContext.NombreProcessed;
        }

        ParentStatusSetInfo(FormIcons.Sablier, CB_Objets_Editions.BasePublipostage_Print_CloturePublipostage);

        OnPrintFinished(EventArgs.Empty);
        // IsPrinting is set to FALSE here even on paths where it was never set to TRUE, such as a
        // cancelled printer choice. ClearItems and ClearRelanceItems are blocked only while it is
        // TRUE.
        IsPrinting = false;
        ParentCursorSetDefaut();
        ParentResetAllStatusInfo();
    }

    /// <summary>
    /// Edition des documents de relance selectionnés, avec historisation de l'edition et option de choix des documents
    /// </summary>
    public void PrintRelance()
    {
        PrintRelance(true, true, null);
    }

    /// <summary>
    /// Edition des documents de relance selectionnés, avec option de choix des documents
    /// </summary>
    /// <param name="bHistoriser">TRUE pour historiser l'edition sur la base de données</param>
    public void PrintRelance(bool bHistoriser)
    {
        PrintRelance(bHistoriser, true, null);
    }

    /// <summary>
    /// Edition des documents de relances selectionnés
    /// </summary>
    /// <param name="bHistoriser">TRUE pour historiser l'edition sur la base de données</param>
    /// <param name="bAllowChooseDocuments">TRUE pour autoriser le choix des documents du groupe, FALSE pour use par defaut</param>
    public void PrintRelance(bool bHistoriser, bool bAllowChooseDocuments)
    {
        PrintRelance(bHistoriser, bAllowChooseDocuments, null);
    }

    /// <summary>
    /// Edition des documents de relance selectionnés
    /// </summary>
    /// <param name="bHistoriser">TRUE pour historiser l'edition sur la base de données</param>
    /// <param name="bAllowChooseDocuments">TRUE pour autoriser le choix des documents du groupe, FALSE pour use par defaut</param>
    /// <param name="ePrinter">Arguments d'evenements contenant l'information sur l'imprimante a utiliser, NULL si l'utilisateur doit choisir l'imprimante</param>
    public void PrintRelance(bool bHistoriser, bool bAllowChooseDocuments, ChoosePrinterEventArgs? ePrinter)
    {
        var oConfigs = Services.GetRequiredService<IBaseAppSettings>();
        if (EstArchive)
            return;

        // Only selected reminders count. An empty selection returns without raising any event.
        if (_relanceItems.UntypedSelectedItems.Count == 0)
            return;

        ChoosePrinterEventArgs eContext = new();

        ParentStatusSetInfo(FormIcons.Sablier, CB_Objets_Editions.BasePublipostage_Print_InitialisationPublipostage);

        OnPrintInitializing(EventArgs.Empty);
        try
        {
            LoadGroups(ModeEditionDocument.Relance);
        }
        catch (ArgumentException exc)
        {
            PromptUser.MessageException(exc);
            return;
        }
        catch (InvalidOperationException exc2)
        {
            PromptUser.MessageException(exc2);
            return;
        }

        if (ePrinter is null)
        {
            ParentStatusSetInfo(FormIcons.Imprime, CB_Objets_Editions.BasePublipostage_Print_ChoixImprimante);

            PromptUserBeforePrinterChoice(ModeEditionDocument.Relance);
            ParentChoosePrinterUI(eContext);
        }
        else
        {
            eContext = ePrinter;
        }

        if (eContext.Handled == false)
        {
            throw new NotImplementedException(CB_Objets_Editions.BasePublipostage_Print_ChoixImprimante_NotImplementedException);
        }

        if (eContext.CancelPrint == false)
        {
            // Same rule as for the initial mailing: the choice dialog opens only when more than
            // one document is loaded and both the caller and the subclass allow it. A cancelled
            // choice stops the mailing.
            if ((bAllowChooseDocuments && NombreDocuments > 1 && AllowChooseDocuments) == false || ChooseDocuments())
            {
                ParentCursorSetHourglass();
                if (OpenExternalApplicationBeforePrint(eContext, true) && OpenDocuments(true))
                {
                    int nbProcessed = 0;
                    NombreElementPrinted = 0;
                    NombreElementProcessed = 0;
                    var tItemsToProcess = new Queue<IEditHisto>();

                    // The explicit cast to BaseEditHisto throws if the reminder collection holds
                    // another type. InternalRechercheRelanceResult accepts any
                    // IDataEntityCollection, so callers must pass collections of BaseEditHisto.
                    foreach (BaseEditHisto item in _relanceItems.UntypedSelectedItems)
                    {
                        tItemsToProcess.Enqueue(item);
                    }

                    IsPrinting = true;
                    OnPrintStarted(EventArgs.Empty);
                    ParentStatusSetInfo(FormIcons.Imprime, CB_Objets_Editions.BasePublipostage_Print_ImpressionEnCours);
                    if (eContext.IsHandlingPrintProgressCount)
                    {
                        ParentProgressBarInitialize(eContext.NombreTotal);
                    }
                    else
                    {
                        ParentProgressBarInitialize(tItemsToProcess.Count);
                    }

                    while (tItemsToProcess.Count > 0)
                    {
                        IEditHisto editHisto = tItemsToProcess.Dequeue();
                        if (editHisto.Selected)
                        {
                            int nbDocumentsProcessed = 0;
                            var message = CB_Objets_Editions.BasePublipostage_Print_ImpressionEnCours_WithParam.ToFormatInvariant(editHisto.EntiteMetier);
                            ParentStatusSetInfo(FormIcons.Imprime, message);

                            // A reminder carries only the history record, so the business entity
                            // is reloaded for each element. A null result counts as an error and
                            // stops the run.
                            TEntity? entity = LoadEntity(editHisto);

                            if (entity is null)
                            {
                                PromptUser.MessageCritical(
                                    CB_Objets_Editions.BasePublipostage_Reedition_EntityNotLoaded_Titel,
                                    CB_Objets_Editions.BasePublipostage_Reedition_EntityNotLoaded_Message.ToFormatInvariant(editHisto.Id)
                                );

                                // The entity-not-loaded message is followed by the generic print
                                // error message, so the user sees two dialogs for this case.
                                goto ERR;
                            }

                            foreach (var group in Groups.Values)
                            {
                                if (group.WriteDataRelance(entity, editHisto) == false)
                                {
                                    goto ERR;
                                }
                            }

                            foreach (var group in Groups.Values)
                            {
                                int retValue = group.Print(eContext.NewPrinter);
                                if (retValue == -1)
                                {
                                    goto ERR;
                                }

                                // Reminder history is recorded against the history record being
                                // reminded, not against the entity, and without the selection mode
                                // used for initial mailings.
                                if ((bHistoriser && oConfigs.HistorisationEnabled) && group.HistoriserEditionRelance(editHisto, AvecSuiviReponse) == false)
                                {
                                    goto ERR;
                                }

                                if (retValue > 0)
                                {
                                    nbDocumentsProcessed++;
                                }
                            }

                            foreach (var group in Groups.Values)
                            {
                                if (group.ResetWrittenData(entity) == false)
                                {
                                    goto ERR;
                                }
                            }

                            if (nbDocumentsProcessed > 0)
                            {
                                NombreElementPrinted++;
                            }

                            nbProcessed++;
                            eContext.NombreProcessed++;

                            if (eContext.IsHandlingPrintProgressCount)
                            {
                                ParentProgressBarSetValue(eContext.NombreProcessed);
                            }
                            else
                            {
                                ParentProgressBarSetValue(nbProcessed);
                            }

                            NombreElementProcessed++;
                            // The reminder is removed by its ObjectId from the reminder
                            // collection, not from Items.
                            _relanceItems.RemoveAt(_relanceItems.FindObjectIndexByGuid(editHisto.ObjectId));

                            // RecordPrinted carries the reloaded entity, not the history record.
                            // Listeners cannot tell reminders from initial mailings through this
                            // event alone.
                            OnRecordPrinted(new(entity));

                            Thread.Sleep(DureeAttenteEntreElements);
                            if (tItemsToProcess.Count > 0)
                            {
                                ReopenDocuments(eContext);
                            }

                            continue;

ERR:
                            PromptUser.MessageCritical(
                                CB_Objets_Editions.BasePublipostage_Print_PrintError_Titel,
                                CB_Objets_Editions.BasePublipostage_Print_PrintError_Message
                            );

                            break;
                        }
                    }

                    CloseDocuments(true);
                    CloseExternalApplicationAfterPrint();

                }
            }
        }

        if (ePrinter is not null)
        {
            ePrinter.NombreProcessed = eContext.NombreProcessed;
        }

        ParentStatusSetInfo(FormIcons.Sablier, CB_Objets_Editions.BasePublipostage_Print_CloturePublipostage);

        OnPrintFinished(EventArgs.Empty);
        IsPrinting = false;
        ParentCursorSetDefaut();
        ParentResetAllStatusInfo();
    }

    /// <summary>
    /// Reedition d'un document. Les options disponibles pour le document sont celles definie dans les parametres du meme document original
    /// </summary>
    /// <param name="edit">L'historique d'edition du document a reediter</param>
    public void Reedition(IEditHistoView edit)
    {
        Reedition(edit, true, null);
    }

    /// <summary>
    /// Reedition d'un document. Les options disponibles pour le document sont celles definie dans les parametres du meme document original
    /// </summary>
    /// <param name="edit">L'historique d'edition du document a reediter</param>
    /// <param name="bAllowChooseDocuments">TRUE pour autoriser le choix des documents du groupe, FALSE pour use par defaut</param>
    public void Reedition(IEditHistoView edit, bool bAllowChooseDocuments)
    {
        Reedition(edit, bAllowChooseDocuments, null);
    }

    /// <summary>
    /// Reedition d'un document. Les options disponibles pour le document sont celles definie dans les parametres du meme document original
    /// </summary>
    /// <param name="edit">L'historique d'edition du document a reediter</param>
    /// <param name="bAllowChooseDocuments">TRUE pour autoriser le choix des documents du groupe, FALSE pour use par defaut</param>
    /// <param name="ePrinter">Arguments d'evenements contenant l'information sur l'imprimante a utiliser, NULL si l'utilisateur doit choisir l'imprimante</param>
    public void Reedition(IEditHistoView edit, bool bAllowChooseDocuments, ChoosePrinterEventArgs? ePrinter)
    {
        ArgumentNullException.ThrowIfNull(edit, nameof(edit));

        if (EstArchive)
            return;

        ChoosePrinterEventArgs eContext = new();

        ParentStatusSetInfo(FormIcons.Sablier, CB_Objets_Editions.BasePublipostage_Print_InitialisationPublipostage);

        OnPrintInitializing(EventArgs.Empty);
        try
        {
            // A Rang of 0 marks an initial mailing, so it is reprinted with the initial-reprint
            // models. Any other rank is reprinted as a reminder.
            if (edit.Rang == 0)
            {
                LoadGroups(ModeEditionDocument.ReeditionEditInitiale);
            }
            else
            {
                LoadGroups(ModeEditionDocument.ReeditionRelance);
            }
        }
        catch (ArgumentException exc)
        {
            PromptUser.MessageException(exc);
            return;
        }
        catch (InvalidOperationException exc2)
        {
            PromptUser.MessageException(exc2);
            return;
        }

        if (ePrinter is null)
        {
            ParentStatusSetInfo(FormIcons.Imprime, CB_Objets_Editions.BasePublipostage_Print_ChoixImprimante);

            if (edit.Rang == 0)
            {
                PromptUserBeforePrinterChoice(ModeEditionDocument.ReeditionEditInitiale);
            }
            else
            {
                PromptUserBeforePrinterChoice(ModeEditionDocument.ReeditionRelance);
            }
            ParentChoosePrinterUI(eContext);
        }
        else
        {
            eContext = ePrinter;
        }

        if (eContext.Handled == false)
        {
            throw new NotImplementedException(CB_Objets_Editions.BasePublipostage_Print_ChoixImprimante_NotImplementedException);
        }

        if (eContext.CancelPrint == false)
        {
            // Same rule as for the initial mailing: the choice dialog opens only when more than
            // one document is loaded and both the caller and the subclass allow it. A cancelled
            // choice stops the reprint.
            if ((bAllowChooseDocuments && NombreDocuments > 1 && AllowChooseDocuments) == false || ChooseDocuments())
            {
                ParentCursorSetHourglass();
                if (OpenExternalApplicationBeforePrint(eContext, true) && OpenDocuments(true))
                {
                    int nbProcessed = 0;
                    NombreElementPrinted = 0;
                    NombreElementProcessed = 0;
                    // Only the single document described by edit is reprinted below, so the
                    // progress bar counts one.
                    var tItemsToProcess = new Queue<TEntity>(Items.SelectedItems);

                    IsPrinting = true;
                    OnPrintStarted(EventArgs.Empty);
                    ParentStatusSetInfo(FormIcons.Imprime, CB_Objets_Editions.BasePublipostage_Print_ImpressionEnCours);
                    if (eContext.IsHandlingPrintProgressCount)
                    {
                        ParentProgressBarInitialize(eContext.NombreTotal);
                    }
                    else
                    {
                        ParentProgressBarInitialize(1);
                    }

                    int nbDocumentsProcessed = 0;
                    // The entity is reloaded from the history record of the document being
                    // reprinted.
                    TEntity? entity = LoadEntity(edit.EditHisto);
                    if (entity is null)
                    {
                        PromptUser.MessageCritical(
                            CB_Objets_Editions.BasePublipostage_Reedition_EntityNotLoaded_Titel,
                            CB_Objets_Editions.BasePublipostage_Reedition_EntityNotLoaded_Message.ToFormatInvariant(edit.Id)
                        );
                    }
                    else
                    {
                        var message = CB_Objets_Editions.BasePublipostage_Print_ImpressionEnCours_WithParam.ToFormatInvariant(entity.EntiteMetier);
                        ParentStatusSetInfo(FormIcons.Imprime, message);

                        foreach (var group in Groups.Values)
                        {
                            if (group.WriteDataReedition(entity, edit) == false)
                            {
                                goto ERR;
                            }
                        }

                        // A reprint writes no history, so reprinting the same document leaves the
                        // mailing history unchanged.
                        foreach (var group in Groups.Values)
                        {
                            int retValue = group.Print(eContext.NewPrinter);
                            if (retValue == -1)
                            {
                                goto ERR;
                            }

                            if (retValue > 0)
                            {
                                nbDocumentsProcessed++;
                            }
                        }

                        foreach (var group in Groups.Values)
                        {
                            if (group.ResetWrittenData(entity) == false)
                            {
                                goto ERR;
                            }
                        }

                        if (nbDocumentsProcessed > 0)
                        {
                            NombreElementPrinted++;
                        }

                        nbProcessed++;
                        eContext.NombreProcessed++;

                        if (eContext.IsHandlingPrintProgressCount)
                        {
                            ParentProgressBarSetValue(eContext.NombreProcessed);
                        }
                        else
                        {
                            ParentProgressBarSetValue(nbProcessed);
                        }

                        NombreElementProcessed++;

                        // A reprint removes nothing from Items, because the entity was never taken
                        // from that list.
                        OnRecordPrinted(new(entity));

                        // The jump passes over the error message. Both paths then close the
                        // documents at NEXT.
                        goto NEXT;
                    }
// This point is reached only through goto from a failed group step. A null entity shows its own
// message and skips this one.
ERR:
                    PromptUser.MessageCritical(
                        CB_Objets_Editions.BasePublipostage_Print_PrintError_Titel,
                        CB_Objets_Editions.BasePublipostage_Print_PrintError_Message
                    );

NEXT:
                    CloseDocuments(false);
                    CloseExternalApplicationAfterPrint();

                }
            }
        }

        if (ePrinter is not null)
        {
            ePrinter.NombreProcessed = eContext.NombreProcessed;
        }

        ParentStatusSetInfo(FormIcons.Sablier, CB_Objets_Editions.BasePublipostage_Print_CloturePublipostage);

        OnPrintFinished(EventArgs.Empty);
        IsPrinting = false;
        ParentCursorSetDefaut();
        ParentResetAllStatusInfo();
    }

    /// <summary>
    /// Sauvegarde les documents en fichiers PDF d'edition de masse selectionnés, avec l'historisation de l'edition et option de choix des documents
    /// </summary>
    /// <param name="folder">Le répertoire dans lequel sauvegarder les documents</param>
    public void SaveAsPdfFile(DirectoryInfo folder)
    {
        SaveAsPdfFile(folder, true, true);
    }

    /// <summary>
    /// Sauvegarde les documents d'edition de masse en fichiers PDF selectionnés, avec option de choix des documents
    /// </summary>
    /// <param name="folder">Le répertoire dans lequel sauvegarder les documents</param>
    /// <param name="bHistoriser">TRUE pour historiser l'edition sur la base de données</param>
    public void SaveAsPdfFile(DirectoryInfo folder, bool bHistoriser)
    {
        SaveAsPdfFile(folder, bHistoriser, true);
    }

    /// <summary>
    /// Sauvegarde les documents en fichiers PDF d'edition de masse selectionnés
    /// </summary>
    /// <param name="folder">Le répertoire dans lequel sauvegarder les documents</param>
    /// <param name="bHistoriser">TRUE pour historiser l'edition sur la base de données</param>
    /// <param name="bAllowChooseDocuments">TRUE pour autoriser le choix des documents du groupe, FALSE pour use par defaut</param>
    public void SaveAsPdfFile(DirectoryInfo folder, bool bHistoriser, bool bAllowChooseDocuments)
    {
        InternalSaveAsPdfFile(folder, bHistoriser, bAllowChooseDocuments);
    }

    ///<inheritdoc/>
    public void SelectAll()
    {
        // The null checks are defensive; the fields start with empty collections.
        Items?.SelectAll();
        _attenteReponseItems?.SelectAll();
        _relanceItems?.SelectAll();
    }

    ///<inheritdoc/>
    public void SelectNone()
    {
        Items?.SelectNone();
        _attenteReponseItems?.SelectNone();
        _relanceItems?.SelectNone();
    }

    /// <summary>
    /// Valide l'element relance que l'utilisateur veux ajouter a la base de publipostage actuelle
    /// </summary>
    /// <param name="edit">L'entite actuelle</param>
    /// <returns>TRUE si l'element rentre les criteres de valididite, FALSE sino</returns>
    protected virtual bool CheckElementRelanceValidity(IEditHisto edit)
    {
        return true;
    }

    /// <summary>
    /// Valide l'element a qui l'utilisateur veux ajouter la base de publipostage actuelle
    /// </summary>
    /// <param name="entity">L'entite actuelle</param>
    /// <returns>TRUE si l'element rentre les criteres de valididite, FALSE sino</returns>
    protected virtual bool CheckElementValidity(TEntity entity)
    {
        return true;
    }

    /// <summary>
    /// Verifie si l'interface est implemente
    /// </summary>
    /// <param name="tInterface">Une interface</param>
    /// <returns>TRUE si l'interface est implementee ou FALSE sinon</returns>
    protected bool CheckInterface(Type tInterface)
    {
        ArgumentNullException.ThrowIfNull(tInterface, nameof(tInterface));
        return CheckInterface(tInterface, false);
    }

    /// <summary>
    /// Verifie si l'interface est implemente
    /// </summary>
    /// <param name="tInterface">Une interface</param>
    /// <param name="skipAmbiguousMatchException">TRUE pour ignorer l'exception AmbiguousMatchException, FALSE pour la lancer si elle est detectee</param>
    /// <returns>TRUE si l'interface est implementee ou FALSE sinon</returns>
    protected bool CheckInterface(Type tInterface, bool skipAmbiguousMatchException)
    {
        ArgumentNullException.ThrowIfNull(tInterface, nameof(tInterface));

        try
        {
            // The lookup is by simple name only, so an interface with the same name in another
            // namespace also matches. Types with several matching interfaces raise
            // AmbiguousMatchException.
            return GetType().GetInterface(tInterface.Name) is not null;
        }
        catch (ArgumentNullException argNullExc)
        {
            PromptUser.MessageException(argNullExc);
            return false;
        }
        catch (AmbiguousMatchException ambMatchExc)
        {
            if (skipAmbiguousMatchException)
            {
                // When ambiguity is tolerated, several interfaces with that name count as
                // implemented.
                return true;
            }
            PromptUser.MessageException(ambMatchExc);
            return false;
        }
    }

    /// <summary>
    /// Choix des documents a editer si le groupe de document n'autorise l'usage par defaut
    /// </summary>
    protected bool ChooseDocuments()
    {
        ParentStatusSetInfo(FormIcons.Imprime, CB_Objets_Editions.BasePublipostage_ChooseDocuments_StatusMessage);

        // All groups offer their choices in a single dialog, so the user picks documents across
        // every group at once.
        UserCheckElementCollection liste = [];
        foreach (var group in Groups.Values)
        {
            foreach (var element in group.UserCheckElements)
            {
                liste.Add(element);
            }
        }

        bool bResult = true;
        ChooseOptionsEventArgs eArgs = new(CB_Objets_Editions.BasePublipostage_ChooseDocuments_Titel, CB_Objets_Editions.BasePublipostage_ChooseDocuments_Message, liste);
        // The UI must fill the Checked flags on the offered elements and mark the event as
        // handled. If it is not handled, this throws, the same as for the printer choice.
        ParentChooseOptionsUI(eArgs);
        if (eArgs.Handled == false)
        {
            throw new NotImplementedException(CB_Objets_Editions.BasePublipostage_ChooseDocuments_NotImplementedException);
        }
        if (eArgs.Cancel)
        {
            bResult = false;
        }
        else
        {
            var groupesVides = new List<Guid>();
            // Every unchecked id is removed from every group, because an element id may belong to
            // any group. TryRemoveDocument is expected to ignore ids the group does not hold.
            foreach (var group in Groups.Values)
            {
                foreach (var element in eArgs.Elements)
                {
                    if (element.Checked == false)
                    {
                        group.TryRemoveDocument(element.Id);
                    }
                }
                // A group left with no documents is collected here and removed after the loop,
                // because removing entries from Groups while iterating Groups.Values would break
                // the enumeration.
                if (group.NombreDocuments == 0)
                {
                    groupesVides.Add(group.GroupId);
                }
            }
            if (groupesVides.Count > 0)
            {
                foreach (var id in groupesVides)
                {
                    Groups.Remove(id);
                }
            }
            // NombreDocuments is recomputed from the pruned groups. For example, groups keeping 2
            // and 1 documents give 3.
            NombreDocuments = 0;
            if (Groups.Count == 0)
            {
                // Unchecking every document cancels the mailing, just as the dialog's Cancel does.
                bResult = false;
            }
            else
            {
                foreach (var group in Groups.Values)
                {
                    NombreDocuments += group.NombreDocuments;
                }
            }
        }
        return bResult;
    }

    /// <summary>
    /// Ferme tous les documents
    /// </summary>
    /// <param name="bWithStatusText">TRUE pour afficher le texte de statut, FALSE sinon</param>
    protected void CloseDocuments(bool bWithStatusText)
    {
        if (Groups.Count == 0)
        {
            return;
        }

        if (bWithStatusText)
        {
            ParentStatusSetInfo(FormIcons.Sablier, CB_Objets_Editions.BasePublipostage_CloseDocuments_StatusMessage);
        }

        foreach (var group in Groups.Values)
        {
            group.CloseDocuments();
        }
    }

    /// <summary>
    /// Ferme l'application externe si necessaire apres l'impression
    /// </summary>
    protected virtual void CloseExternalApplicationAfterPrint()
    {
    }

    /// <summary>
    /// Permet d'ajouter une entite avec edition en masse ou ponctuelle
    /// </summary>
    /// <param name="entity">Element a ajouter</param>
    protected virtual void InternalAjouterElement(TEntity? entity)
    {
        if (entity is null)
        {
            PromptUser.MessageWarning(
                CB_Objets_Editions.BasePublipostage_InternalAjouterElement_EntityNotDefinied_Titel,
                CB_Objets_Editions.BasePublipostage_InternalAjouterElement_EntityNotDefinied_Message
            );
            OnEntityNotExists(EventArgs.Empty);
            return;
        }

        ParentCursorSetHourglass();
        ParentStatusSetInfo(
            FormIcons.Loupe,
            CB_Objets_Editions.BasePublipostage_InternalAjouterElement_AjoutEnCours.ToFormatInvariant(entity.EntiteMetier)
        );

        // Bulk mode locks the list. Entities come only from the search result and cannot be added
        // one by one until the list is cleared.
        if (ItemSelectionMode == ModeEdition.Masse)
        {
            PromptUser.MessageWarning(
                CB_Objets_Editions.BasePublipostage_InternalAjouterElement_AjoutNonAutorise_Titel,
                CB_Objets_Editions.BasePublipostage_InternalAjouterElement_AjoutNonAutorise_Message.ToFormatInvariant(entity.EntiteMetier)
            );
            OnEntityNonValide(new EntityEventArgs<TEntity>(entity));
        }
        else
        {
            foreach (TEntity item in Items)
            {
                // Duplicates are detected by IdentiteEntiteMetier, with null treated as an empty
                // string. Two entities that both lack an identity therefore count as duplicates.
                if ((item.IdentiteEntiteMetier ?? string.Empty) == (entity.IdentiteEntiteMetier ?? string.Empty))
                {
                    PromptUser.MessageWarning(
                        CB_Objets_Editions.BasePublipostage_InternalAjouterElement_DoublonDansLaListe_Titel,
                        CB_Objets_Editions.BasePublipostage_InternalAjouterElement_DoublonDansLaListe_Message.ToFormatInvariant(entity.EntiteMetier)
                    );
                    OnEntityAlreadyInList(new EntityEventArgs<TEntity>(entity));

                    // The jump skips the validity check and the add, so the cursor and status are
                    // restored exactly once.
                    goto ERR;
                }
            }
            ParentStatusSetInfo(
                FormIcons.Loupe,
                CB_Objets_Editions.BasePublipostage_InternalAjouterElement_ValidateEntity.ToFormatInvariant(entity.EntiteMetier)
            );
            if (CheckElementValidity(entity) == false)
            {
                PromptUser.MessageWarning(
                    CB_Objets_Editions.BasePublipostage_InternalAjouterElement_ElementNonValide_Titel,
                    CB_Objets_Editions.BasePublipostage_InternalAjouterElement_ElementNonValide_Message.ToFormatInvariant(entity.EntiteMetier)
                );
                OnEntityNonValide(new EntityEventArgs<TEntity>(entity));
            }
            else
            {
                ParentStatusSetInfo(FormIcons.Ajout, CB_Objets_Editions.BasePublipostage_InternalAjouterElement_AjoutElement.ToFormatInvariant(entity.EntiteMetier));
                Items.Add(entity);
                // A single added entity switches the list to one-at-a-time mode, and the list
                // stays in it until it is cleared. This mode is recorded in the history by
                // HistoriserEditionInitiale.
                ItemSelectionMode = ModeEdition.Ponctuelle;
            }
        }

ERR:
        ParentCursorSetDefaut();
        ParentResetAllStatusInfo();
    }

    /// <summary>
    /// Permet d'ajouter une entite pour la relance d'editions
    /// </summary>
    /// <param name="edit">Element a ajouter</param>
    protected virtual void InternalAjouterElementRelance(IEditHisto? edit)
    {
        if (edit is null)
        {
            OnRelanceNotExists(EventArgs.Empty);
            return;
        }

        ParentCursorSetHourglass();
        ParentStatusSetInfo(
            FormIcons.Loupe,
            CB_Objets_Editions.BasePublipostage_InternalAjouterElementRelance_AjoutElementRelance.ToFormatInvariant(edit.Id)
        );

        // A reminder list loaded from a search is locked the same way as a bulk list.
        if (_relanceItemSelectionMode == ModeEdition.Masse)
        {
            PromptUser.MessageWarning(
                CB_Objets_Editions.BasePublipostage_InternalAjouterElementRelance_AjoutNonAutorise_Titel,
                CB_Objets_Editions.BasePublipostage_InternalAjouterElementRelance_AjoutNonAutorise_Message.ToFormatInvariant(edit.Id)
            );
            OnRelanceNonValide(new EntityEventArgs<IEditHisto>(edit));
        }
        else
        {
            foreach (BaseEditHisto item in _relanceItems)
            {
                // Reminders are compared by history Id, not by ObjectId, so the same history
                // record loaded twice is still seen as a duplicate.
                if (item.Id == edit.Id)
                {
                    PromptUser.MessageWarning(
                        CB_Objets_Editions.BasePublipostage_InternalAjouterElementRelance_DoublonDansLaListe_Titel,
                        CB_Objets_Editions.BasePublipostage_InternalAjouterElementRelance_DoublonDansLaListe_Message.ToFormatInvariant(edit.Id)
                    );
                    OnRelanceAlreadyInList(new EntityEventArgs<IEditHisto>(edit));

                    goto ERR;
                }
            }
            ParentStatusSetInfo(
                FormIcons.Loupe,
                CB_Objets_Editions.BasePublipostage_InternalAjouterElementRelance_ValidationElementEnCours.ToFormatInvariant(edit.Id)
            );
            if (CheckElementRelanceValidity(edit) == false)
            {
                OnRelanceNonValide(new EntityEventArgs<IEditHisto>(edit));
            }
            else
            {
                ParentStatusSetInfo(FormIcons.Ajout, CB_Objets_Editions.BasePublipostage_InternalAjouterElementRelance_AjoutElement.ToFormatInvariant(edit.Id));
                // The whole reminder list is reselected after each add, so any earlier deselection
                // is lost.
                _relanceItems.Add(edit);
                _relanceItems.SelectAll();
                _relanceItemSelectionMode = ModeEdition.Ponctuelle;
            }
        }

ERR:
        ParentCursorSetDefaut();
        ParentResetAllStatusInfo();
    }

    /// <summary>
    /// Enregistre la reponse a un document ayant une reponse attendue
    /// </summary>
    /// <param name="codeReponse">Le code de la reponse a sauvegarder</param>
    protected void InternalEnregistreReponse(string codeReponse)
    {
        // The empty check uses the total count, while the loop below uses the selected items, so a
        // list with nothing selected still raises the start and finish events.
        if (_attenteReponseItems.Count == 0)
        {
            return;
        }

        ParentCursorSetHourglass();
        // While this flag is TRUE, ClearAttenteReponseItems does nothing, so the collection cannot
        // be replaced under the loop.
        IsValidatingReponse = true;
        _nbValidatedReponse = 0;

        var tItemsToProcess = new Queue<IEditHistoView>();
        // The explicit cast to BaseEditHistoView throws on any other element type, so callers must
        // pass collections of that type.
        foreach (BaseEditHistoView item in _attenteReponseItems.UntypedSelectedItems)
        {
            tItemsToProcess.Enqueue(item);
        }

        OnValidationReponseStarted(EventArgs.Empty);

        string message = CB_Objets_Editions.BasePublipostage_InternalEnregistreReponse_ValidationReponseEnCours.ToFormatInvariant(string.Empty);
        ParentStatusSetInfo(FormIcons.Disquette, message);

        ParentProgressBarInitialize(tItemsToProcess.Count);

        while (tItemsToProcess.Count > 0)
        {
            IEditHistoView editHisto = tItemsToProcess.Dequeue();
            if (editHisto.Selected)
            {
                message = CB_Objets_Editions.BasePublipostage_InternalEnregistreReponse_ValidationReponseEnCours.ToFormatInvariant(editHisto.EntiteMetier);
                ParentStatusSetInfo(FormIcons.Disquette, message);

                // The response is stored on the view before the database update. If the update
                // fails, the object in memory keeps the new code and stays in the waiting list.
                editHisto.EnregistreReponse(codeReponse);
                if (UpdateEditToDatabase(editHisto) == false)
                {

                    // A failed save shows a message and moves on to the next item. Unlike
                    // printing, one failure does not stop the other responses.
                    PromptUser.MessageCritical(
                        CB_Objets_Editions.BasePublipostage_InternalEnregistreReponse_ReponseNonEnregistree_Titel,
                        CB_Objets_Editions.BasePublipostage_InternalEnregistreReponse_ReponseNonEnregistree_Message.ToFormatInvariant(editHisto.Id)
                    );
                }
                else
                {
                    _nbValidatedReponse++;
                    // Progress counts successful saves only, so after failures the bar stops short
                    // of its maximum.
                    ParentProgressBarSetValue(_nbValidatedReponse);
                    _attenteReponseItems.RemoveAt(_attenteReponseItems.FindObjectIndexByGuid(editHisto.ObjectId));

                    OnReponseValidated(new EntityEventArgs<IEditHistoView>(editHisto));
                }
            }
        }

        ParentStatusSetInfo(FormIcons.Sablier, CB_Objets_Editions.BasePublipostage_InternalEnregistreReponse_ClotureValidationReponse);

        OnValidationReponseFinished(EventArgs.Empty);
        IsValidatingReponse = false;
        ParentCursorSetDefaut();
        ParentResetAllStatusInfo();
    }

    /// <summary>
    /// Permet d'initialiser la collection principale pour le mode de edition de masse avec une collection recu du resultat de recherche
    /// </summary>
    protected void InternalRechercheMasseResult(IList<TEntity> result)
    {
        // ClearItems does nothing while printing, so a search result arriving mid-print replaces
        // Items anyway at the next step.
        ClearItems();
        if (result is null || result.Count == 0)
        {
            OnNoMasseData(EventArgs.Empty);
            return;
        }

        // Bulk mode is set before Items is filled, so the list is locked against one-by-one
        // additions.
        ItemSelectionMode = ModeEdition.Masse;
        Items = DataEntityCollection<TEntity>.NewInstance(result);

        OnEditMasseLoaded(EventArgs.Empty);
    }

    /// <summary>
    /// Permet d'initialiser la collection d'attente de reponse avec une autre collection
    /// </summary>
    protected void InternalRechercheNonReponseResult(IDataEntityCollection? result)
    {
        ClearAttenteReponseItems();
        if (result is null || result.Count == 0)
        {
            OnNoReponseData(EventArgs.Empty);
            return;
        }
        // The caller's collection is used as given, not copied, so later changes by the caller
        // show up here.
        _attenteReponseItems = result;

        OnReponseDataLoaded(EventArgs.Empty);
    }

    /// <summary>
    /// Permet d'initialiser la collection de relance avec une autre collection
    /// </summary>
    protected void InternalRechercheRelanceResult(IDataEntityCollection? result)
    {
        ClearRelanceItems();
        if (result is null || result.Count == 0)
        {
            OnNoRelanceData(EventArgs.Empty);
            return;
        }
        // The caller's collection is used directly and locked in bulk mode.
        _relanceItemSelectionMode = ModeEdition.Masse;
        _relanceItems = result;

        OnRelanceDataLoaded(EventArgs.Empty);
    }

    /// <summary>
    /// Sauvegarde les documents en fichiers Pdf des editions de masse selectionnés avec et l'historisation de l'edition
    /// </summary>
    /// <param name="folder">Le repertoire racine pour la sauvegarde des fichiers</param>
    /// <param name="bHistoriser">TRUE pour historiser l'edition sur la base de données</param>
    /// <param name="bAllowChooseDocuments">TRUE pour autoriser le choix des documents du groupe, FALSE pour use par defaut</param>
    protected void InternalSaveAsPdfFile(DirectoryInfo folder, bool bHistoriser, bool bAllowChooseDocuments)
    {
        var oConfigs = Services.GetRequiredService<IBaseAppSettings>();
        if (EstArchive)
            return;

        // An empty list returns before the folder argument is checked, so a null folder throws
        // only when there is something to save.
        if (Items.Count == 0)
            return;

        ArgumentNullException.ThrowIfNull(folder, nameof(folder));

        // No printer is chosen when saving to PDF. A fresh context leaves
        // IsHandlingPrintProgressCount at its default, so progress follows the local count.
        ChoosePrinterEventArgs eContext = new();

        ParentStatusSetInfo(FormIcons.Sablier, CB_Objets_Editions.BasePublipostage_Print_InitialisationPublipostage);

        OnPrintInitializing(EventArgs.Empty);
        try
        {
            LoadGroups(ModeEditionDocument.EditInitiale);
        }
        catch (ArgumentException exc)
        {
            PromptUser.MessageException(exc);
            return;
        }
        catch (InvalidOperationException exc2)
        {
            PromptUser.MessageException(exc2);
            return;
        }

        // Document choice is skipped when the caller forbids it, when only one document or none is
        // loaded, or when the subclass disables it. Otherwise ChooseDocuments must return TRUE for
        // saving to go on, so a cancelled dialog or an empty selection saves nothing.
        if ((bAllowChooseDocuments && NombreDocuments > 1 && AllowChooseDocuments) == false || ChooseDocuments())
        {
            ParentCursorSetHourglass();
            if (OpenExternalApplicationBeforePrint(eContext, true) && OpenDocuments(true))
            {
                int nbProcessed = 0;
                NombreElementPrinted = 0;
                NombreElementProcessed = 0;
                var tItemsToProcess = new Queue<TEntity>(Items.SelectedItems);
                var tFileNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

                IsPrinting = true;
                OnPrintStarted(EventArgs.Empty);
                ParentStatusSetInfo(FormIcons.Imprime, CB_Objets_Editions.BasePublipostage_Print_EnregistrementEnCours);
                if (eContext.IsHandlingPrintProgressCount)
                {
                    ParentProgressBarInitialize(eContext.NombreTotal);
                }
                else
                {
                    ParentProgressBarInitialize(tItemsToProcess.Count);
                }

                while (tItemsToProcess.Count > 0)
                {
                    var entity = tItemsToProcess.Dequeue();
                    if (entity.Selected)
                    {
                        int nbDocumentsProcessed = 0;
                        // The file name is SaveFileName plus ".pdf". For an entity whose
                        // SaveFileName returns "A12", the file is "A12.pdf". A second entity with
                        // the same name in this run gets "A12 (2).pdf", and so on.
                        string saveFileName = "{0}.pdf".ToFormatInvariant(SaveFileName(entity));
                        for (int rang = 2; !tFileNames.Add(saveFileName); rang++)
                        {
                            saveFileName = "{0} ({1}).pdf".ToFormatInvariant(SaveFileName(entity), rang);
                        }
                        var message = CB_Objets_Editions.BasePublipostage_InternalSaveAsPdfFile_SauvegardeEnCours.ToFormatInvariant(saveFileName);
                        ParentStatusSetInfo(FormIcons.Imprime, message);
                        foreach (var group in Groups.Values)
                        {
                            if (group.WriteDataEditInitiale(entity) == false)
                            {
                                goto ERR;
                            }
                        }

                        var file = _fileSystem.FileInfo.New(_fileSystem.Path.Combine(folder.FullName, saveFileName));
                        foreach (var group in Groups.Values)
                        {
                            // Every group saves to the same file object, so each group's output
                            // for an entity targets one path. What happens when two groups write
                            // to it depends on SaveAsPdfFile.
                            int retValue = group.SaveAsPdfFile(file);
                            if (retValue == -1)
                            {
                                goto ERR;
                            }

                            if ((bHistoriser && oConfigs.HistorisationEnabled) && group.HistoriserEditionInitiale(entity, ItemSelectionMode, AvecSuiviReponse) == false)
                            {
                                goto ERR;
                            }

                            if (retValue > 0)
                            {
                                nbDocumentsProcessed++;
                            }
                        }

                        foreach (var group in Groups.Values)
                        {
                            if (group.ResetWrittenData(entity) == false)
                            {
                                goto ERR;
                            }
                        }

                        if (nbDocumentsProcessed > 0)
                        {
                            NombreElementPrinted++;
                        }

                        nbProcessed++;
                        eContext.NombreProcessed++;

                        if (eContext.IsHandlingPrintProgressCount)
                        {
                            ParentProgressBarSetValue(eContext.NombreProcessed);
                        }
                        else
                        {
                            ParentProgressBarSetValue(nbProcessed);
                        }

                        NombreElementProcessed++;
                        Items.RemoveAt(Items.FindObjectIndexByGuid(entity.ObjectId));

                        OnRecordPrinted(new(entity));

                        Thread.Sleep(DureeAttenteEntreElements);
                        if (tItemsToProcess.Count > 0)
                        {
                            ReopenDocuments(eContext);
                        }

                        continue;

ERR:
                        PromptUser.MessageCritical(
                            CB_Objets_Editions.BasePublipostage_Print_PrintError_Titel,
                            CB_Objets_Editions.BasePublipostage_Print_PrintError_Message
                        );

                        break;
                    }
                }

                CloseDocuments(true);
                CloseExternalApplicationAfterPrint();
            }
        }

        ParentStatusSetInfo(FormIcons.Sablier, CB_Objets_Editions.BasePublipostage_Print_CloturePublipostage);

        OnPrintFinished(EventArgs.Empty);
        IsPrinting = false;
        ParentCursorSetDefaut();
        ParentResetAllStatusInfo();
    }

    /// <summary>
    /// Permet de supprimer directement un element de la collection actuelle
    /// </summary>
    /// <param name="entity">Element a supprimer</param>
    protected virtual void InternalSupprimerElement(TEntity? entity)
    {
        if (entity is null)
        {
            return;
        }

        ParentCursorSetHourglass();
        ParentStatusSetInfo(
            FormIcons.Cancel,
            CB_Objets_Editions.BasePublipostage_InternalSupprimerElement_SuppressionElementEnCours.ToFormatInvariant(entity.EntiteMetier)
        );
        // FindObjectIndexByGuid returns -1 when the entity is absent, and the removal is then
        // skipped.
        int index = Items.FindObjectIndexByGuid(entity.ObjectId);
        if (index != -1)
        {
            Items.RemoveAt(index);
        }

        ParentCursorSetDefaut();
        ParentResetAllStatusInfo();
    }

    /// <summary>
    /// Permet de supprimer directement un element de la collection de relance actuelle
    /// </summary>
    /// <param name="edit">Element a supprimer</param>
    protected virtual void InternalSupprimerElementRelance(IEditHisto? edit)
    {
        if (edit is null)
        {
            return;
        }

        ParentCursorSetHourglass();
        ParentStatusSetInfo(
            FormIcons.Cancel,
            CB_Objets_Editions.BasePublipostage_InternalSupprimerElementRelance_SuppressionElementEnCours.ToFormatInvariant(edit.Id)
        );
        // An absent reminder is ignored in the same way.
        int index = _relanceItems.FindObjectIndexByGuid(edit.ObjectId);
        if (index != -1)
        {
            _relanceItems.RemoveAt(index);
        }

        ParentCursorSetDefaut();
        ParentResetAllStatusInfo();
    }

    /// <summary>
    /// Charge les groupes documents d'editions selon le mode d'edition recu
    /// </summary>
    /// <param name="mode">Le mode d'edition</param>
    protected void LoadGroups(ModeEditionDocument mode)
    {
        // Groups is emptied before validation, so a failed load leaves no groups from an earlier
        // run in place.
        Groups = [];
        // Undefined mode is rejected with ArgumentException, which the print methods catch and
        // show to the user.
        if (mode == ModeEditionDocument.NonDefini)
        {
            throw new ArgumentException(
                CB_Objets_Editions.BasePublipostage_LoadGroups_ModeEditionNonDefini.ToFormatInvariant(mode.ToString())
            );
        }
        LoadingGroupeDocumentsEventArgs<TEntity> e = new(mode);
        // The groups come only from LoadingGroupeDocuments handlers, which fill e.Groupes. With no
        // subscriber, every mailing fails with InvalidOperationException.
        OnLoadingGroupeDocuments(e);
        if (e.Groupes is null || e.Groupes.Count == 0)
        {
            throw new InvalidOperationException(
                CB_Objets_Editions.BasePublipostage_LoadGroups_NoModel.ToFormatInvariant(mode.ToString())
            );
        }
        Groups = e.Groupes;
        NombreDocuments = 0;
        // NombreDocuments sums the documents of every group. For example, groups holding 2 and 3
        // documents give 5. The dialog in ChooseDocuments appears only when the sum exceeds 1.
        foreach (BaseGroupeDocument<TEntity> group in e.Groupes.Values)
        {
            NombreDocuments += group.NombreDocuments;
        }
    }

    /// <summary>
    /// Declenche l'evenement EditMasseLoaded
    /// </summary>
    /// <param name="e">Les arguments de l'evenement</param>
    protected virtual void OnEditMasseLoaded(EventArgs e)
    {
        EditMasseLoaded?.Invoke(this, e);
    }

    /// <summary>
    /// Declenche l'evenement EntityAlreadyInList
    /// </summary>
    /// <param name="e">Les arguments de l'evenement</param>
    protected virtual void OnEntityAlreadyInList(EntityEventArgs<TEntity> e)
    {
        EntityAlreadyInList?.Invoke(this, e);
    }

    /// <summary>
    /// Declenche l'evenement EntityNonValide
    /// </summary>
    /// <param name="e">Les arguments de l'evenement</param>
    protected virtual void OnEntityNonValide(EntityEventArgs<TEntity> e)
    {
        EntityNonValide?.Invoke(this, e);
    }

    /// <summary>
    /// Declenche l'evenement EntityNotExists
    /// </summary>
    /// <param name="e">Les arguments de l'evenement</param>
    protected virtual void OnEntityNotExists(EventArgs e)
    {
        EntityNotExists?.Invoke(this, e);
    }

    /// <summary>
    /// Declenche l'evenement LoadingGroupeDocuments
    /// </summary>
    /// <param name="e">Les arguments de l'evenement</param>
    protected virtual void OnLoadingGroupeDocuments(LoadingGroupeDocumentsEventArgs<TEntity> e)
    {
        LoadingGroupeDocuments?.Invoke(this, e);
    }

    /// <summary>
    /// Declenche l'evenement NoMasseData
    /// </summary>
    /// <param name="e">Les arguments de l'evenement</param>
    protected virtual void OnNoMasseData(EventArgs e)
    {
        NoMasseData?.Invoke(this, e);
    }

    /// <summary>
    /// Declenche l'evenement NoRelanceData
    /// </summary>
    /// <param name="e">Les arguments de l'evenement</param>
    protected virtual void OnNoRelanceData(EventArgs e)
    {
        NoRelanceData?.Invoke(this, e);
    }

    /// <summary>
    /// Declenche l'evenement NoReponseData
    /// </summary>
    /// <param name="e">Les arguments de l'evenement</param>
    protected virtual void OnNoReponseData(EventArgs e)
    {
        NoReponseData?.Invoke(this, e);
    }

    /// <summary>
    /// Declenche l'evenement PrintFinished
    /// </summary>
    /// <param name="e">Les arguments de l'evenement</param>
    protected virtual void OnPrintFinished(EventArgs e)
    {
        PrintFinished?.Invoke(this, e);
    }

    /// <summary>
    /// Declenche l'evenement PrintInitializing
    /// </summary>
    /// <param name="e">Les arguments de l'evenement</param>
    protected virtual void OnPrintInitializing(EventArgs e)
    {
        PrintInitializing?.Invoke(this, e);
    }

    /// <summary>
    /// Declenche l'evenement PrintStarted
    /// </summary>
    /// <param name="e">Les arguments de l'evenement</param>
    protected virtual void OnPrintStarted(EventArgs e)
    {
        PrintStarted?.Invoke(this, e);
    }

    /// <summary>
    /// Declenche l'evenement RecordPrinted
    /// </summary>
    /// <param name="e">Les arguments de l'evenement</param>
    protected virtual void OnRecordPrinted(EntityEventArgs<TEntity> e)
    {
        RecordPrinted?.Invoke(this, e);
    }

    /// <summary>
    /// Declenche l'evenement RelanceAlreadyInList
    /// </summary>
    /// <param name="e">Les arguments de l'evenement</param>
    protected virtual void OnRelanceAlreadyInList(EntityEventArgs<IEditHisto> e)
    {
        RelanceAlreadyInList?.Invoke(this, e);
    }

    /// <summary>
    /// Declenche l'evenement RelanceDataLoaded
    /// </summary>
    /// <param name="e">Les arguments de l'evenement</param>
    protected virtual void OnRelanceDataLoaded(EventArgs e)
    {
        RelanceDataLoaded?.Invoke(this, e);
    }

    /// <summary>
    /// Declenche l'evenement RelanceNonValide
    /// </summary>
    /// <param name="e">Les arguments de l'evenement</param>
    protected virtual void OnRelanceNonValide(EntityEventArgs<IEditHisto> e)
    {
        RelanceNonValide?.Invoke(this, e);
    }

    /// <summary>
    /// Declenche l'evenement RelanceNotExists
    /// </summary>
    /// <param name="e">Les arguments de l'evenement</param>
    protected virtual void OnRelanceNotExists(EventArgs e)
    {
        RelanceNotExists?.Invoke(this, e);
    }

    /// <summary>
    /// Declenche l'evenement ReponseDataLoaded
    /// </summary>
    /// <param name="e">Les arguments de l'evenement</param>
    protected virtual void OnReponseDataLoaded(EventArgs e)
    {
        ReponseDataLoaded?.Invoke(this, e);
    }

    /// <summary>
    /// Declenche l'evenement ReponseValidated
    /// </summary>
    /// <param name="e">Les arguments de l'evenement</param>
    protected virtual void OnReponseValidated(EntityEventArgs<IEditHistoView> e)
    {
        ReponseValidated?.Invoke(this, e);
    }

    /// <summary>
    /// Declenche l'evenement ValidationReponseFinished
    /// </summary>
    /// <param name="e">Les arguments de l'evenement</param>
    protected virtual void OnValidationReponseFinished(EventArgs e)
    {
        ValidationReponseFinished?.Invoke(this, e);
    }

    /// <summary>
    /// Declenche l'evenement ValidationReponseStarted
    /// </summary>
    /// <param name="e">Les arguments de l'evenement</param>
    protected virtual void OnValidationReponseStarted(EventArgs e)
    {
        ValidationReponseStarted?.Invoke(this, e);
    }

    /// <summary>
    /// Ouvre les documents
    /// </summary>
    /// <param name="bWithStatusText">TRUE pour afficher le texte de statut, FALSE sinon</param>
    protected bool OpenDocuments(bool bWithStatusText)
    {
        // Without groups there is nothing to open, and FALSE stops the mailing just as an opening
        // failure would.
        if (Groups.Count == 0)
        {
            return false;
        }

        if (bWithStatusText)
        {
            ParentStatusSetInfo(FormIcons.Ouvrir, CB_Objets_Editions.BasePublipostage_OpenDocuments_StatusMessage);
        }

        foreach (var group in Groups.Values)
        {
            // If one group fails to open, the groups opened before it are closed again, so a FALSE
            // result leaves nothing open.
            if (group.OpenDocuments() == false)
            {
                goto ERR;
            }
        }

        return true;

ERR:
        CloseDocuments(false);

        return false;
    }

    /// <summary>
    /// Ouvre l'application externe si necessaire avant l'impression
    /// </summary>
    /// <param name="bWithStatusText">Indique si l'impression est accompagne de texte de status</param>
    /// <returns>TRUE or FALSE</returns>
    protected virtual bool OpenExternalApplicationBeforePrint(ChoosePrinterEventArgs e, bool bWithStatusText)
    {
        return true;
    }

    /// <summary>
    /// Action a realiser avant de specifier l'imprimante a utiliser pour l'edition
    /// </summary>
    /// <param name="mode">Le mode d'edition</param>
    protected virtual void PromptUserBeforePrinterChoice(ModeEditionDocument mode)
    {
    }

    /// <summary>
    /// Permet de gerer l'affichage de l'element actuellement en cours d'edition
    /// </summary>
    /// <param name="e">Les arguments d'evenements de l'imprimante a utiliser</param>
    /// <returns>TRUE or FALSE</returns>
    protected bool ReopenDocuments(ChoosePrinterEventArgs e)
    {
        // The non-short-circuit | evaluates both flags. Either flag makes every element start with
        // freshly opened documents.
        if (OpenDocumentOnEachElement | OpenExternalApplicationOnEachElement)
        {
            CloseDocuments(false);
            if (OpenExternalApplicationOnEachElement)
            {
                // The external application is restarted only when the subclass asks for it per
                // element. Otherwise it stays open for the whole run.
                CloseExternalApplicationAfterPrint();
                // A failed restart returns FALSE before documents are reopened.
                if (!OpenExternalApplicationBeforePrint(e, false))
                {
                    return false;
                }
            }
            // The print loops ignore this result, so a failed reopen does not stop the next
            // element by itself.
            return OpenDocuments(false);
        }
        return true;
    }

    /// <summary>
    /// Rectupere le nom du fichier pour la sauvegarde des documents
    /// </summary>
    /// <param name="item">Element de la collection d'edition</param>
    protected virtual string SaveFileName(TEntity item)
    {
        ArgumentNullException.ThrowIfNull(item, nameof(item));
        // By default the entity's display name becomes the PDF file name, so invalid path
        // characters in that name reach the file system unchanged.
        return item.EntiteMetier;
    }

    /// <summary>
    /// Definit l'etat de l'impression
    /// </summary>
    protected void SetIsPrinting(bool value)
    {
        // Lets subclasses that run their own print loops keep the Clear methods blocked while they
        // print.
        IsPrinting = value;
    }

    /// <summary>
    /// Definit le nombre d'element imprimes
    /// </summary>
    protected void SetNombreElementPrinted(int value)
    {
        NombreElementPrinted = value;
    }

    /// <summary>
    /// Definit le nombre d'elements traites
    /// </summary>
    protected void SetNombreElementProcessed(int value)
    {
        NombreElementProcessed = value;
    }
}
