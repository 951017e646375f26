/*
 * Event data for a BaseEtat, which must not be null, plus a Handled flag that handlers may set.
 */
namespace GallaTor.Objets.Editions 
{
	public sealed class EtatEventArgs : EventArgs
	{
		public EtatEventArgs(BaseEtat etat) 
		{ 
			Etat = etat ?? throw new ArgumentNullException(nameof(etat));
		}

		public BaseEtat Etat { get; private set; }
		public bool Handled { get; set; }
	}

}
