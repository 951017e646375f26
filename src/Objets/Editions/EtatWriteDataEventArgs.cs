/*
 * Event data for writing one entity into a report. The constructor used sets the edition mode:
 * initial edit, re-edition from a history view, or Relance from an edit history. Every constructor
 * rejects a null entity or report, and the history-based ones also reject a null history. Handled
 * and Cancel start false and are the only properties handlers can change.
 */
using GallaTor.Objets.Core;

namespace GallaTor.Objets.Editions
{
    public sealed class EtatWriteDataEventArgs<TEntity> : EventArgs
		where TEntity : BaseEntity
	{
		public EtatWriteDataEventArgs(TEntity dataEntity, BaseEtat etat) 
		{
			ModeEdition = ModeEditionDocument.EditInitiale;
			DataEntity = dataEntity ?? throw new ArgumentNullException(nameof(dataEntity));
			Etat = etat ?? throw new ArgumentNullException(nameof(etat));
            EditHistoView = null;
            EditHisto = null;
            Handled = false;
			Cancel = false;
		}

        /// <summary>
        /// Re-edition case: EditHistoView is set and EditHisto stays null.
        /// </summary>
        public EtatWriteDataEventArgs(TEntity dataEntity, BaseEtat etat,IEditHistoView histoView)
        {
            ModeEdition = ModeEditionDocument.ReeditionEditInitiale;
            DataEntity = dataEntity ?? throw new ArgumentNullException(nameof(dataEntity));
            Etat = etat ?? throw new ArgumentNullException(nameof(etat));
            EditHistoView = histoView ?? throw new ArgumentNullException(nameof(histoView));
            EditHisto = null;
            Handled = false;
            Cancel = false;
        }
        /// <summary>
        /// Relance case: EditHisto is set and EditHistoView stays null, so handlers can tell the
        /// modes apart by ModeEdition or by which reference is non-null.
        /// </summary>
        public EtatWriteDataEventArgs(TEntity dataEntity, BaseEtat etat,IEditHisto editHisto)
        {
            ModeEdition = ModeEditionDocument.Relance;
            DataEntity = dataEntity ?? throw new ArgumentNullException(nameof(dataEntity));
            Etat = etat ?? throw new ArgumentNullException(nameof(etat));
            EditHistoView = null;
            EditHisto = editHisto ?? throw new ArgumentNullException(nameof(editHisto));
            Handled = false;
            Cancel = false;
        }
        public ModeEditionDocument ModeEdition { get; private set; } 
		public TEntity DataEntity { get; private set; }
		public BaseEtat Etat { get; private set; }
        public IEditHistoView? EditHistoView { get; private set; }
        public IEditHisto? EditHisto { get; private set; }
        public bool Handled { get; set; }
		public bool Cancel { get; set; }
	}

 

}
