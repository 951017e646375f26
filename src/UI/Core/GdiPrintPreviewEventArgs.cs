namespace GallaTor.UI.Core;

/// <summary>
/// Demande au formulaire l'aperçu du document ; le formulaire marque la demande Handled.
/// </summary>
public sealed class GdiPrintPreviewEventArgs(PrintDocument document) : EventArgs
{
    public PrintDocument Document { get; } = document;
    public bool Handled { get; set; }
}
