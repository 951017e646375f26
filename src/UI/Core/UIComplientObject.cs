/*
 * Lets a processing object ask the form that hosts it for screen work without knowing the form.
 * That work covers status text, the cursor, the progress bar, the printer and option choices, and
 * the print preview. Each protected helper wraps its values in an event-args object and raises the
 * matching event of IUserInterfaceComplientEvents. Raising uses the null-conditional call, so
 * every request is silently dropped when nothing has subscribed. For the printer, options and
 * preview requests, the caller builds the arguments and reads back what the handlers wrote into
 * them after the call returns, since handlers run synchronously.
 */
namespace GallaTor.UI.Core;

/// <summary>
/// Objet de traitement servi par un formulaire : chaque demande lève son évènement avec ses
/// arguments.
/// </summary>
public abstract class UIComplientObject : IUserInterfaceComplientEvents
{
    #region Constructeurs

    /// <summary>
    /// Constructeur de base.
    /// </summary>
    /// <param name="services">Service provider.</param>
    protected UIComplientObject(IServiceProvider services)
    {
        // Stored as given, with no null check; derived classes reach it through the protected
        // property.
        Services = services;
    }

    #endregion

    #region Evènements

    public event EventHandler<StatusInfoEventArgs> ParentRequireStatusSetInfo;
    public event EventHandler ParentRequireResetAllStatusInfo;
    public event EventHandler ParentRequireCursorSetHourglass;
    public event EventHandler ParentRequireCursorSetDefaut;
    public event EventHandler<ProgressBarEventArgs> ParentRequireProgressBarInitialize;
    public event EventHandler<ProgressBarEventArgs> ParentRequireProgressBarSetValue;
    public event EventHandler<ChoosePrinterEventArgs> ParentRequireChoosePrinterUI;
    public event EventHandler<ChooseOptionsEventArgs> ParentRequireChooseOptionsUI;
    public event EventHandler<GdiPrintPreviewEventArgs> ParentRequireGdiPrintPreviewUI;

    #endregion

    #region Propriétés

    /// <summary>
    /// Service provider.
    /// </summary>
    protected IServiceProvider Services { get; }

    #endregion

    #region Méthodes protégées

    protected void ParentStatusSetInfo(FormIcons icone, string message)
    {
        ParentRequireStatusSetInfo?.Invoke(this, new StatusInfoEventArgs(icone, message));
    }

    protected void ParentResetAllStatusInfo()
    {
        ParentRequireResetAllStatusInfo?.Invoke(this, EventArgs.Empty);
    }

    protected void ParentCursorSetHourglass()
    {
        ParentRequireCursorSetHourglass?.Invoke(this, EventArgs.Empty);
    }

    protected void ParentCursorSetDefaut()
    {
        ParentRequireCursorSetDefaut?.Invoke(this, EventArgs.Empty);
    }

    protected void ParentProgressBarInitialize(int maximum)
    {
        // The same ProgressBarEventArgs carries the maximum here and the position in
        // ParentProgressBarSetValue; only the event raised tells the form which one it is.
        ParentRequireProgressBarInitialize?.Invoke(this, new ProgressBarEventArgs(maximum));
    }

    protected void ParentProgressBarSetValue(int valeur)
    {
        ParentRequireProgressBarSetValue?.Invoke(this, new ProgressBarEventArgs(valeur));
    }

    protected void ParentChoosePrinterUI(ChoosePrinterEventArgs e)
    {
        ParentRequireChoosePrinterUI?.Invoke(this, e);
    }

    protected void ParentChooseOptionsUI(ChooseOptionsEventArgs e)
    {
        ParentRequireChooseOptionsUI?.Invoke(this, e);
    }

    protected virtual void OnParentRequireGdiPrintPreviewUI(GdiPrintPreviewEventArgs e)
    {
        ParentRequireGdiPrintPreviewUI?.Invoke(this, e);
    }

    #endregion
}
