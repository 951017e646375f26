namespace GallaTor.Objets.Editions;

/// <summary>
/// Report able to print several documents in one run, driven by the four abstract hooks below.
/// </summary>
public abstract class BaseEtatMulti(
    IServiceProvider services,
    string sNomDocument,
    bool bInitialeOrientationPaysage,
    float hBasPage,
    Margins oMarges,
    string sImprimante,
    int iNombreCopies
    ) : BaseEtat(services, sNomDocument, bInitialeOrientationPaysage, hBasPage, oMarges, sImprimante, iNombreCopies)
{
    /// <summary>
    /// Appelé une seule fois avant l'impression d'un ou plusieurs docs
    /// </summary>
    protected abstract void OnMultiPrintInitialize(EtatMultiPrintEventArgs e);
    /// <summary>
    /// Appelé avant l'impression de chaque document
    /// </summary>
    protected abstract void OnMultiPrintBeginElement(EtatMultiPrintEventArgs e);
    /// <summary>
    /// Appelé après l'impression de chaque document
    /// </summary>
    protected abstract void OnMultiPrintEndElement(EtatMultiPrintEventArgs e);
    /// <summary>
    /// Appelé une seule fois, à la fin de l'impression de tous les docs
    /// </summary>
    protected abstract void OnMultiPrintTerminate(EtatMultiPrintEventArgs e);

    /// <summary>
    /// Exécute l'état en mode multiple
    /// </summary>
    public void ImprimerMultiples()
    {
        // Processing mode is set to Multiples only for the run; an exception in a hook leaves it
        // there, because the reset at the end is not in a finally.
        MajModeTraitement(ModeTraitementEtat.Multiples);
        var multiPrint = new EtatMultiPrintEventArgs();
        OnMultiPrintInitialize(multiPrint);

        // Initialize must set HasMoreElements, or the loop never runs; the hooks must clear it
        // eventually, or the loop never ends.
        while (multiPrint.HasMoreElements)
        {
            OnMultiPrintBeginElement(multiPrint);
            InnerImprimer();
            // Counter is raised before EndElement, so EndElement sees this element as already
            // processed: 1 after the first document.
            multiPrint.MajNombreElementsTraites(multiPrint.NombreElementsTraites + 1);
            OnMultiPrintEndElement(multiPrint);
        }

        OnMultiPrintTerminate(multiPrint);
        MajModeTraitement(ModeTraitementEtat.NonDefini);
    }
}
