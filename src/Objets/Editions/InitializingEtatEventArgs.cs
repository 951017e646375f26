/*
 * Event data that hands a report to handlers; the settable Etat lets them replace it.
 */
namespace GallaTor.Objets.Editions
{

	public sealed class InitializingEtatEventArgs : EventArgs
	{
		public InitializingEtatEventArgs(BaseEtat etat)
		{
			Etat = etat;
		}

		public BaseEtat Etat { get; set; }
	}

}
