/*
 * Event data for multi-element printing that starts with HasMoreElements true and zero processed
 * elements. Handlers may clear the flag, while only code in this assembly updates the count.
 */
namespace GallaTor.Objets.Editions
{
    public sealed class EtatMultiPrintEventArgs : EventArgs
	{
		public EtatMultiPrintEventArgs() 
		{
			HasMoreElements = true;
			NombreElementsTraites = 0;
		}

		public bool HasMoreElements { get; set; }
		public int NombreElementsTraites { get; private set; }

		internal void MajNombreElementsTraites(int nb)
		{
			NombreElementsTraites = nb;
		}
	}
}
