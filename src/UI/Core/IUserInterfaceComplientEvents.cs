namespace GallaTor.UI.Core;

/// <summary>
/// Evènements par lesquels le formulaire d'une application sert un objet de traitement : un
/// évènement par demande, le formulaire décide de ce qu'il affiche.
/// </summary>
public interface IUserInterfaceComplientEvents
{
    event EventHandler<StatusInfoEventArgs> ParentRequireStatusSetInfo;
    event EventHandler ParentRequireResetAllStatusInfo;
    event EventHandler ParentRequireCursorSetHourglass;
    event EventHandler ParentRequireCursorSetDefaut;
    event EventHandler<ProgressBarEventArgs> ParentRequireProgressBarInitialize;
    event EventHandler<ProgressBarEventArgs> ParentRequireProgressBarSetValue;
    event EventHandler<ChoosePrinterEventArgs> ParentRequireChoosePrinterUI;
    event EventHandler<ChooseOptionsEventArgs> ParentRequireChooseOptionsUI;
    event EventHandler<GdiPrintPreviewEventArgs> ParentRequireGdiPrintPreviewUI;
}
