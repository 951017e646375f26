/*
 * Drives a document backed by a BaseEtat report through its lifecycle. Opening asks
 * InitializingEtat handlers for the report, and writing data raises EtatBeginWriteData. Print or
 * SaveAsPdfFile then sends the filled report to a printer or a PDF file, and closing disposes it.
 * State moves from WaitingData to PrintReady or BypassPrint once a write is handled, then to
 * Printed or PrintBypassed on output, and back to WaitingData after a handled reset. Print,
 * SaveAsPdfFile and the write and reset steps check _etat and State first; an
 * InvalidOperationException from those checks is shown to the user and puts the document in its
 * error state instead of propagating.
 */
namespace GallaTor.Objets.Editions;

#region Types publics

public abstract class BaseEtatDocument<TEntity>(IServiceProvider services, int nombreExemplaires)
    : BaseDocument<TEntity>(services, nombreExemplaires) where TEntity : BaseEntity
{
    #region Événements

    /// <summary>
    /// Raised once after output succeeds from PrintReady, before the state becomes Printed.
    /// </summary>
    public event EventHandler<EtatEventArgs>? DocumentPrint;
    /// <summary>
    /// Raised by InternalWriteData so handlers fill the report from the entity; setting Handled is
    /// what moves the document out of its current state, and Cancel chooses BypassPrint over
    /// PrintReady.
    /// </summary>
    public event EventHandler<EtatWriteDataEventArgs<TEntity>>? EtatBeginWriteData;
    /// <summary>
    /// Raised by ProcessResetWrittenData; a handler must set Handled for the document to return to
    /// WaitingData with an undefined edit mode.
    /// </summary>
    public event EventHandler<EtatWriteDataEventArgs<TEntity>>? EtatResetWrittenData;
    /// <summary>
    /// Raised during opening with a null Etat; a handler has to supply the report, otherwise the
    /// document goes into its error state.
    /// </summary>
    public event EventHandler<InitializingEtatEventArgs>? InitializingEtat;

    #endregion

    #region Propriétés

    public override DocumentType TypeDocument => DocumentType.EtatDotNet;

    #endregion

    #region Propriétés protégées

    /// <summary>
    /// Line break shortcut for derived classes that build multi-line report text; it equals
    /// Environment.NewLine on the running platform.
    /// </summary>
    protected string RC => Environment.NewLine;

    #endregion

    #region Champs privés

    /// <summary>
    /// Report supplied by InitializingEtat at opening; null before opening, after closing, or when
    /// no handler supplied one.
    /// </summary>
    private BaseEtat? _etat;

    #endregion

    #region Méthodes publiques

    /// <summary>
    /// Outputs NombreExemplaires copies to the named printer when State is PrintReady; with 3
    /// copies, SelectionneImprimante and Imprimer each run three times. When printing is disabled
    /// in the application settings no copy is sent, yet DocumentPrint is still raised and the state
    /// still becomes Printed. Any other state that passes the checks, such as BypassPrint, ends in
    /// PrintBypassed without output.
    /// </summary>
    public override void Print(string? imprimante)
    {
        // Resolved before the try block, so a missing IBaseAppSettings registration reaches the
        // caller as an exception rather than becoming a document error.
        IBaseAppSettings baseAppSettings = Services.GetRequiredService<IBaseAppSettings>();
        try
        {
            // gestion des erreurs 
            if (_etat == null)
            {
                throw new InvalidOperationException(CB_Objets_Editions.BaseEtatDocument_Print_InvalidOperationException_DocNull);
            }

            // Closed or errored, already output, and still-empty documents are refused in that
            // order; each refusal ends in the catch block below.
            if (State == DocumentState.Closed
                | State == DocumentState.Error)
            {
                throw new InvalidOperationException(CB_Objets_Editions.BaseEtatDocument_Print_InvalidOperationException_DocClosedError);
            }

            if (State == DocumentState.Printed
                | State == DocumentState.PrintBypassed)
            {
                throw new InvalidOperationException(CB_Objets_Editions.BaseEtatDocument_Print_InvalidOperationException_DocPrinted);
            }

            if (State == DocumentState.WaitingData)
            {
                throw new InvalidOperationException(CB_Objets_Editions.BaseEtatDocument_Print_InvalidOperationException_DocWaitingData);
            }

            var e = new EtatEventArgs(_etat);

            // les DataEntity ont déjà été réinitialisé donc on ne peut pas utiliser le test (_dataEntity != null)
            if (State == DocumentState.PrintReady)
            {
                // Runs from 1 to NombreExemplaires inclusive, so a count of zero or less sends
                // nothing yet still marks the document Printed.
                for (int i = 1; i <= NombreExemplaires; i++)
                {
                    if (baseAppSettings.PrintingEnabled)
                    {
                        _etat.SelectionneImprimante(imprimante);
                        _etat.Imprimer();
                    }
                }

                OnDocumentPrint(e);
                SetState(DocumentState.Printed);
            }
            else
                SetState(DocumentState.PrintBypassed);
        }
        catch (InvalidOperationException ex)
        {
            PromptUser.MessageException(ex);
            SetDocumentErrorState();
        }
    }

    /// <summary>
    /// Writes the report once to the file path, whatever NombreExemplaires is, with the same state
    /// checks and transitions as Print. The base processing runs before those checks, so it happens
    /// even when the document is then refused.
    /// </summary>
    public override void SaveAsPdfFile(IFileInfo file)
    {
        ArgumentNullException.ThrowIfNull(file);
        IBaseAppSettings baseAppSettings = Services.GetRequiredService<IBaseAppSettings>();
        // Traitements communs
        base.SaveAsPdfFile(file);

        try
        {
            // gestion des erreurs 
            if (_etat == null)
            {
                throw new InvalidOperationException(CB_Objets_Editions.BaseEtatDocument_SaveAsPdfFile_InvalidOperationException_DocNull);
            }

            if (State == DocumentState.Closed
                | State == DocumentState.Error)
            {
                throw new InvalidOperationException(CB_Objets_Editions.BaseEtatDocument_SaveAsPdfFile_InvalidOperationException_DocClosedError);
            }

            if (State == DocumentState.Printed
                | State == DocumentState.PrintBypassed)
            {
                throw new InvalidOperationException(CB_Objets_Editions.BaseEtatDocument_SaveAsPdfFile_InvalidOperationException_DocPrinted);
            }

            if (State == DocumentState.WaitingData)
            {
                throw new InvalidOperationException(CB_Objets_Editions.BaseEtatDocument_SaveAsPdfFile_InvalidOperationException_DocWaitingData);
            }

            var e = new EtatEventArgs(_etat);

            // les DataEntity ont déjà été réinitialisé donc on ne peut pas utiliser le test (_dataEntity != null)
            if (State == DocumentState.PrintReady)
            {
                // With printing disabled no file is written, but the document still counts as
                // Printed.
                if (baseAppSettings.PrintingEnabled)
                {
                    _etat.ImprimerPdf(file.FullName);
                }

                OnDocumentPrint(e);
                SetState(DocumentState.Printed);
            }
            else
                SetState(DocumentState.PrintBypassed);
        }
        catch (InvalidOperationException ex)
        {
            PromptUser.MessageException(ex);
            SetDocumentErrorState();
        }
    }

    #endregion

    #region Méthodes protected

    /// <summary>
    /// Disposes and drops the report, then marks the document Closed and raises the closed
    /// notification; this works from any state, including error.
    /// </summary>
    protected override void OnDocumentClosing(EventArgs e)
    {
        // Facultatif
        base.OnDocumentClosing(EventArgs.Empty);

        if (_etat != null)
        {
            _etat.Dispose();
            _etat = null;
        }

        SetState(DocumentState.Closed);
        OnDocumentClosed(EventArgs.Empty);
    }

    /// <summary>
    /// When no handler supplies a report the document goes into error and the opened notification
    /// is not raised; otherwise it waits for data.
    /// </summary>
    protected override void OnDocumentOpening(EventArgs e)
    {
        base.OnDocumentOpening(e);
        var initializingEtatArgs = new InitializingEtatEventArgs(null);
        OnInitializingEtat(initializingEtatArgs);
        _etat = initializingEtatArgs.Etat;

        if (_etat == null)
        {
            SetDocumentErrorState();
            return;
        }

        SetState(DocumentState.WaitingData);
        OnDocumentOpened(EventArgs.Empty);
    }

    protected virtual void OnDocumentPrint(EtatEventArgs e)
    {
        DocumentPrint?.Invoke(this, e);
    }

    protected virtual void OnEtatBeginWriteData(EtatWriteDataEventArgs<TEntity> e)
    {
        EtatBeginWriteData?.Invoke(this, e);
    }

    protected virtual void OnEtatResetWrittenData(EtatWriteDataEventArgs<TEntity> e)
    {
        EtatResetWrittenData?.Invoke(this, e);
    }

    protected virtual void OnInitializingEtat(InitializingEtatEventArgs e)
    {
        InitializingEtat?.Invoke(this, e);
    }

    /// <summary>
    /// Unlike Print, a reset is allowed after output, so a Printed document can be refilled; if no
    /// handler sets Handled the state stays as it was.
    /// </summary>
    protected override void ProcessResetWrittenData(TEntity dataEntity)
    {
        try
        {
            // gestion des erreurs 
            if (_etat == null)
            {
                throw new InvalidOperationException(CB_Objets_Editions.BaseEtatDocument_ResetWrittenData_ResetDenied_DocNull);
            }

            if (State == DocumentState.Closed
                | State == DocumentState.Error)
            {
                throw new InvalidOperationException(CB_Objets_Editions.BaseEtatDocument_ResetWrittenData_ResetDenied);
            }

            var e = new EtatWriteDataEventArgs<TEntity>(dataEntity, _etat);
            OnEtatResetWrittenData(e);

            // si l'événement est Handled, on réinitialise les '_dataEntity'
            if (e.Handled)
            {
                // L'état redevient comme à l'ouverture de document : WaitingData
                SetState(DocumentState.WaitingData);
                SetDocumentEditMode(ModeEditionDocument.NonDefini);
            }
        }
        catch (InvalidOperationException ex)
        {
            PromptUser.MessageException(ex);
            SetDocumentErrorState();
        }
    }

    /// <summary>
    /// Initial edition write: wraps the entity and report without any history and hands them to
    /// InternalWriteData, whose state exceptions are caught here.
    /// </summary>
    protected override void ProcessWriteDataEditInitiale(TEntity dataEntity)
    {
        try
        {
            // gestion des erreurs 
            if (_etat == null)
            {
                throw new InvalidOperationException(CB_Objets_Editions.BaseEtatDocument_DocNull);
            }

            var e = new EtatWriteDataEventArgs<TEntity>(dataEntity, _etat);
            InternalWriteData(e);
        }
        catch (InvalidOperationException ex)
        {
            PromptUser.MessageException(ex);
            SetDocumentErrorState();
        }
    }

    /// <summary>
    /// Reprint write: same path as the initial write, with the history view passed to handlers
    /// through the event arguments.
    /// </summary>
    protected override void ProcessWriteDataReedition(TEntity dataEntity, IEditHistoView editHistoView)
    {
        try
        {
            // gestion des erreurs 
            if (_etat == null)
            {
                throw new InvalidOperationException(CB_Objets_Editions.BaseEtatDocument_DocNull);
            }

            var e = new EtatWriteDataEventArgs<TEntity>(dataEntity, _etat, editHistoView);
            InternalWriteData(e);
        }
        catch (InvalidOperationException ex)
        {
            PromptUser.MessageException(ex);
            SetDocumentErrorState();
        }
    }

    /// <summary>
    /// Reminder write: same path, carrying the edition history record to handlers.
    /// </summary>
    protected override void ProcessWriteDataRelance(TEntity dataEntity, IEditHisto editHisto)
    {
        try
        {
            // gestion des erreurs 
            if (_etat == null)
            {
                throw new InvalidOperationException(CB_Objets_Editions.BaseEtatDocument_DocNull);
            }

            var e = new EtatWriteDataEventArgs<TEntity>(dataEntity, _etat, editHisto);
            InternalWriteData(e);
        }
        catch (InvalidOperationException ex)
        {
            PromptUser.MessageException(ex);
            SetDocumentErrorState();
        }
    }

    #endregion

    #region Méthodes privées

    /// <summary>
    /// Shared write logic whose exceptions propagate to the calling Process method. A document
    /// already filled (PrintReady or BypassPrint) is reset first, so writing a second entity
    /// replaces the first instead of adding to it. If no handler sets Handled the state is left as
    /// it was, so a document still in WaitingData is later refused by Print.
    /// </summary>
    private void InternalWriteData(EtatWriteDataEventArgs<TEntity> e)
    {
        // gestion des erreurs 
        if (State == DocumentState.Closed
            | State == DocumentState.Error)
        {
            throw new InvalidOperationException(CB_Objets_Editions.BaseEtatDocument_InternalWriteData_InvalidOperationException_DocClosedError);
        }

        if (State == DocumentState.Printed
            | State == DocumentState.PrintBypassed)
        {
            throw new InvalidOperationException(CB_Objets_Editions.BaseEtatDocument_InternalWriteData_InvalidOperationException_DocPrinted);
        }

        // si l'état n'est pas PrintReady ou BypassPrint, la méthode ResetWrittenData n'a pas été appelée avant
        if (State == DocumentState.PrintReady
            | State == DocumentState.BypassPrint)
        {
            // Dans ce cas, on appelle ResetWrittenData qui réinitialisera la table temporaire
            // Attention : si la DataEntity a un suivi, elle sera réinitialisée par la donnée suivante et non pas la sienne
            ResetWrittenData(e.DataEntity);
        }

        OnEtatBeginWriteData(e);

        // si l'événement est Handled, on met l'état du descripteur de document à jour
        if (e.Handled)
        {
            // le document est mis à jour : il sera imprimé lors de l'appel de la méthode Print
            SetDocumentEditMode(e.ModeEdition);

            // Cancel means the data was accepted but this document is skipped at output: Print
            // then moves it to PrintBypassed without printing.
            if (e.Cancel)
            {
                // Quand on bypass l'impression, il faut réinitialiser les _dataEntity
                SetState(DocumentState.BypassPrint);
            }
            else
            {
                SetState(DocumentState.PrintReady);
            }
        }
    }

    #endregion
}

#endregion
