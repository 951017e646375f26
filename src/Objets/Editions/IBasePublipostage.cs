/*
 * Contract for a batch mailing component that holds three item lists, covering first sending,
 * relance and awaiting-response items. It reports totals and selections for each list, and prints
 * or reprints them while raising events that a user interface can follow.
 */
using System;
using GallaTor.Objets.Core;
using GallaTor.UI.Core;

namespace GallaTor.Objets.Editions
{
    public interface IBasePublipostage : IUserInterfaceComplientEvents
    {
        Type BaseEntityType { get; }

        IEntityCollection UntypedItems { get; }

        IEntityCollection UntypedRelanceItems { get; }

        IEntityCollection UntypedAttenteReponseItems { get; }

        bool IsPrinting { get; }

        bool IsValidatingReponse { get; }

        /// <summary>
        /// Totals come in pairs per list: the full count here, and further down the count of
        /// selected items.
        /// </summary>
        int NombreTotal { get; }

        int NombreTotalRelance { get; }

        int NombreTotalAttenteReponse { get; }

        int NombreTotalSelectionne { get; }

        int NombreTotalRelanceSelectionne { get; }

        int NombreTotalAttenteReponseSelectionne { get; }

        int NombreElementProcessed { get; }

        int NombreElementPrinted { get; }

        bool AvecSuiviReponse { get; set; }

        bool AutoriseChoixSuivi { get; }

        void SelectAll();

        void SelectNone();

        /// <summary>
        /// Each of the three lists has a loaded event and a no-data event; RelanceNotExists is a
        /// distinct event from NoRelanceData.
        /// </summary>
        event EventHandler EditMasseLoaded;
        event EventHandler RelanceDataLoaded;
        event EventHandler ReponseDataLoaded;

        event EventHandler NoMasseData;
        event EventHandler NoRelanceData;
        event EventHandler NoReponseData;
        event EventHandler RelanceNotExists;

        event EventHandler PrintInitializing;
        event EventHandler PrintStarted;
        event EventHandler PrintFinished;
        event EventHandler ValidationReponseStarted;
        event EventHandler ValidationReponseFinished;

        /// <summary>
        /// Each overload adds one argument to the previous one: bHistoriser, then
        /// bAllowChooseDocuments, then a printer choice passed as ChoosePrinterEventArgs.
        /// </summary>
        void Print();

        void Print(bool bHistoriser);

        void Print(bool bHistoriser, bool bAllowChooseDocuments);

        void Print(bool bHistoriser, bool bAllowChooseDocuments, ChoosePrinterEventArgs ePrinter);

        /// <summary>
        /// Reprints from an existing history view, with the same optional document choice and
        /// printer arguments as Print.
        /// </summary>
        void Reedition(IEditHistoView edit);

        void Reedition(IEditHistoView edit, bool bAllowChooseDocuments);

        void Reedition(IEditHistoView edit, bool bAllowChooseDocuments, ChoosePrinterEventArgs ePrinter);

        void PrintRelance();

        void PrintRelance(bool bHistoriser);

        void PrintRelance(bool bHistoriser, bool bAllowChooseDocuments);

        void PrintRelance(bool bHistoriser, bool bAllowChooseDocuments, ChoosePrinterEventArgs ePrinter);

        ModeEdition ItemSelectionMode { get; }

        void ClearItems();

        void ClearRelanceItems();

        void ClearAttenteReponseItems();
    }
}
