namespace GallaTor.UI.Core;

/// <summary>
/// Demande au formulaire de choisir l'imprimante. Le formulaire marque la demande Handled, et
/// CancelPrint s'il abandonne.
/// </summary>
public sealed class ChoosePrinterEventArgs : EventArgs
{
    public bool Handled { get; set; }
    public bool CancelPrint { get; set; }

    /// <summary>
    /// Le nom de l'imprimante choisie.
    /// </summary>
    public string NewPrinter { get; set; }

    /// <summary>
    /// Indique que l'appelant gère lui-même la progression sur <see cref="NombreTotal"/>.
    /// </summary>
    public bool IsHandlingPrintProgressCount { get; set; }
    public int NombreTotal { get; set; }
    public int NombreProcessed { get; set; }
}
