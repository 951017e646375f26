/*
 * Page-printing event data for a report. It can be built empty, from explicit bounds and settings,
 * or copied from a PrintPageEventArgs together with a print type.
 */
using System.Drawing;
using System.Drawing.Printing;

namespace GallaTor.Objets.Editions
{
	public sealed class EtatPrintPageEventArgs : EventArgs
	{
		/// <summary>
		/// Leaves the bounds empty and PrintType at its default, but allocates fresh page settings
		/// so that PageSettings is not null.
		/// </summary>
		public EtatPrintPageEventArgs() 
		{
			PageSettings = new PageSettings();
		}
		
		public EtatPrintPageEventArgs(Rectangle marginBounds, Rectangle pageBounds, PageSettings pageSettings, EtatPrintType printType)
		{
			MarginBounds = marginBounds;
			PageBounds = pageBounds;
			PageSettings = pageSettings;
			PrintType = printType;
		}

		/// <summary>
		/// Copies the values from the standard event, including Cancel and HasMorePages. Later
		/// changes to these flags are not written back to e.
		/// </summary>
		public EtatPrintPageEventArgs(PrintPageEventArgs e, EtatPrintType printType)
		{
			ArgumentNullException.ThrowIfNull(e);
			MarginBounds = e.MarginBounds;
			PageBounds = e.PageBounds;
			PageSettings = e.PageSettings;
			PrintType = printType;
			Cancel = e.Cancel;
			HasMorePages = e.HasMorePages;
		}

		public bool Cancel { get; set; }
		public bool HasMorePages { get; set; }
		public Rectangle MarginBounds { get; private set; }
		public Rectangle PageBounds { get; private set; }
		public PageSettings PageSettings { get; private set; }
		public EtatPrintType PrintType { get; private set; }
	}

}
