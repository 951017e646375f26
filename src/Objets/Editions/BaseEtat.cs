/*
 * Provides a base for reports that lay out each page once and render it either through GDI+, for
 * printing or preview, or into a PDFsharp document. Public entry points pick the output type and
 * start PrintDocument. Its BeginPrint, PrintPage and EndPrint handlers reset counters, build PDF
 * pages and call the abstract hooks that derived reports implement for validation, page counting
 * and page drawing. Every protected drawing wrapper dispatches on PrintType and converts
 * coordinates through a PlacingHelper that is rebuilt per page. For that reason the wrappers work
 * only while a page is being printed. The table and footer helpers are built on these wrappers.
 */
#pragma warning disable CA1001
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using GallaTor.Extensions;
using GallaTor.UI.Core;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System.IO.Abstractions;

namespace GallaTor.Objets.Editions;

/// <summary>
/// Base object for a simple print/preview table (without provisional prints)
/// </summary>
public abstract class BaseEtat : UIComplientObject, IDisposable
{
	#region Constructors

	/// <summary>
	/// Main constructor
	/// </summary>
	/// <param name="services">The injected dependency</param>
	/// <param name="sNomDocument">Le nom du document</param>
	/// <param name="bInitialeOrientationPaysage">L'orientation de base du document</param>
	/// <param name="hBasPage">La taille du bas de page</param>
	/// <param name="oMarges">Les marges complètes de l'impression</param>
	/// <param name="sImprimante">Le nom de l'imprimante sélectionnée</param>
	/// <param name="iNombreCopies">Le nombre de copies à imprimer</param>
	/// <exception cref="ArgumentNullException">If sNomDocument or oMarges is <c>null</c></exception>
	protected BaseEtat(IServiceProvider services, string sNomDocument, bool bInitialeOrientationPaysage, float hBasPage, Margins oMarges, string sImprimante, int iNombreCopies) : base(services)
	{
		// The handlers are attached to the document this instance owns. Each Print call, whatever
		// controller is set, therefore runs DocumentBeginPrint once, then
		// DocumentQueryPageSettings and DocumentPrintPage for every page, then DocumentEndPrint.
		Document.BeginPrint += DocumentBeginPrint;
		Document.QueryPageSettings += DocumentQueryPageSettings;
		Document.PrintPage += DocumentPrintPage;
		Document.EndPrint += DocumentEndPrint;
		// Only the name and the margins are checked. The copy count is stored as given, so a count
		// of zero or less later makes the copy loop in InnerImprimer run no times.
		ArgumentNullException.ThrowIfNull(sNomDocument);
		ArgumentNullException.ThrowIfNull(oMarges);
		// PrintBasDePage reserves this height at the bottom of the margin area for the footer
		// band, in the same units as MarginBounds.
		HauteurPiedPage = hBasPage;
		ImprimanteSelectionnee = sImprimante;
		NombreCopies = iNombreCopies;
		// The public entry points switch the mode to Unitaire for the duration of a run. It starts
		// out undefined here.
		ModeTraitement = ModeTraitementEtat.NonDefini;
		// The document name is also inserted into the user prompts of PromptInfoNoElement and
		// PromptParamNotInitialized.
		Document.DocumentName = sNomDocument;
		Document.DefaultPageSettings.Landscape = bInitialeOrientationPaysage;
		// The printer name from the default settings is read before it is overwritten on the next
		// line. Derived reports can therefore still see both the initial printer and the selected
		// one.
		ImprimanteInitiale = Document.DefaultPageSettings.PrinterSettings.PrinterName;
		Document.DefaultPageSettings.PrinterSettings.PrinterName = ImprimanteSelectionnee;
		Document.DefaultPageSettings.Margins = oMarges;
		// With OriginAtMargins the GDI+ page origin sits at the top-left corner of the margins, so
		// report coordinates are relative to that corner. This is why PlacingHelper uses (0,0) for
		// GDI and adds MarginBounds.Location for PDF, where the page origin is the paper corner.
		Document.OriginAtMargins = true;
		// The nine formats form a 3x3 grid. Alignment picks the horizontal position (Near = left,
		// Center, Far = right) and LineAlignment picks the vertical one (Near = top, Center, Far =
		// bottom). PrintBasDePage relies on the two bottom formats, and DrawStringForPdf reads
		// both properties to place PDF text.
		TxtAlignTopLeft.Alignment = StringAlignment.Near;
		TxtAlignTopLeft.LineAlignment = StringAlignment.Near;
		TxtAlignTopCenter.Alignment = StringAlignment.Center;
		TxtAlignTopCenter.LineAlignment = StringAlignment.Near;
		TxtAlignTopRight.Alignment = StringAlignment.Far;
		TxtAlignTopRight.LineAlignment = StringAlignment.Near;
		TxtAlignMiddleLeft.Alignment = StringAlignment.Near;
		TxtAlignMiddleLeft.LineAlignment = StringAlignment.Center;
		TxtAlignMiddleCenter.Alignment = StringAlignment.Center;
		TxtAlignMiddleCenter.LineAlignment = StringAlignment.Center;
		TxtAlignMiddleRight.Alignment = StringAlignment.Far;
		TxtAlignMiddleRight.LineAlignment = StringAlignment.Center;
		TxtAlignBottomLeft.Alignment = StringAlignment.Near;
		TxtAlignBottomLeft.LineAlignment = StringAlignment.Far;
		TxtAlignBottomCenter.Alignment = StringAlignment.Center;
		TxtAlignBottomCenter.LineAlignment = StringAlignment.Far;
		TxtAlignBottomRight.Alignment = StringAlignment.Far;
		TxtAlignBottomRight.LineAlignment = StringAlignment.Far;
	}

	#endregion

	#region Fields

	/// <summary>
	/// Created anew in DocumentBeginPrint for each PDF run. ImprimerPdf resets it to null first and
	/// saves it after Print returns.
	/// </summary>
	private PdfDocument _pdfDocument;
	/// <summary>
	/// Drawing surface of the current PDF page. DocumentPrintPage replaces it on every page and
	/// disposes the previous one first.
	/// </summary>
	private XGraphics _pdfGraphics;
	/// <summary>
	/// Borrowed from the PrintPage event arguments in both modes and never disposed here. In PDF
	/// mode it is used only for text measurement.
	/// </summary>
	private Graphics _gdiGraphics;
	/// <summary>
	/// Rebuilt on every page with the origin and resolution of the current mode. It is assigned
	/// only in DocumentPrintPage, so wrappers called before the first page of a run find it unset.
	/// </summary>
	private PlacingHelper _pHelper;
	/// <summary>
	/// Copied from the event's Cancel flag after each page. The entry points read it after Print to
	/// stop further copies or to skip saving.
	/// </summary>
	private bool _printCancelled;
	/// <summary>
	/// Set by Dispose(bool) so that later calls do nothing.
	/// </summary>
	private bool _disposedValue;

	#endregion

	#region Abstract & Virtual

	/// <summary>
	/// Checks the validity of the data
	/// </summary>
	/// <returns><c>true</c> if all datas are OK, <c>false</c> otherwise</returns>
	protected abstract bool CheckDataIsValid();

	/// <summary>
	/// Calculates the number of the total pages to be printed
	/// </summary>
	/// <param name="e">Arguments</param>
	/// <returns>The number of pages</returns>
	protected abstract int InternalCalculNombrePages(EtatPrintPageEventArgs e);

	/// <summary>
	/// Occurs when the print operation begins
	/// </summary>
	/// <param name="e">Arguments</param>
	protected abstract void OnDocumentBeginPrint(PrintEventArgs e);

	/// <summary>
	/// Occurs when the page setting should be determined
	/// </summary>
	/// <param name="e">Arguments</param>
	protected abstract void OnDocumentQueryPageSettings(QueryPageSettingsEventArgs e);

	/// <summary>
	/// Occurs when each page must be printed
	/// </summary>
	/// <param name="e">Arguments</param>
	protected abstract void OnDocumentPrintPage(EtatPrintPageEventArgs e);

	/// <summary>
	/// Occurs when the print operation ends
	/// </summary>
	/// <param name="e">Arguments</param>
	protected abstract void OnDocumentEndPrint(PrintEventArgs e);

	#endregion

	#region Properties

	/// <summary>
	/// Gets the print document
	/// </summary>
	protected PrintDocument Document { get; private set; } = new PrintDocument();

	/// <summary>
	/// Gets the height of the bottom of the page
	/// </summary>
	protected float HauteurPiedPage { get; private set; }

	/// <summary>
	/// Gets or sets the output type of the printing
	/// </summary>
	protected EtatPrintType PrintType { get; set; }

	/// <summary>
	/// Gets the current page number
	/// </summary>
	protected int CurrentPageNumber { get; private set; }

	/// <summary>
	/// Gets the total pages number
	/// </summary>
	protected int TotalPages { get; private set; }

	/// <summary>
	/// Gets the date of printing
	/// </summary>
	protected DateTime DatePrint { get; private set; }

	/// <summary>
	/// Gets the name of the default printer
	/// </summary>
	protected string ImprimanteInitiale { get; private set; }

	/// <summary>
	/// Gets the selected printer
	/// </summary>
	protected string ImprimanteSelectionnee { get; private set; }

	/// <summary>
	/// Gets the number of copies
	/// </summary>
	protected int NombreCopies { get; private set; }

	/// <summary>
	/// Gets a newly created StringFormat object, aligned to the top left corner
	/// </summary>
	protected StringFormat TxtAlignTopLeft { get; private set; } = new();

	/// <summary>
	/// Gets a newly created StringFormat object, aligned to the top center position
	/// </summary>
	protected StringFormat TxtAlignTopCenter { get; private set; } = new();

	/// <summary>
	/// Gets a newly created StringFormat object, aligned to the top right corner
	/// </summary>
	protected StringFormat TxtAlignTopRight { get; private set; } = new();

	/// <summary>
	/// Gets a newly created StringFormat object, aligned to the middle of the left corner
	/// </summary>
	protected StringFormat TxtAlignMiddleLeft { get; private set; } = new();

	/// <summary>
	/// Gets a newly created StringFormat object, aligned to the middle center position
	/// </summary>
	protected StringFormat TxtAlignMiddleCenter { get; private set; } = new();

	/// <summary>
	/// Gets a newly created StringFormat object, aligned to the middle of the right corner
	/// </summary>
	protected StringFormat TxtAlignMiddleRight { get; private set; } = new();

	/// <summary>
	/// Gets a newly created StringFormat object, aligned to the bottom of the left corner
	/// </summary>
	protected StringFormat TxtAlignBottomLeft { get; private set; } = new();

	/// <summary>
	/// Gets a newly created StringFormat object, aligned to the bottom center position
	/// </summary>
	protected StringFormat TxtAlignBottomCenter { get; private set; } = new();

	/// <summary>
	/// Gets a newly created StringFormat object, aligned to the bottom of the right corner
	/// </summary>
	protected StringFormat TxtAlignBottomRight { get; private set; } = new();

	/// <summary>
	/// Gets the mode of processing
	/// </summary>
	protected ModeTraitementEtat ModeTraitement { get; private set; }

	#endregion

	#region Methods

	/// <summary>
	/// Gives the area of one cell of a table, reduced by the given margins
	/// </summary>
	/// <param name="topLeft">Coordinates of the Top Left corner of the table</param>
	/// <param name="ligne">Line index of the cell</param>
	/// <param name="colonne">Column index of the cell</param>
	/// <param name="hLigne">Height of one line</param>
	/// <param name="lColonne">Width of one column</param>
	/// <param name="margin">Inner margins of the cell</param>
	/// <returns>The area of the cell</returns>
	protected static RectangleF GetCaseTableau(PointF topLeft, int ligne, int colonne, float hLigne, float lColonne, Margins margin)
	{
		// A null margins object is rejected. A negative cell index or margins larger than the cell
		// are not checked and yield a shifted or negative-size rectangle.
		ArgumentNullException.ThrowIfNull(margin);
		// The cell origin is the table corner plus whole cells, shifted inward by the left and top
		// margins. For example, with corner (10,20), ligne 2, colonne 3, hLigne 15, lColonne 40
		// and margins of 2 on every side: X = 10+120+2 = 132, Y = 20+30+2 = 52, width 40-4 = 36
		// and height 15-4 = 11.
		return new RectangleF(topLeft.X + lColonne * colonne + margin.Left, topLeft.Y + hLigne * ligne + margin.Top, lColonne - margin.Left - margin.Right, hLigne - margin.Top - margin.Bottom);
	}

	/// <summary>
	/// Informs the user that there is no element to print
	/// </summary>
	protected void PromptInfoNoElement()
	{
		// The title and the message come from the resource class, and the message receives the
		// document name as its single format argument.
		PromptUser.MessageInformation(CB_Objets_Editions.BaseEtat_PromptInfoNoElement_Titel, CB_Objets_Editions.BaseEtat_PromptInfoNoElement_Message.ToFormatInvariant(Document.DocumentName));
	}

	/// <summary>
	/// Informs the user that a parameter is not initialized
	/// </summary>
	/// <param name="param">The name of the parameter</param>
	protected void PromptParamNotInitialized(string param)
	{
		// The message template receives the parameter name as argument 0 and the document name as
		// argument 1.
		PromptUser.MessageInformation(CB_Objets_Editions.BaseEtat_PromptParamNotInitialized_Titel, CB_Objets_Editions.BaseEtat_PromptParamNotInitialized_Message.ToFormatInvariant(param, Document.DocumentName));
	}

	/// <summary>
	/// Gives a value to the result page number
	/// </summary>
	/// <param name="e">Initial event arguments containing the total number of pages</param>
	protected void CalculerNombrePages(EtatPrintPageEventArgs e)
	{
		// Lets a derived report refresh TotalPages at any time. DocumentPrintPage calls
		// InternalCalculNombrePages directly, and only before the first page.
		TotalPages = InternalCalculNombrePages(e);
	}

	/// <summary>
	/// Occurs when the total page numbering overflow the total page count
	/// </summary>
	/// <param name="e">Arguments</param>
	protected virtual void OnPageNumberingOverflow(EtatPageNumberingOverflowEventArgs e)
	{
	}

	/// <summary>
	/// Print a simple table
	/// </summary>
	/// <param name="topLeft">Coordinates of the Top Left corner of the table</param>
	/// <param name="nbLignes">Number of lines</param>
	/// <param name="nbColonnes">Number of columns</param>
	/// <param name="hLigne">Height of one line</param>
	/// <param name="lColonne">Width of one column</param>
	/// <returns>The position of the Y axis on the table bottom</returns>
	protected float PrintTableau(PointF topLeft, int nbLignes, int nbColonnes, float hLigne, float lColonne)
	{
		// The table has one header row and one header column, and the top-left cell is left blank
		// with no top or left border. Example: topLeft (0,0), 3 lines, 4 columns, hLigne 10,
		// lColonne 20. The gray header row spans x 20..80 and y 0..10, the gray header column
		// spans x 0..20 and y 10..30, and the method returns 30.
		var yTop = topLeft.Y;

		// Zones grisées
		FillRectangle(Brushes.LightGray, topLeft.X + lColonne, yTop, lColonne * (nbColonnes - 1), hLigne);
		// The header column is shaded from the second line downward. With nbLignes = 1 this
		// rectangle has zero height, and with nbColonnes = 1 the header row fill above has zero
		// width.
		FillRectangle(Brushes.LightGray, topLeft.X, yTop + hLigne, lColonne, hLigne * (nbLignes - 1));

		// Horizontales
		for (var ligneIndex = 0; ligneIndex <= nbLignes; ligneIndex++)
		{
			// The top edge starts one column in, so the blank corner cell gets no top border.
			if (ligneIndex == 0)
			{
				DrawLine(Pens.Black, topLeft.X + lColonne, yTop + ligneIndex * hLigne, topLeft.X + nbColonnes * lColonne, yTop + ligneIndex * hLigne);
			}
			else
			{
				// Every other horizontal rule, including the bottom one at index nbLignes, spans
				// the full width of nbColonnes columns.
				DrawLine(Pens.Black, topLeft.X, yTop + ligneIndex * hLigne, topLeft.X + nbColonnes * lColonne, yTop + ligneIndex * hLigne);
			}
		}

		// Verticales
		for (var colonneIndex = 0; colonneIndex <= nbColonnes; colonneIndex++)
		{
			// The left edge starts one line down, so the blank corner cell gets no left border.
			if (colonneIndex == 0)
			{
				DrawLine(Pens.Black, topLeft.X + colonneIndex * lColonne, yTop + hLigne, topLeft.X + colonneIndex * lColonne, yTop + nbLignes * hLigne);
			}
			else
			{
				// The other vertical rules, including the right edge at index nbColonnes, run the
				// full table height.
				DrawLine(Pens.Black, topLeft.X + colonneIndex * lColonne, yTop, topLeft.X + colonneIndex * lColonne, yTop + nbLignes * hLigne);
			}
		}

		// Returns the Y coordinate just below the last line, so the caller can place the next
		// element under the table.
		return yTop + hLigne * nbLignes;
	}

	/// <summary>
	/// Print the text below the page
	/// The text on the left represents the date and time when created
	/// The text on the right represents the page number that was just printed / all pages to print
	/// </summary>
	/// <param name="e">Page setup</param>
	protected void PrintBasDePage(EtatPrintPageEventArgs e)
	{
		// Uses DatePrint, which is set once in DocumentBeginPrint, so every page of a run shows
		// the same date and time. Both parts are formatted with the current culture's short
		// patterns.
		PrintBasDePage(e, "{0} {1}".ToFormatInvariant(DatePrint.ToShortDateString(), DatePrint.ToShortTimeString()));
	}

	/// <summary>
	/// Print the text below the page
	/// The text on the left represents the value of the parameter leftText
	/// The text on the right represents the page number that was just printed / all pages to print
	/// </summary>
	/// <param name="e">Page setup</param>
	/// <param name="leftText">Text to the left</param>
	protected void PrintBasDePage(EtatPrintPageEventArgs e, string leftText)
	{
		// The page number comes from CurrentPageNumber, which DocumentPrintPage has already
		// incremented before the page is drawn, so the first page shows 1.
		PrintBasDePage(e, leftText, CurrentPageNumber);
	}

	/// <summary>
	/// Print the text below the page
	/// The text on the left represents the value of the parameter leftText
	/// The text on the right represents the page number that was just printed / all pages to print
	/// </summary>
	/// <param name="e">Page setup</param>
	/// <param name="leftText">Text to the left</param>
	/// <param name="currentPage">The page number</param>
	protected void PrintBasDePage(EtatPrintPageEventArgs e, string leftText, int currentPage)
	{
		// All three footer overloads end here. The footer is laid out in margin-relative
		// coordinates, with its top-left at (0, Height - HauteurPiedPage).
		ArgumentNullException.ThrowIfNull(e);
		var l = e.MarginBounds.Width;
		var h = e.MarginBounds.Height;
		const string fontName = "Arial";
		const float fontSize = 8;
		var fontStyle = FontStyle.Italic;
		// The overflow hook only informs the derived report. The footer is still drawn afterwards
		// with the larger number, for example "5 / 4" when TotalPages is 4.
		if (currentPage > TotalPages)
		{
			OnPageNumberingOverflow(new EtatPageNumberingOverflowEventArgs(currentPage, TotalPages));
		}
		// The font is created per call and disposed right after the two strings are drawn.
		using (var font = new Font(fontName, fontSize, fontStyle, GraphicsUnit.Point))
		{
			// Both strings share the same band rectangle and differ only in horizontal alignment.
			// For example, with MarginBounds 650x900 and a footer height of 20, the band is (0,
			// 880, 650, 20) and text sits on its bottom edge.
			DrawString(leftText, font, Brushes.Black, new RectangleF(0, h - HauteurPiedPage, l, HauteurPiedPage), TxtAlignBottomLeft);
			// The resource template receives the current page as argument 0 and the total as
			// argument 1.
			DrawString(CB_Objets_Editions.BaseEtat_PrintBasDePage_Text.ToFormatInvariant(currentPage, TotalPages), font, Brushes.Black, new RectangleF(0, h - HauteurPiedPage, l, HauteurPiedPage), TxtAlignBottomRight);
		}
	}

	/// <summary>
	/// Gives the full name of the calling method, prefixed with the type name
	/// </summary>
	/// <param name="callerMemberName">The name of the calling method</param>
	/// <returns>The full method name</returns>
	private string GiveFullMethodName([CallerMemberName] string callerMemberName = "")
	{
		// GetType returns the runtime type, so the error text names the derived report. For a type
		// N.Rapport and the name "DrawArc" the result is "N.Rapport.DrawArc()". Every call in this
		// class passes the name explicitly.
		return GetType().FullName + "." + callerMemberName + "()";
	}

	#endregion

	#region IDisposable Support

	/// <summary>
	/// When disposing is true, this releases the page graphics, the nine string formats, the print
	/// document and the PDF document. Without it, nothing is released here.
	/// </summary>
	protected virtual void Dispose(bool disposing)
	{
		if (!_disposedValue)
		{
			if (disposing)
			{
				// Supprimez l'état managé (objets managés)
				_pdfGraphics?.Dispose();
				// The StringFormat objects are created by property initializers and owned by this
				// instance. They must not be used after disposal.
				TxtAlignTopLeft?.Dispose();
				TxtAlignTopCenter?.Dispose();
				TxtAlignTopRight?.Dispose();
				TxtAlignMiddleLeft?.Dispose();
				TxtAlignMiddleCenter?.Dispose();
				TxtAlignMiddleRight?.Dispose();
				TxtAlignBottomLeft?.Dispose();
				TxtAlignBottomCenter?.Dispose();
				TxtAlignBottomRight?.Dispose();
				// The handlers are detached before the document is disposed, so the document no
				// longer holds a reference back to this instance.
				Document.BeginPrint -= DocumentBeginPrint;
				Document.PrintPage -= DocumentPrintPage;
				Document.EndPrint -= DocumentEndPrint;
				Document.Dispose();
				// A PDF document left from the last PDF run, if any, is released last.
				_pdfDocument?.Dispose();
			}
		}
		// The flag is set whatever the value of disposing, so a second Dispose call skips all
		// release work.
		_disposedValue = true;
	}

	/// <summary>
	/// Release the resources used by the current instance of the <see cref="BaseEtat" /> class
	/// </summary>
	public void Dispose()
	{
		// Follows the standard dispose pattern: release managed resources, then tell the garbage
		// collector no finalizer call is needed.
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	#endregion

	#region Printing methods

	#region MeasureString

	/// <summary>
	/// Measures with the GDI+ graphics of the current page. It can only be called while a page is
	/// being printed, because _gdiGraphics is assigned in DocumentPrintPage.
	/// </summary>
	protected SizeF MeasureString(string text, Font font)
	{
		return _gdiGraphics.MeasureString(text, font);
	}

	protected SizeF MeasureString(string text, Font font, float layoutWidth, StringFormat format)
	{
		// Convert.ToInt32 rounds the width to the nearest integer, with halves going to the even
		// neighbour. For example, 120.5 becomes 120 and 121.5 becomes 122.
		return _gdiGraphics.MeasureString(text, font, Convert.ToInt32(layoutWidth), format);
	}

	/// <summary>
	/// PDF text is measured with the same GDI+ graphics as GDI text, because DocumentPrintPage
	/// keeps the event's graphics in PDF mode too. Wrapping and vertical alignment therefore follow
	/// GDI+ metrics.
	/// </summary>
	protected SizeF PdfMeasureString(string text, Font font)
	{
		return MeasureString(text, font);
	}

	/// <summary>
	/// Used by DrawStringForPdf to find how tall the text is once wrapped to the layout width.
	/// </summary>
	protected SizeF PdfMeasureString(string text, Font font, float layoutWidth, StringFormat format)
	{
		return MeasureString(text, font, layoutWidth, format);
	}

	#endregion

	#region DrawArc

	/// <summary>
	/// Every drawing wrapper follows the same shape. It checks its reference arguments, then
	/// switches on PrintType. GDI draws on the page graphics after GdiConvert, PDF converts the pen
	/// to an XPen and the geometry with PdfConvert, and NonDefini or any other value throws
	/// InvalidOperationException naming the method.
	/// </summary>
	protected void DrawArc(Pen pen, Rectangle rect, float startAngle, float sweepAngle)
	{
		ArgumentNullException.ThrowIfNull(pen);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				// In GDI mode the helper's origin is (0,0), so GdiConvert leaves the rectangle
				// unchanged. The page origin is already at the margins through OriginAtMargins.
				_gdiGraphics.DrawArc(pen, _pHelper.GdiConvert(rect), startAngle, sweepAngle);
				break;
			}
			case EtatPrintType.Pdf:
			{
				// PdfConvert shifts the rectangle by the margin offset and scales it with the
				// helper's resolution. Angles are passed unchanged, since both libraries take
				// degrees.
				_pdfGraphics.DrawArc(pen.ToXPen(), _pHelper.PdfConvert(rect), startAngle, sweepAngle);
				break;
			}
			case EtatPrintType.NonDefini:
			{
				// NonDefini is rejected with the same message as an unknown value. The message
				// receives the current PrintType and the full method name.
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawArc")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawArc")));
			}
		}
	}

	/// <summary>
	/// Same dispatch as the Rectangle overload, for fractional coordinates.
	/// </summary>
	protected void DrawArc(Pen pen, RectangleF rect, float startAngle, float sweepAngle)
	{
		ArgumentNullException.ThrowIfNull(pen);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawArc(pen, _pHelper.GdiConvert(rect), startAngle, sweepAngle);
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawArc(pen.ToXPen(), _pHelper.PdfConvert(rect), startAngle, sweepAngle);
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawArc")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawArc")));
			}
		}
	}

	/// <summary>
	/// Builds an integer rectangle and forwards it, so the angles are promoted from int to float.
	/// </summary>
	protected void DrawArc(Pen pen, int xCoord, int yCoord, int width, int height, int startAngle, int sweepAngle)
	{
		ArgumentNullException.ThrowIfNull(pen);
		var rect = new Rectangle(xCoord, yCoord, width, height);
		DrawArc(pen, rect, startAngle, sweepAngle);
	}

	/// <summary>
	/// Builds a RectangleF and forwards it to the RectangleF overload.
	/// </summary>
	protected void DrawArc(Pen pen, float xCoord, float yCoord, float width, float height, float startAngle, float sweepAngle)
	{
		ArgumentNullException.ThrowIfNull(pen);
		var rect = new RectangleF(xCoord, yCoord, width, height);
		DrawArc(pen, rect, startAngle, sweepAngle);
	}

	#endregion

	#region DrawBezier

	/// <summary>
	/// Each of the four points is converted separately, so start, control points and end keep their
	/// order in both back ends.
	/// </summary>
	protected void DrawBezier(Pen pen, Point pt1, Point pt2, Point pt3, Point pt4)
	{
		ArgumentNullException.ThrowIfNull(pen);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawBezier(pen, _pHelper.GdiConvert(pt1), _pHelper.GdiConvert(pt2), _pHelper.GdiConvert(pt3), _pHelper.GdiConvert(pt4));
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawBezier(pen.ToXPen(), _pHelper.PdfConvert(pt1), _pHelper.PdfConvert(pt2), _pHelper.PdfConvert(pt3), _pHelper.PdfConvert(pt4));
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawBezier")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawBezier")));
			}
		}
	}

	/// <summary>
	/// Same as the Point overload, for fractional coordinates.
	/// </summary>
	protected void DrawBezier(Pen pen, PointF pt1, PointF pt2, PointF pt3, PointF pt4)
	{
		ArgumentNullException.ThrowIfNull(pen);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawBezier(pen, _pHelper.GdiConvert(pt1), _pHelper.GdiConvert(pt2), _pHelper.GdiConvert(pt3), _pHelper.GdiConvert(pt4));
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawBezier(pen.ToXPen(), _pHelper.PdfConvert(pt1), _pHelper.PdfConvert(pt2), _pHelper.PdfConvert(pt3), _pHelper.PdfConvert(pt4));
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawBezier")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawBezier")));
			}
		}
	}

	/// <summary>
	/// Groups the eight coordinates into four points and forwards them to the PointF overload.
	/// </summary>
	protected void DrawBezier(Pen pen, float x1, float y1, float x2, float y2, float x3, float y3, float x4, float y4)
	{
		ArgumentNullException.ThrowIfNull(pen);
		var pt1 = new PointF(x1, y1);
		var pt2 = new PointF(x2, y2);
		var pt3 = new PointF(x3, y3);
		var pt4 = new PointF(x4, y4);
		DrawBezier(pen, pt1, pt2, pt3, pt4);
	}

	#endregion

	#region DrawBeziers

	/// <summary>
	/// GDI+ expects 1 + 3n points here, for example 4 or 7. Conversion keeps the array length and
	/// order, so the same array works for both back ends.
	/// </summary>
	protected void DrawBeziers(Pen pen, Point[] points)
	{
		ArgumentNullException.ThrowIfNull(pen);
		ArgumentNullException.ThrowIfNull(points);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				// GdiConvert builds a new array, so the caller's array is never modified.
				_gdiGraphics.DrawBeziers(pen, _pHelper.GdiConvert(points));
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawBeziers(pen.ToXPen(), _pHelper.PdfConvert(points));
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawBeziers")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawBeziers")));
			}
		}
	}

	/// <summary>
	/// Same as the Point[] overload, for fractional coordinates.
	/// </summary>
	protected void DrawBeziers(Pen pen, PointF[] points)
	{
		ArgumentNullException.ThrowIfNull(pen);
		ArgumentNullException.ThrowIfNull(points);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawBeziers(pen, _pHelper.GdiConvert(points));
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawBeziers(pen.ToXPen(), _pHelper.PdfConvert(points));
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawBeziers")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawBeziers")));
			}
		}
	}

	#endregion

	#region DrawClosedCurve

	/// <summary>
	/// Draws a closed cardinal spline through the points. Both libraries connect the last point
	/// back to the first.
	/// </summary>
	protected void DrawClosedCurve(Pen pen, Point[] points)
	{
		ArgumentNullException.ThrowIfNull(pen);
		ArgumentNullException.ThrowIfNull(points);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawClosedCurve(pen, _pHelper.GdiConvert(points));
				break;
			}
			case EtatPrintType.Pdf:
			{
				// Only the outline is drawn in PDF mode, matching the GDI+ call on the line above.
				_pdfGraphics.DrawClosedCurve(pen.ToXPen(), _pHelper.PdfConvert(points));
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawClosedCurve")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawClosedCurve")));
			}
		}
	}

	protected void DrawClosedCurve(Pen pen, PointF[] points)
	{
		ArgumentNullException.ThrowIfNull(pen);
		ArgumentNullException.ThrowIfNull(points);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawClosedCurve(pen, _pHelper.GdiConvert(points));
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawClosedCurve(pen.ToXPen(), _pHelper.PdfConvert(points));
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawClosedCurve")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawClosedCurve")));
			}
		}
	}

	/// <summary>
	/// In PDF mode the pen is passed with a null brush, so only the outline is drawn. XGraphics
	/// takes the fill mode before the tension, the reverse of the GDI+ argument order.
	/// </summary>
	protected void DrawClosedCurve(Pen pen, Point[] points, float tension, FillMode fillmode)
	{
		ArgumentNullException.ThrowIfNull(pen);
		ArgumentNullException.ThrowIfNull(points);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawClosedCurve(pen, _pHelper.GdiConvert(points), tension, fillmode);
				break;
			}
			case EtatPrintType.Pdf:
			{
				// The GDI+ FillMode is mapped to the PDFsharp XFillMode by an extension method.
				_pdfGraphics.DrawClosedCurve(pen.ToXPen(), null, _pHelper.PdfConvert(points), fillmode.ToXFillMode(), tension);
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawClosedCurve")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawClosedCurve")));
			}
		}
	}

	/// <summary>
	/// Same as the Point[] overload with tension, for fractional coordinates.
	/// </summary>
	protected void DrawClosedCurve(Pen pen, PointF[] points, float tension, FillMode fillmode)
	{
		ArgumentNullException.ThrowIfNull(pen);
		ArgumentNullException.ThrowIfNull(points);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawClosedCurve(pen, _pHelper.GdiConvert(points), tension, fillmode);
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawClosedCurve(pen.ToXPen(), null, _pHelper.PdfConvert(points), fillmode.ToXFillMode(), tension);
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawClosedCurve")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawClosedCurve")));
			}
		}
	}

	#endregion

	#region DrawCurve

	/// <summary>
	/// Draws an open cardinal spline through all points with the library's default tension.
	/// </summary>
	protected void DrawCurve(Pen pen, Point[] points)
	{
		ArgumentNullException.ThrowIfNull(pen);
		ArgumentNullException.ThrowIfNull(points);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawCurve(pen, _pHelper.GdiConvert(points));
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawCurve(pen.ToXPen(), _pHelper.PdfConvert(points));
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawCurve")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawCurve")));
			}
		}
	}

	protected void DrawCurve(Pen pen, PointF[] points)
	{
		ArgumentNullException.ThrowIfNull(pen);
		ArgumentNullException.ThrowIfNull(points);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawCurve(pen, _pHelper.GdiConvert(points));
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawCurve(pen.ToXPen(), _pHelper.PdfConvert(points));
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawCurve")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawCurve")));
			}
		}
	}

	/// <summary>
	/// The tension goes to both back ends unchanged. A value of 0 gives straight segments between
	/// the points.
	/// </summary>
	protected void DrawCurve(Pen pen, Point[] points, float tension)
	{
		ArgumentNullException.ThrowIfNull(pen);
		ArgumentNullException.ThrowIfNull(points);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawCurve(pen, _pHelper.GdiConvert(points), tension);
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawCurve(pen.ToXPen(), _pHelper.PdfConvert(points), tension);
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawCurve")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawCurve")));
			}
		}
	}

	protected void DrawCurve(Pen pen, PointF[] points, float tension)
	{
		ArgumentNullException.ThrowIfNull(pen);
		ArgumentNullException.ThrowIfNull(points);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawCurve(pen, _pHelper.GdiConvert(points), tension);
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawCurve(pen.ToXPen(), _pHelper.PdfConvert(points), tension);
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawCurve")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawCurve")));
			}
		}
	}

	/// <summary>
	/// Drawing a sub-range of the points is GDI only. The PDF branch throws NotSupportedException,
	/// a different exception from the one thrown for an undefined PrintType.
	/// </summary>
	protected void DrawCurve(Pen pen, PointF[] points, int offset, int numberOfSegments)
	{
		ArgumentNullException.ThrowIfNull(pen);
		ArgumentNullException.ThrowIfNull(points);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawCurve(pen, _pHelper.GdiConvert(points), offset, numberOfSegments);
				break;
			}
			case EtatPrintType.Pdf:
			{
				throw new NotSupportedException(CB_Objets_Editions.BaseEtat_PDF_NotSupportedException.ToFormatInvariant(GiveFullMethodName("DrawCurve")));
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawCurve")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawCurve")));
			}
		}
	}

	/// <summary>
	/// GDI only, like the PointF overload with offset and segment count. The tension is passed
	/// unchanged.
	/// </summary>
	protected void DrawCurve(Pen pen, Point[] points, int offset, int numberOfSegments, float tension)
	{
		ArgumentNullException.ThrowIfNull(pen);
		ArgumentNullException.ThrowIfNull(points);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawCurve(pen, _pHelper.GdiConvert(points), offset, numberOfSegments, tension);
				break;
			}
			case EtatPrintType.Pdf:
			{
				throw new NotSupportedException(CB_Objets_Editions.BaseEtat_PDF_NotSupportedException.ToFormatInvariant(GiveFullMethodName("DrawCurve")));
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawCurve")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawCurve")));
			}
		}
	}

	/// <summary>
	/// GDI only. In PDF mode the call throws NotSupportedException before anything is drawn.
	/// </summary>
	protected void DrawCurve(Pen pen, PointF[] points, int offset, int numberOfSegments, float tension)
	{
		ArgumentNullException.ThrowIfNull(pen);
		ArgumentNullException.ThrowIfNull(points);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawCurve(pen, _pHelper.GdiConvert(points), offset, numberOfSegments, tension);
				break;
			}
			case EtatPrintType.Pdf:
			{
				throw new NotSupportedException(CB_Objets_Editions.BaseEtat_PDF_NotSupportedException.ToFormatInvariant(GiveFullMethodName("DrawCurve")));
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawCurve")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawCurve")));
			}
		}
	}

	#endregion

	#region DrawEllipse

	/// <summary>
	/// The ellipse is inscribed in the rectangle. Both back ends take the bounding box, converted
	/// the same way as every other rectangle.
	/// </summary>
	protected void DrawEllipse(Pen pen, Rectangle rect)
	{
		ArgumentNullException.ThrowIfNull(pen);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawEllipse(pen, _pHelper.GdiConvert(rect));
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawEllipse(pen.ToXPen(), _pHelper.PdfConvert(rect));
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawEllipse")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawEllipse")));
			}
		}
	}

	/// <summary>
	/// Same as the Rectangle overload, for fractional coordinates.
	/// </summary>
	protected void DrawEllipse(Pen pen, RectangleF rect)
	{
		ArgumentNullException.ThrowIfNull(pen);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawEllipse(pen, _pHelper.GdiConvert(rect));
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawEllipse(pen.ToXPen(), _pHelper.PdfConvert(rect));
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawEllipse")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawEllipse")));
			}
		}
	}

	/// <summary>
	/// Builds a Rectangle and forwards it. The int and float overloads differ only in the rectangle
	/// type passed on.
	/// </summary>
	protected void DrawEllipse(Pen pen, int xCoord, int yCoord, int width, int height)
	{
		ArgumentNullException.ThrowIfNull(pen);
		var rect = new Rectangle(xCoord, yCoord, width, height);
		DrawEllipse(pen, rect);
	}

	/// <summary>
	/// Builds a RectangleF and forwards it to the RectangleF overload.
	/// </summary>
	protected void DrawEllipse(Pen pen, float xCoord, float yCoord, float width, float height)
	{
		ArgumentNullException.ThrowIfNull(pen);
		var rect = new RectangleF(xCoord, yCoord, width, height);
		DrawEllipse(pen, rect);
	}

	#endregion

	#region Icon

	/// <summary>
	/// Icons can be drawn only in GDI mode. In PDF mode NotSupportedException is thrown with the
	/// method name.
	/// </summary>
	protected void DrawIcon(Icon icon, Rectangle targetRect)
	{
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawIcon(icon, _pHelper.GdiConvert(targetRect));
				break;
			}
			case EtatPrintType.Pdf:
			{
				throw new NotSupportedException(CB_Objets_Editions.BaseEtat_PDF_NotSupportedException.ToFormatInvariant(GiveFullMethodName("DrawIcon")));
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawIcon")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawIcon")));
			}
		}
	}

	/// <summary>
	/// The point is converted before the dispatch, so this uses the page's helper even on the
	/// branches that then throw.
	/// </summary>
	protected void DrawIcon(Icon icon, int xCoord, int yCoord)
	{
		var pt = _pHelper.GdiConvert(new Point(xCoord, yCoord));
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawIcon(icon, pt.X, pt.Y);
				break;
			}
			case EtatPrintType.Pdf:
			{
				throw new NotSupportedException(CB_Objets_Editions.BaseEtat_PDF_NotSupportedException.ToFormatInvariant(GiveFullMethodName("DrawIcon")));
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawIcon")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawIcon")));
			}
		}
	}

	/// <summary>
	/// GDI only. The icon keeps its own size and is placed in the converted rectangle.
	/// </summary>
	protected void DrawIconUnstretched(Icon icon, Rectangle targetRect)
	{
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawIconUnstretched(icon, _pHelper.GdiConvert(targetRect));
				break;
			}
			case EtatPrintType.Pdf:
			{
				throw new NotSupportedException(CB_Objets_Editions.BaseEtat_PDF_NotSupportedException.ToFormatInvariant(GiveFullMethodName("DrawIconUnstretched")));
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawIconUnstretched")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawIconUnstretched")));
			}
		}
	}

	#endregion

	#region Image

	/// <summary>
	/// With GDI+, destPoints gives the upper-left, upper-right and lower-left corners of the target
	/// parallelogram. The PDF back end does not support this form.
	/// </summary>
	protected void DrawImage(Image image, Point[] destPoints)
	{
		ArgumentNullException.ThrowIfNull(image);
		ArgumentNullException.ThrowIfNull(destPoints);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawImage(image, _pHelper.GdiConvert(destPoints));
				break;
			}
			case EtatPrintType.Pdf:
			{
				throw new NotSupportedException(CB_Objets_Editions.BaseEtat_PDF_NotSupportedException.ToFormatInvariant(GiveFullMethodName("DrawImage")));
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
		}
	}

	/// <summary>
	/// In PDF mode the image is converted to an XImage. If that conversion yields null, nothing is
	/// drawn and no error is raised.
	/// </summary>
	protected void DrawImage(Image image, Point point)
	{
		ArgumentNullException.ThrowIfNull(image);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawImage(image, _pHelper.GdiConvert(point));
				break;
			}
			case EtatPrintType.Pdf:
			{
				// A new XImage is created on each call. Drawing the same Image on many pages
				// converts it again every time.
				var pdfImg = image.ToXImage();
				if (pdfImg is not null)
				{
					_pdfGraphics.DrawImage(pdfImg, _pHelper.PdfConvert(point));
				}
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
		}
	}

	/// <summary>
	/// Only destPoints is checked here. The image is passed on to GDI+ as given.
	/// </summary>
	protected void DrawImage(Image image, PointF[] destPoints)
	{
		ArgumentNullException.ThrowIfNull(destPoints);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawImage(image, _pHelper.GdiConvert(destPoints));
				break;
			}
			case EtatPrintType.Pdf:
			{
				throw new NotSupportedException(CB_Objets_Editions.BaseEtat_PDF_NotSupportedException.ToFormatInvariant(GiveFullMethodName("DrawImage")));
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
		}
	}

	/// <summary>
	/// Fractional version of the point overload, with the same silent skip when the XImage
	/// conversion yields null.
	/// </summary>
	protected void DrawImage(Image image, PointF point)
	{
		ArgumentNullException.ThrowIfNull(image);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawImage(image, _pHelper.GdiConvert(point));
				break;
			}
			case EtatPrintType.Pdf:
			{
				var pdfImg = image.ToXImage();
				if (pdfImg is not null)
				{
					_pdfGraphics.DrawImage(pdfImg, _pHelper.PdfConvert(point));
				}
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
		}
	}

	/// <summary>
	/// The image is scaled to fill the converted rectangle in both back ends.
	/// </summary>
	protected void DrawImage(Image image, Rectangle rect)
	{
		ArgumentNullException.ThrowIfNull(image);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawImage(image, _pHelper.GdiConvert(rect));
				break;
			}
			case EtatPrintType.Pdf:
			{
				var pdfImg = image.ToXImage();
				if (pdfImg is not null)
				{
					_pdfGraphics.DrawImage(pdfImg, _pHelper.PdfConvert(rect));
				}
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
		}
	}

	/// <summary>
	/// Same as the Rectangle overload, with fractional bounds.
	/// </summary>
	protected void DrawImage(Image image, RectangleF rect)
	{
		ArgumentNullException.ThrowIfNull(image);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawImage(image, _pHelper.GdiConvert(rect));
				break;
			}
			case EtatPrintType.Pdf:
			{
				var pdfImg = image.ToXImage();
				if (pdfImg is not null)
				{
					_pdfGraphics.DrawImage(pdfImg, _pHelper.PdfConvert(rect));
				}
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
		}
	}

	/// <summary>
	/// Builds a Point and forwards it, so the PDF path applies here as well.
	/// </summary>
	protected void DrawImage(Image image, int xCoord, int yCoord)
	{
		ArgumentNullException.ThrowIfNull(image);
		DrawImage(image, new Point(xCoord, yCoord));
	}

	/// <summary>
	/// Builds a PointF and forwards it to the PointF overload.
	/// </summary>
	protected void DrawImage(Image image, float xCoord, float yCoord)
	{
		ArgumentNullException.ThrowIfNull(image);
		DrawImage(image, new PointF(xCoord, yCoord));
	}

	/// <summary>
	/// The source rectangle also goes through GdiConvert. In GDI mode the origin is (0,0), so the
	/// source rectangle is unchanged.
	/// </summary>
	protected void DrawImage(Image image, Point[] destPoints, Rectangle srcRect, GraphicsUnit srcUnit)
	{
		ArgumentNullException.ThrowIfNull(image);
		ArgumentNullException.ThrowIfNull(destPoints);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawImage(image, _pHelper.GdiConvert(destPoints), _pHelper.GdiConvert(srcRect), srcUnit);
				break;
			}
			case EtatPrintType.Pdf:
			{
				throw new NotSupportedException(CB_Objets_Editions.BaseEtat_PDF_NotSupportedException.ToFormatInvariant(GiveFullMethodName("DrawImage")));
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
		}
	}

	/// <summary>
	/// GDI only. Only destPoints is checked before the dispatch.
	/// </summary>
	protected void DrawImage(Image image, PointF[] destPoints, RectangleF srcRect, GraphicsUnit srcUnit)
	{
		ArgumentNullException.ThrowIfNull(destPoints);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawImage(image, _pHelper.GdiConvert(destPoints), _pHelper.GdiConvert(srcRect), srcUnit);
				break;
			}
			case EtatPrintType.Pdf:
			{
				throw new NotSupportedException(CB_Objets_Editions.BaseEtat_PDF_NotSupportedException.ToFormatInvariant(GiveFullMethodName("DrawImage")));
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
		}
	}

	/// <summary>
	/// One of the few source-rectangle overloads that PDF supports. The destination and source
	/// rectangles are both converted, and the GraphicsUnit is mapped to its PDFsharp equivalent.
	/// </summary>
	protected void DrawImage(Image image, Rectangle destRect, Rectangle srcRect, GraphicsUnit srcUnit)
	{
		ArgumentNullException.ThrowIfNull(image);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawImage(image, _pHelper.GdiConvert(destRect), _pHelper.GdiConvert(srcRect), srcUnit);
				break;
			}
			case EtatPrintType.Pdf:
			{
				var pdfImg = image.ToXImage();
				if (pdfImg is not null)
				{
					_pdfGraphics.DrawImage(pdfImg, _pHelper.PdfConvert(destRect), _pHelper.PdfConvert(srcRect), srcUnit.ToXGraphicUnit());
				}
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
		}
	}

	/// <summary>
	/// Fractional version of the destRect/srcRect overload, with the same PDF support and
	/// null-image skip.
	/// </summary>
	protected void DrawImage(Image image, RectangleF destRect, RectangleF srcRect, GraphicsUnit srcUnit)
	{
		ArgumentNullException.ThrowIfNull(image);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawImage(image, _pHelper.GdiConvert(destRect), _pHelper.GdiConvert(srcRect), srcUnit);
				break;
			}
			case EtatPrintType.Pdf:
			{
				var pdfImg = image.ToXImage();
				if (pdfImg is not null)
				{
					_pdfGraphics.DrawImage(pdfImg, _pHelper.PdfConvert(destRect), _pHelper.PdfConvert(srcRect), srcUnit.ToXGraphicUnit());
				}
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
		}
	}

	/// <summary>
	/// Builds a RectangleF and forwards it, so the image is stretched to width by height.
	/// </summary>
	protected void DrawImage(Image image, float xCoord, float yCoord, float width, float height)
	{
		ArgumentNullException.ThrowIfNull(image);
		DrawImage(image, new RectangleF(xCoord, yCoord, width, height));
	}

	/// <summary>
	/// GDI only. Here the source rectangle is passed to GDI+ without conversion.
	/// </summary>
	protected void DrawImage(Image image, Point[] destPoints, Rectangle srcRect, GraphicsUnit srcUnit, ImageAttributes imageAttr)
	{
		ArgumentNullException.ThrowIfNull(destPoints);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawImage(image, _pHelper.GdiConvert(destPoints), srcRect, srcUnit, imageAttr);
				break;
			}
			case EtatPrintType.Pdf:
			{
				throw new NotSupportedException(CB_Objets_Editions.BaseEtat_PDF_NotSupportedException.ToFormatInvariant(GiveFullMethodName("DrawImage")));
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
		}
	}

	/// <summary>
	/// GDI only. The target point is converted before the dispatch, then split into X and Y.
	/// </summary>
	protected void DrawImage(Image image, int xCoord, int yCoord, Rectangle srcRect, GraphicsUnit srcUnit)
	{
		var pt = _pHelper.GdiConvert(new Point(xCoord, yCoord));
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				var pdfImg = image.ToXImage();
				if (pdfImg is not null)
				{
					_gdiGraphics.DrawImage(image, pt.X, pt.Y, srcRect, srcUnit);
				}
				break;
			}
			case EtatPrintType.Pdf:
			{
				throw new NotSupportedException(CB_Objets_Editions.BaseEtat_PDF_NotSupportedException.ToFormatInvariant(GiveFullMethodName("DrawImage")));
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
		}
	}

	/// <summary>
	/// Builds the same integer rectangle in each branch instead of forwarding to the Rectangle
	/// overload.
	/// </summary>
	protected void DrawImage(Image image, int xCoord, int yCoord, int width, int height)
	{
		ArgumentNullException.ThrowIfNull(image);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawImage(image, _pHelper.GdiConvert(new Rectangle(xCoord, yCoord, width, height)));
				break;
			}
			case EtatPrintType.Pdf:
			{
				var pdfImg = image.ToXImage();
				if (pdfImg is not null)
				{
					_pdfGraphics.DrawImage(pdfImg, _pHelper.PdfConvert(new Rectangle(xCoord, yCoord, width, height)));
				}
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
		}
	}

	/// <summary>
	/// GDI only. The destination points and the source rectangle are both converted, and the image
	/// attributes are passed through.
	/// </summary>
	protected void DrawImage(Image image, PointF[] destPoints, RectangleF srcRect, GraphicsUnit srcUnit, ImageAttributes imageAttr)
	{
		ArgumentNullException.ThrowIfNull(destPoints);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawImage(image, _pHelper.GdiConvert(destPoints), _pHelper.GdiConvert(srcRect), srcUnit, imageAttr);
				break;
			}
			case EtatPrintType.Pdf:
			{
				throw new NotSupportedException(CB_Objets_Editions.BaseEtat_PDF_NotSupportedException.ToFormatInvariant(GiveFullMethodName("DrawImage")));
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
		}
	}

	/// <summary>
	/// GDI only. The target point is converted before the dispatch, and the source rectangle is
	/// passed unchanged.
	/// </summary>
	protected void DrawImage(Image image, float xCoord, float yCoord, RectangleF srcRect, GraphicsUnit srcUnit)
	{
		var pt = _pHelper.GdiConvert(new PointF(xCoord, yCoord));
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawImage(image, pt.X, pt.Y, srcRect, srcUnit);
				break;
			}
			case EtatPrintType.Pdf:
			{
				throw new NotSupportedException(CB_Objets_Editions.BaseEtat_PDF_NotSupportedException.ToFormatInvariant(GiveFullMethodName("DrawImage")));
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
		}
	}

	/// <summary>
	/// GDI only. The abort callback is handed to GDI+ unchanged, so it can stop drawing a large
	/// image.
	/// </summary>
	protected void DrawImage(Image image, Point[] destPoints, Rectangle srcRect, GraphicsUnit srcUnit, ImageAttributes imageAttr, Graphics.DrawImageAbort callback)
	{
		ArgumentNullException.ThrowIfNull(destPoints);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawImage(image, _pHelper.GdiConvert(destPoints), _pHelper.GdiConvert(srcRect), srcUnit, imageAttr, callback);
				break;
			}
			case EtatPrintType.Pdf:
			{
				throw new NotSupportedException(CB_Objets_Editions.BaseEtat_PDF_NotSupportedException.ToFormatInvariant(GiveFullMethodName("DrawImage")));
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
		}
	}

	/// <summary>
	/// Fractional version of the callback overload, GDI only.
	/// </summary>
	protected void DrawImage(Image image, PointF[] destPoints, RectangleF srcRect, GraphicsUnit srcUnit, ImageAttributes imageAttr, Graphics.DrawImageAbort callback)
	{
		ArgumentNullException.ThrowIfNull(destPoints);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawImage(image, _pHelper.GdiConvert(destPoints), _pHelper.GdiConvert(srcRect), srcUnit, imageAttr, callback);
				break;
			}
			case EtatPrintType.Pdf:
			{
				throw new NotSupportedException(CB_Objets_Editions.BaseEtat_PDF_NotSupportedException.ToFormatInvariant(GiveFullMethodName("DrawImage")));
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
		}
	}

	/// <summary>
	/// GDI only. The callback data integer is forwarded with the callback.
	/// </summary>
	protected void DrawImage(Image image, Point[] destPoints, Rectangle srcRect, GraphicsUnit srcUnit, ImageAttributes imageAttr, Graphics.DrawImageAbort callback, int callbackData)
	{
		ArgumentNullException.ThrowIfNull(destPoints);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawImage(image, _pHelper.GdiConvert(destPoints), _pHelper.GdiConvert(srcRect), srcUnit, imageAttr, callback, callbackData);
				break;
			}
			case EtatPrintType.Pdf:
			{
				throw new NotSupportedException(CB_Objets_Editions.BaseEtat_PDF_NotSupportedException.ToFormatInvariant(GiveFullMethodName("DrawImage")));
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
		}
	}

	/// <summary>
	/// The source coordinates are first packed into a RectangleF and converted, then unpacked again
	/// for the GDI+ call.
	/// </summary>
	protected void DrawImage(Image image, Rectangle destRect, float srcX, float srcY, float srcWidth, float srcHeight, GraphicsUnit srcUnit)
	{
		var pt = _pHelper.GdiConvert(new RectangleF(srcX, srcY, srcWidth, srcHeight));
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawImage(image, _pHelper.GdiConvert(destRect), pt.X, pt.Y, pt.Width, pt.Height, srcUnit);
				break;
			}
			case EtatPrintType.Pdf:
			{
				throw new NotSupportedException(CB_Objets_Editions.BaseEtat_PDF_NotSupportedException.ToFormatInvariant(GiveFullMethodName("DrawImage")));
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
		}
	}

	/// <summary>
	/// GDI only. Fractional destination points, with callback and callback data.
	/// </summary>
	protected void DrawImage(Image image, PointF[] destPoints, RectangleF srcRect, GraphicsUnit srcUnit, ImageAttributes imageAttr, Graphics.DrawImageAbort callback, int callbackData)
	{
		ArgumentNullException.ThrowIfNull(destPoints);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawImage(image, _pHelper.GdiConvert(destPoints), _pHelper.GdiConvert(srcRect), srcUnit, imageAttr, callback, callbackData);
				break;
			}
			case EtatPrintType.Pdf:
			{
				throw new NotSupportedException(CB_Objets_Editions.BaseEtat_PDF_NotSupportedException.ToFormatInvariant(GiveFullMethodName("DrawImage")));
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
		}
	}

	/// <summary>
	/// Integer source coordinates are widened to a RectangleF for conversion, then passed to GDI+
	/// as floats.
	/// </summary>
	protected void DrawImage(Image image, Rectangle destRect, int srcX, int srcY, int srcWidth, int srcHeight, GraphicsUnit srcUnit)
	{
		var pt = _pHelper.GdiConvert(new RectangleF(srcX, srcY, srcWidth, srcHeight));
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawImage(image, _pHelper.GdiConvert(destRect), pt.X, pt.Y, pt.Width, pt.Height, srcUnit);
				break;
			}
			case EtatPrintType.Pdf:
			{
				throw new NotSupportedException(CB_Objets_Editions.BaseEtat_PDF_NotSupportedException.ToFormatInvariant(GiveFullMethodName("DrawImage")));
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
		}
	}

	/// <summary>
	/// GDI only. Same as the previous overload, plus image attributes.
	/// </summary>
	protected void DrawImage(Image image, Rectangle destRect, int srcX, int srcY, int srcWidth, int srcHeight, GraphicsUnit srcUnit, ImageAttributes imageAttr)
	{
		var pt = _pHelper.GdiConvert(new RectangleF(srcX, srcY, srcWidth, srcHeight));
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawImage(image, _pHelper.GdiConvert(destRect), pt.X, pt.Y, pt.Width, pt.Height, srcUnit, imageAttr);
				break;
			}
			case EtatPrintType.Pdf:
			{
				throw new NotSupportedException(CB_Objets_Editions.BaseEtat_PDF_NotSupportedException.ToFormatInvariant(GiveFullMethodName("DrawImage")));
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
		}
	}

	/// <summary>
	/// GDI only. Fractional source coordinates, with image attributes.
	/// </summary>
	protected void DrawImage(Image image, Rectangle destRect, float srcX, float srcY, float srcWidth, float srcHeight, GraphicsUnit srcUnit, ImageAttributes imageAttrs)
	{
		var pt = _pHelper.GdiConvert(new RectangleF(srcX, srcY, srcWidth, srcHeight));
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawImage(image, _pHelper.GdiConvert(destRect), pt.X, pt.Y, pt.Width, pt.Height, srcUnit, imageAttrs);
				break;
			}
			case EtatPrintType.Pdf:
			{
				throw new NotSupportedException(CB_Objets_Editions.BaseEtat_PDF_NotSupportedException.ToFormatInvariant(GiveFullMethodName("DrawImage")));
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
		}
	}

	/// <summary>
	/// GDI only. Integer source coordinates, with attributes and an abort callback.
	/// </summary>
	protected void DrawImage(Image image, Rectangle destRect, int srcX, int srcY, int srcWidth, int srcHeight, GraphicsUnit srcUnit, ImageAttributes imageAttr, Graphics.DrawImageAbort callback)
	{
		var pt = _pHelper.GdiConvert(new RectangleF(srcX, srcY, srcWidth, srcHeight));
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawImage(image, _pHelper.GdiConvert(destRect), pt.X, pt.Y, pt.Width, pt.Height, srcUnit, imageAttr, callback);
				break;
			}
			case EtatPrintType.Pdf:
			{
				throw new NotSupportedException(CB_Objets_Editions.BaseEtat_PDF_NotSupportedException.ToFormatInvariant(GiveFullMethodName("DrawImage")));
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
		}
	}

	/// <summary>
	/// GDI only. Fractional source coordinates, with attributes and an abort callback.
	/// </summary>
	protected void DrawImage(Image image, Rectangle destRect, float srcX, float srcY, float srcWidth, float srcHeight, GraphicsUnit srcUnit, ImageAttributes imageAttrs, Graphics.DrawImageAbort callback)
	{
		var pt = _pHelper.GdiConvert(new RectangleF(srcX, srcY, srcWidth, srcHeight));
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawImage(image, _pHelper.GdiConvert(destRect), pt.X, pt.Y, pt.Width, pt.Height, srcUnit, imageAttrs, callback);
				break;
			}
			case EtatPrintType.Pdf:
			{
				throw new NotSupportedException(CB_Objets_Editions.BaseEtat_PDF_NotSupportedException.ToFormatInvariant(GiveFullMethodName("DrawImage")));
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
		}
	}

	/// <summary>
	/// GDI only. The callback data is an IntPtr, passed through to GDI+ unchanged.
	/// </summary>
	protected void DrawImage(Image image, Rectangle destRect, int srcX, int srcY, int srcWidth, int srcHeight, GraphicsUnit srcUnit, ImageAttributes imageAttrs, Graphics.DrawImageAbort callback, IntPtr callbackData)
	{
		var pt = _pHelper.GdiConvert(new RectangleF(srcX, srcY, srcWidth, srcHeight));
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawImage(image, _pHelper.GdiConvert(destRect), pt.X, pt.Y, pt.Width, pt.Height, srcUnit, imageAttrs, callback, callbackData);
				break;
			}
			case EtatPrintType.Pdf:
			{
				throw new NotSupportedException(CB_Objets_Editions.BaseEtat_PDF_NotSupportedException.ToFormatInvariant(GiveFullMethodName("DrawImage")));
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
		}
	}

	/// <summary>
	/// GDI only. Fractional source coordinates, with the IntPtr callback data.
	/// </summary>
	protected void DrawImage(Image image, Rectangle destRect, float srcX, float srcY, float srcWidth, float srcHeight, GraphicsUnit srcUnit, ImageAttributes imageAttrs, Graphics.DrawImageAbort callback, IntPtr callbackData)
	{
		var pt = _pHelper.GdiConvert(new RectangleF(srcX, srcY, srcWidth, srcHeight));
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawImage(image, _pHelper.GdiConvert(destRect), pt.X, pt.Y, pt.Width, pt.Height, srcUnit, imageAttrs, callback, callbackData);
				break;
			}
			case EtatPrintType.Pdf:
			{
				throw new NotSupportedException(CB_Objets_Editions.BaseEtat_PDF_NotSupportedException.ToFormatInvariant(GiveFullMethodName("DrawImage")));
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImage")));
			}
		}
	}

	/// <summary>
	/// GDI only. The image is drawn at its own size from the converted point.
	/// </summary>
	protected void DrawImageUnscaled(Image image, Point point)
	{
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawImageUnscaled(image, _pHelper.GdiConvert(point));
				break;
			}
			case EtatPrintType.Pdf:
			{
				throw new NotSupportedException(CB_Objets_Editions.BaseEtat_PDF_NotSupportedException.ToFormatInvariant(GiveFullMethodName("DrawImageUnscaled")));
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImageUnscaled")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImageUnscaled")));
			}
		}
	}

	/// <summary>
	/// GDI only. The rectangle's location is the target position for the unscaled image.
	/// </summary>
	protected void DrawImageUnscaled(Image image, Rectangle rect)
	{
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawImageUnscaled(image, _pHelper.GdiConvert(rect));
				break;
			}
			case EtatPrintType.Pdf:
			{
				throw new NotSupportedException(CB_Objets_Editions.BaseEtat_PDF_NotSupportedException.ToFormatInvariant(GiveFullMethodName("DrawImageUnscaled")));
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImageUnscaled")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImageUnscaled")));
			}
		}
	}

	/// <summary>
	/// Builds a Point and forwards it, GDI only like its target.
	/// </summary>
	protected void DrawImageUnscaled(Image image, int xCoord, int yCoord)
	{
		DrawImageUnscaled(image, new Point(xCoord, yCoord));
	}

	/// <summary>
	/// Builds a Rectangle and forwards it to the rectangle overload.
	/// </summary>
	protected void DrawImageUnscaled(Image image, int xCoord, int yCoord, int width, int height)
	{
		DrawImageUnscaled(image, new Rectangle(xCoord, yCoord, width, height));
	}

	/// <summary>
	/// GDI only. The image keeps its size and is clipped to the converted rectangle.
	/// </summary>
	protected void DrawImageUnscaledAndClipped(Image image, Rectangle rect)
	{
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawImageUnscaledAndClipped(image, _pHelper.GdiConvert(rect));
				break;
			}
			case EtatPrintType.Pdf:
			{
				throw new NotSupportedException(CB_Objets_Editions.BaseEtat_PDF_NotSupportedException.ToFormatInvariant(GiveFullMethodName("DrawImageUnscaledAndClipped")));
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImageUnscaledAndClipped")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawImageUnscaledAndClipped")));
			}
		}
	}

	#endregion

	#region DrawString for PDF

	/// <summary>
	/// Reproduces GDI+ string layout on a PDF page. Horizontal alignment is handed to PDFsharp's
	/// text formatter. The formatter is always given TopLeft, so vertical alignment is done here by
	/// moving the top of the target rectangle.
	/// </summary>
	private void DrawStringForPdf(string text, Font font, Brush brush, RectangleF layoutRectangle, StringFormat format)
	{
		// Null or empty text draws nothing and is not measured.
		if (string.IsNullOrEmpty(text))
		{
			return;
		}
		// A formatter is bound to the current page's graphics on every call, so it never refers to
		// an earlier page.
		var tf = new PdfSharp.Drawing.Layout.XTextFormatter(_pdfGraphics);
		// The text is measured with wrapping at the layout width, to find the height the wrapped
		// block takes.
		var originalSize = PdfMeasureString(text, font, layoutRectangle.Width, format);

		// alignment horizontal
		switch (format.Alignment)
		{
			// Far maps to Right and Center to Center. Near and any other value fall back to Left.
			case StringAlignment.Far:
			{
				tf.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Right;
				break;
			}
			case StringAlignment.Center:
			{
				tf.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Center;
				break;
			}

			case StringAlignment.Near:
			{
				tf.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Left;
				break;
			}

			default:
			{
				tf.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Left;
				break;
			}
		}
		// alignement vertical
		var yPosition = layoutRectangle.Y;
		// The text is moved down only when it is shorter than the layout rectangle. Text that is
		// as tall or taller stays at the top, whatever LineAlignment says.
		if (!(originalSize.Height >= layoutRectangle.Height))
		{
			var freeSpace = layoutRectangle.Height - originalSize.Height;
			if (format.LineAlignment == StringAlignment.Center)
			{
				// For example, with a layout height of 20 and a measured height of 8, the free
				// space is 12. Center moves the text down 6 and Far moves it down 12.
				yPosition = yPosition + freeSpace / 2;
			}
			else if (format.LineAlignment == StringAlignment.Far)
			{
				yPosition = yPosition + freeSpace;
			}
		}
		// Only Y changes. X and the width stay as given, so wrapping width matches the measurement
		// above.
		var targetArea = new RectangleF(layoutRectangle.X, yPosition, layoutRectangle.Width, layoutRectangle.Height);
		// Text
		tf.DrawString(text, font.ToXFont(), brush.ToXSolidBrush(), _pHelper.PdfConvert(targetArea), XStringFormats.TopLeft);
	}

	#endregion

	#region DrawString

	/// <summary>
	/// The integer overloads forward to the PointF or RectangleF versions, which hold the dispatch.
	/// </summary>
	protected void DrawString(string text, Font font, Brush brush, Point point)
	{
		ArgumentNullException.ThrowIfNull(font);
		ArgumentNullException.ThrowIfNull(brush);
		DrawString(text, font, brush, point.ToPointF());
	}

	/// <summary>
	/// The rectangle is widened to RectangleF and forwarded without a format, which means top-left
	/// layout in PDF mode.
	/// </summary>
	protected void DrawString(string text, Font font, Brush brush, Rectangle layoutRectangle)
	{
		ArgumentNullException.ThrowIfNull(font);
		ArgumentNullException.ThrowIfNull(brush);
		DrawString(text, font, brush, layoutRectangle.ToRectangleF());
	}

	/// <summary>
	/// The format is checked here as well as in the target overload, so a null format fails before
	/// conversion.
	/// </summary>
	protected void DrawString(string text, Font font, Brush brush, Point point, StringFormat format)
	{
		ArgumentNullException.ThrowIfNull(font);
		ArgumentNullException.ThrowIfNull(brush);
		ArgumentNullException.ThrowIfNull(format);
		DrawString(text, font, brush, point.ToPointF(), format);
	}

	/// <summary>
	/// Forwards to the RectangleF overload with a format, where PDF text honours both alignments.
	/// </summary>
	protected void DrawString(string text, Font font, Brush brush, Rectangle layoutRectangle, StringFormat format)
	{
		ArgumentNullException.ThrowIfNull(font);
		ArgumentNullException.ThrowIfNull(brush);
		ArgumentNullException.ThrowIfNull(format);
		DrawString(text, font, brush, layoutRectangle.ToRectangleF(), format);
	}

	/// <summary>
	/// The integer coordinates become a PointF, so the text starts at that top-left corner.
	/// </summary>
	protected void DrawString(string text, Font font, Brush brush, int xCoord, int yCoord)
	{
		ArgumentNullException.ThrowIfNull(font);
		ArgumentNullException.ThrowIfNull(brush);
		DrawString(text, font, brush, new PointF(xCoord, yCoord));
	}

	/// <summary>
	/// Forwards with the format to the PointF overload with a format.
	/// </summary>
	protected void DrawString(string text, Font font, Brush brush, int xCoord, int yCoord, StringFormat format)
	{
		ArgumentNullException.ThrowIfNull(font);
		ArgumentNullException.ThrowIfNull(brush);
		ArgumentNullException.ThrowIfNull(format);
		DrawString(text, font, brush, new PointF(xCoord, yCoord), format);
	}

	/// <summary>
	/// In GDI mode the text starts at the point. In PDF mode the point becomes the top-left of a
	/// rectangle that runs to the right and bottom edges of the page, so long text wraps at the
	/// page edge.
	/// </summary>
	protected void DrawString(string text, Font font, Brush brush, PointF point)
	{
		ArgumentNullException.ThrowIfNull(font);
		ArgumentNullException.ThrowIfNull(brush);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawString(text, font, brush, _pHelper.GdiConvert(point));
				break;
			}
			case EtatPrintType.Pdf:
			{
				// Mimic the behavior of GDI+ output: the point is the top left corner of the text.
				// The page size, in points, is expressed in the report's units.
				var pageSize = _pdfGraphics.PageSize.ToSizeF();
				// Example: an A4 page is 595 x 842 points. With a resolution of 100, the width is
				// 595 * 100 / 72, about 826.4 units. Text at X = 50 then gets a layout width of
				// about 776.4 units.
				var pageArea = new RectangleF(point.X, point.Y, pageSize.Width * _pHelper.DpiResolution / 72f - point.X, pageSize.Height * _pHelper.DpiResolution / 72f - point.Y);
				DrawStringForPdf(text, font, brush, pageArea, TxtAlignTopLeft);
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawString")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawString")));
			}
		}
	}

	/// <summary>
	/// Without a format, GDI+ uses its default layout, and PDF uses the top-left format, which puts
	/// text in the same place.
	/// </summary>
	protected void DrawString(string text, Font font, Brush brush, RectangleF layoutRectangle)
	{
		ArgumentNullException.ThrowIfNull(font);
		ArgumentNullException.ThrowIfNull(brush);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawString(text, font, brush, _pHelper.GdiConvert(layoutRectangle));
				break;
			}
			case EtatPrintType.Pdf:
			{
				DrawStringForPdf(text, font, brush, layoutRectangle, TxtAlignTopLeft);
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawString")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawString")));
			}
		}
	}

	/// <summary>
	/// Same page-sized PDF area as the point overload, but the given format decides horizontal and
	/// vertical placement within it.
	/// </summary>
	protected void DrawString(string text, Font font, Brush brush, PointF point, StringFormat format)
	{
		ArgumentNullException.ThrowIfNull(font);
		ArgumentNullException.ThrowIfNull(brush);
		ArgumentNullException.ThrowIfNull(format);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawString(text, font, brush, _pHelper.GdiConvert(point), format);
				break;
			}
			case EtatPrintType.Pdf:
			{
				// Mimic the behavior of GDI+ output: the point is the top left corner of the text.
				// The page size, in points, is expressed in the report's units.
				var pageSize = _pdfGraphics.PageSize.ToSizeF();
				var pageArea = new RectangleF(point.X, point.Y, pageSize.Width * _pHelper.DpiResolution / 72f - point.X, pageSize.Height * _pHelper.DpiResolution / 72f - point.Y);
				DrawStringForPdf(text, font, brush, pageArea, format);
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawString")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawString")));
			}
		}
	}

	/// <summary>
	/// The layout rectangle is given in report coordinates. For PDF it is converted only inside
	/// DrawStringForPdf, after vertical alignment has been applied.
	/// </summary>
	protected void DrawString(string text, Font font, Brush brush, RectangleF layoutRectangle, StringFormat format)
	{
		ArgumentNullException.ThrowIfNull(font);
		ArgumentNullException.ThrowIfNull(brush);
		ArgumentNullException.ThrowIfNull(format);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawString(text, font, brush, _pHelper.GdiConvert(layoutRectangle), format);
				break;
			}
			case EtatPrintType.Pdf:
			{
				DrawStringForPdf(text, font, brush, layoutRectangle, format);
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawString")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawString")));
			}
		}
	}

	/// <summary>
	/// Builds a PointF from the coordinates and forwards it, so the text starts at that top-left
	/// corner.
	/// </summary>
	protected void DrawString(string text, Font font, Brush brush, float xCoord, float yCoord)
	{
		ArgumentNullException.ThrowIfNull(font);
		ArgumentNullException.ThrowIfNull(brush);
		DrawString(text, font, brush, new PointF(xCoord, yCoord));
	}

	/// <summary>
	/// Builds a PointF and forwards it with the format.
	/// </summary>
	protected void DrawString(string text, Font font, Brush brush, float xCoord, float yCoord, StringFormat format)
	{
		ArgumentNullException.ThrowIfNull(font);
		ArgumentNullException.ThrowIfNull(brush);
		ArgumentNullException.ThrowIfNull(format);
		DrawString(text, font, brush, new PointF(xCoord, yCoord), format);
	}

	#endregion

	#region FillClosedCurve

	/// <summary>
	/// In PDF mode, the XGraphics overload that takes only a brush fills the closed curve and draws
	/// no outline, like FillClosedCurve in GDI+.
	/// </summary>
	protected void FillClosedCurve(Brush brush, Point[] points)
	{
		ArgumentNullException.ThrowIfNull(brush);
		ArgumentNullException.ThrowIfNull(points);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.FillClosedCurve(brush, _pHelper.GdiConvert(points));
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawClosedCurve(brush.ToXSolidBrush(), _pHelper.PdfConvert(points));
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("FillClosedCurve")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("FillClosedCurve")));
			}
		}
	}

	/// <summary>
	/// Same as the Point[] overload, for fractional coordinates.
	/// </summary>
	protected void FillClosedCurve(Brush brush, PointF[] points)
	{
		ArgumentNullException.ThrowIfNull(brush);
		ArgumentNullException.ThrowIfNull(points);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.FillClosedCurve(brush, _pHelper.GdiConvert(points));
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawClosedCurve(brush.ToXSolidBrush(), _pHelper.PdfConvert(points));
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("FillClosedCurve")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("FillClosedCurve")));
			}
		}
	}

	/// <summary>
	/// The GDI+ fill mode is mapped to the matching PDFsharp value for the PDF branch.
	/// </summary>
	protected void FillClosedCurve(Brush brush, Point[] points, FillMode fillmode)
	{
		ArgumentNullException.ThrowIfNull(brush);
		ArgumentNullException.ThrowIfNull(points);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.FillClosedCurve(brush, _pHelper.GdiConvert(points), fillmode);
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawClosedCurve(brush.ToXSolidBrush(), _pHelper.PdfConvert(points), fillmode.ToXFillMode());
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("FillClosedCurve")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("FillClosedCurve")));
			}
		}
	}

	protected void FillClosedCurve(Brush brush, PointF[] points, FillMode fillmode)
	{
		ArgumentNullException.ThrowIfNull(brush);
		ArgumentNullException.ThrowIfNull(points);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.FillClosedCurve(brush, _pHelper.GdiConvert(points), fillmode);
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawClosedCurve(brush.ToXSolidBrush(), _pHelper.PdfConvert(points), fillmode.ToXFillMode());
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("FillClosedCurve")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("FillClosedCurve")));
			}
		}
	}

	/// <summary>
	/// Here the tension follows the fill mode in both libraries, so the argument order is the same
	/// on both branches.
	/// </summary>
	protected void FillClosedCurve(Brush brush, Point[] points, FillMode fillmode, float tension)
	{
		ArgumentNullException.ThrowIfNull(brush);
		ArgumentNullException.ThrowIfNull(points);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.FillClosedCurve(brush, _pHelper.GdiConvert(points), fillmode, tension);
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawClosedCurve(brush.ToXSolidBrush(), _pHelper.PdfConvert(points), fillmode.ToXFillMode(), tension);
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("FillClosedCurve")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("FillClosedCurve")));
			}
		}
	}

	/// <summary>
	/// Same as the Point[] overload with fill mode and tension, for fractional coordinates.
	/// </summary>
	protected void FillClosedCurve(Brush brush, PointF[] points, FillMode fillmode, float tension)
	{
		ArgumentNullException.ThrowIfNull(brush);
		ArgumentNullException.ThrowIfNull(points);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.FillClosedCurve(brush, _pHelper.GdiConvert(points), fillmode, tension);
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawClosedCurve(brush.ToXSolidBrush(), _pHelper.PdfConvert(points), fillmode.ToXFillMode(), tension);
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("FillClosedCurve")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("FillClosedCurve")));
			}
		}
	}

	#endregion

	#region FillEllipse

	/// <summary>
	/// In PDF mode, a brush-only DrawEllipse is PDFsharp's way of filling. The brush is converted
	/// to a solid brush.
	/// </summary>
	protected void FillEllipse(Brush brush, Rectangle rect)
	{
		ArgumentNullException.ThrowIfNull(brush);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.FillEllipse(brush, _pHelper.GdiConvert(rect));
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawEllipse(brush.ToXSolidBrush(), _pHelper.PdfConvert(rect));
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("FillEllipse")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("FillEllipse")));
			}
		}
	}

	/// <summary>
	/// Same as the Rectangle overload, for fractional bounds.
	/// </summary>
	protected void FillEllipse(Brush brush, RectangleF rect)
	{
		ArgumentNullException.ThrowIfNull(brush);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.FillEllipse(brush, _pHelper.GdiConvert(rect));
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawEllipse(brush.ToXSolidBrush(), _pHelper.PdfConvert(rect));
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("FillEllipse")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("FillEllipse")));
			}
		}
	}

	/// <summary>
	/// Builds a Rectangle and forwards it.
	/// </summary>
	protected void FillEllipse(Brush brush, int xCoord, int yCoord, int width, int height)
	{
		ArgumentNullException.ThrowIfNull(brush);
		FillEllipse(brush, new Rectangle(xCoord, yCoord, width, height));
	}

	/// <summary>
	/// Builds a RectangleF and forwards it.
	/// </summary>
	protected void FillEllipse(Brush brush, float xCoord, float yCoord, float width, float height)
	{
		ArgumentNullException.ThrowIfNull(brush);
		FillEllipse(brush, new RectangleF(xCoord, yCoord, width, height));
	}

	#endregion

	#region FillPath

	/// <summary>
	/// The GDI branch transforms the caller's path in place, and the PDF branch builds a separate
	/// XGraphicsPath from its points.
	/// </summary>
	protected void FillPath(Brush brush, GraphicsPath path)
	{
		ArgumentNullException.ThrowIfNull(brush);
		ArgumentNullException.ThrowIfNull(path);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				// GdiConvert applies its translation to the given path object itself. With the GDI
				// origin of (0,0) the translation is zero.
				_gdiGraphics.FillPath(brush, _pHelper.GdiConvert(path));
				break;
			}
			case EtatPrintType.Pdf:
			{
				// The PDF path is rebuilt from the path points as connected line segments, with
				// the fill mode copied over.
				_pdfGraphics.DrawPath(brush.ToXSolidBrush(), _pHelper.PdfConvert(path));
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("FillPath")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("FillPath")));
			}
		}
	}

	#endregion

	#region FillPie

	/// <summary>
	/// The sweep is measured from the start angle, in degrees, in both libraries.
	/// </summary>
	protected void FillPie(Brush brush, Rectangle rect, float startAngle, float sweepAngle)
	{
		ArgumentNullException.ThrowIfNull(brush);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.FillPie(brush, _pHelper.GdiConvert(rect), startAngle, sweepAngle);
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawPie(brush.ToXSolidBrush(), _pHelper.PdfConvert(rect), startAngle, sweepAngle);
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("FillPie")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("FillPie")));
			}
		}
	}

	/// <summary>
	/// The GDI branch rounds the rectangle to integers first. For example, (1.4, 2.6, 10.2, 3.7)
	/// becomes (1, 3, 10, 4). The PDF branch keeps the fractional values.
	/// </summary>
	protected void FillPie(Brush brush, RectangleF rect, float startAngle, float sweepAngle)
	{
		ArgumentNullException.ThrowIfNull(brush);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.FillPie(brush, _pHelper.GdiConvert(Rectangle.Round(rect)), startAngle, sweepAngle);
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawPie(brush.ToXSolidBrush(), _pHelper.PdfConvert(rect), startAngle, sweepAngle);
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("FillPie")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("FillPie")));
			}
		}
	}

	/// <summary>
	/// Builds a Rectangle and forwards it. The integer angles are widened to float.
	/// </summary>
	protected void FillPie(Brush brush, int xCoord, int yCoord, int width, int height, int startAngle, int sweepAngle)
	{
		ArgumentNullException.ThrowIfNull(brush);
		FillPie(brush, new Rectangle(xCoord, yCoord, width, height), startAngle, sweepAngle);
	}

	/// <summary>
	/// Builds a RectangleF and forwards it, so the GDI branch will round it.
	/// </summary>
	protected void FillPie(Brush brush, float xCoord, float yCoord, float width, float height, float startAngle, float sweepAngle)
	{
		ArgumentNullException.ThrowIfNull(brush);
		FillPie(brush, new RectangleF(xCoord, yCoord, width, height), startAngle, sweepAngle);
	}

	#endregion

	#region FillPolygon

	/// <summary>
	/// Without a fill mode, PDF uses Alternate, which is also GDI+'s default for FillPolygon. Both
	/// branches therefore fill self-intersecting polygons the same way.
	/// </summary>
	protected void FillPolygon(Brush brush, Point[] points)
	{
		ArgumentNullException.ThrowIfNull(brush);
		ArgumentNullException.ThrowIfNull(points);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.FillPolygon(brush, _pHelper.GdiConvert(points));
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawPolygon(brush.ToXSolidBrush(), _pHelper.PdfConvert(points), XFillMode.Alternate);
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("FillPolygon")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("FillPolygon")));
			}
		}
	}

	/// <summary>
	/// Same as the Point[] overload, for fractional coordinates.
	/// </summary>
	protected void FillPolygon(Brush brush, PointF[] points)
	{
		ArgumentNullException.ThrowIfNull(brush);
		ArgumentNullException.ThrowIfNull(points);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.FillPolygon(brush, _pHelper.GdiConvert(points));
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawPolygon(brush.ToXSolidBrush(), _pHelper.PdfConvert(points), XFillMode.Alternate);
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("FillPolygon")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("FillPolygon")));
			}
		}
	}

	/// <summary>
	/// With an explicit fill mode, the mode is mapped and passed to both back ends.
	/// </summary>
	protected void FillPolygon(Brush brush, Point[] points, FillMode fillMode)
	{
		ArgumentNullException.ThrowIfNull(brush);
		ArgumentNullException.ThrowIfNull(points);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.FillPolygon(brush, _pHelper.GdiConvert(points), fillMode);
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawPolygon(brush.ToXSolidBrush(), _pHelper.PdfConvert(points), fillMode.ToXFillMode());
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("FillPolygon")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("FillPolygon")));
			}
		}
	}

	/// <summary>
	/// Same as the Point[] overload with fill mode, for fractional coordinates.
	/// </summary>
	protected void FillPolygon(Brush brush, PointF[] points, FillMode fillMode)
	{
		ArgumentNullException.ThrowIfNull(brush);
		ArgumentNullException.ThrowIfNull(points);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.FillPolygon(brush, _pHelper.GdiConvert(points), fillMode);
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawPolygon(brush.ToXSolidBrush(), _pHelper.PdfConvert(points), fillMode.ToXFillMode());
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("FillPolygon")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("FillPolygon")));
			}
		}
	}

	#endregion

	#region FillRectangle

	/// <summary>
	/// In PDF mode, the brush-only DrawRectangle fills the rectangle and draws no border.
	/// </summary>
	protected void FillRectangle(Brush brush, Rectangle rect)
	{
		ArgumentNullException.ThrowIfNull(brush);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.FillRectangle(brush, _pHelper.GdiConvert(rect));
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawRectangle(brush.ToXSolidBrush(), _pHelper.PdfConvert(rect));
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("FillRectangle")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("FillRectangle")));
			}
		}
	}

	/// <summary>
	/// PrintTableau shades its header cells through this overload, via the float-coordinate
	/// version.
	/// </summary>
	protected void FillRectangle(Brush brush, RectangleF rect)
	{
		ArgumentNullException.ThrowIfNull(brush);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.FillRectangle(brush, _pHelper.GdiConvert(rect));
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawRectangle(brush.ToXSolidBrush(), _pHelper.PdfConvert(rect));
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("FillRectangle")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("FillRectangle")));
			}
		}
	}

	/// <summary>
	/// Builds a Rectangle and forwards it.
	/// </summary>
	protected void FillRectangle(Brush brush, int xCoord, int yCoord, int width, int height)
	{
		ArgumentNullException.ThrowIfNull(brush);
		FillRectangle(brush, new Rectangle(xCoord, yCoord, width, height));
	}

	/// <summary>
	/// Builds a RectangleF and forwards it. PrintTableau uses this overload for its gray areas.
	/// </summary>
	protected void FillRectangle(Brush brush, float xCoord, float yCoord, float width, float height)
	{
		ArgumentNullException.ThrowIfNull(brush);
		FillRectangle(brush, new RectangleF(xCoord, yCoord, width, height));
	}

	#endregion

	#region FillRectangles

	/// <summary>
	/// All rectangles are filled in a single call on each back end, after converting the whole
	/// array.
	/// </summary>
	protected void FillRectangles(Brush brush, Rectangle[] rects)
	{
		ArgumentNullException.ThrowIfNull(brush);
		ArgumentNullException.ThrowIfNull(rects);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.FillRectangles(brush, _pHelper.GdiConvert(rects));
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawRectangles(brush.ToXSolidBrush(), _pHelper.PdfConvert(rects));
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("FillRectangles")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("FillRectangles")));
			}
		}
	}

	/// <summary>
	/// Same as the Rectangle[] overload, for fractional bounds.
	/// </summary>
	protected void FillRectangles(Brush brush, RectangleF[] rects)
	{
		ArgumentNullException.ThrowIfNull(brush);
		ArgumentNullException.ThrowIfNull(rects);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.FillRectangles(brush, _pHelper.GdiConvert(rects));
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawRectangles(brush.ToXSolidBrush(), _pHelper.PdfConvert(rects));
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("FillRectangles")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("FillRectangles")));
			}
		}
	}

	#endregion

	#region DrawLine

	/// <summary>
	/// Both ends of the line are converted the same way, so a line keeps its length in GDI mode and
	/// is scaled as a whole in PDF mode.
	/// </summary>
	protected void DrawLine(Pen pen, Point pt1, Point pt2)
	{
		ArgumentNullException.ThrowIfNull(pen);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawLine(pen, _pHelper.GdiConvert(pt1), _pHelper.GdiConvert(pt2));
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawLine(pen.ToXPen(), _pHelper.PdfConvert(pt1), _pHelper.PdfConvert(pt2));
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawLine")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawLine")));
			}
		}
	}

	/// <summary>
	/// PrintTableau and DrawCurvedRectangle reach this overload through the float-coordinate
	/// version.
	/// </summary>
	protected void DrawLine(Pen pen, PointF pt1, PointF pt2)
	{
		ArgumentNullException.ThrowIfNull(pen);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawLine(pen, _pHelper.GdiConvert(pt1), _pHelper.GdiConvert(pt2));
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawLine(pen.ToXPen(), _pHelper.PdfConvert(pt1), _pHelper.PdfConvert(pt2));
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawLine")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawLine")));
			}
		}
	}

	/// <summary>
	/// Builds two Points and forwards them.
	/// </summary>
	protected void DrawLine(Pen pen, int x1, int y1, int x2, int y2)
	{
		ArgumentNullException.ThrowIfNull(pen);
		DrawLine(pen, new Point(x1, y1), new Point(x2, y2));
	}

	/// <summary>
	/// Builds two PointFs and forwards them.
	/// </summary>
	protected void DrawLine(Pen pen, float x1, float y1, float x2, float y2)
	{
		ArgumentNullException.ThrowIfNull(pen);
		DrawLine(pen, new PointF(x1, y1), new PointF(x2, y2));
	}

	#endregion

	#region DrawLines

	/// <summary>
	/// Draws one connected polyline through the points in order. It is not closed back to the first
	/// point.
	/// </summary>
	protected void DrawLines(Pen pen, Point[] points)
	{
		ArgumentNullException.ThrowIfNull(pen);
		ArgumentNullException.ThrowIfNull(points);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawLines(pen, _pHelper.GdiConvert(points));
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawLines(pen.ToXPen(), _pHelper.PdfConvert(points));
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawLines")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawLines")));
			}
		}
	}

	/// <summary>
	/// Same as the Point[] overload, for fractional coordinates.
	/// </summary>
	protected void DrawLines(Pen pen, PointF[] points)
	{
		ArgumentNullException.ThrowIfNull(pen);
		ArgumentNullException.ThrowIfNull(points);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawLines(pen, _pHelper.GdiConvert(points));
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawLines(pen.ToXPen(), _pHelper.PdfConvert(points));
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawLines")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawLines")));
			}
		}
	}

	#endregion

	#region DrawPath

	/// <summary>
	/// As with FillPath, GDI mode transforms the caller's path object in place before drawing it.
	/// </summary>
	protected void DrawPath(Pen pen, GraphicsPath path)
	{
		ArgumentNullException.ThrowIfNull(pen);
		ArgumentNullException.ThrowIfNull(path);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawPath(pen, _pHelper.GdiConvert(path));
				break;
			}
			case EtatPrintType.Pdf:
			{
				// The outline drawn in PDF comes from the path's points joined by straight lines.
				_pdfGraphics.DrawPath(pen.ToXPen(), _pHelper.PdfConvert(path));
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawPath")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawPath")));
			}
		}
	}

	#endregion

	#region DrawPie

	/// <summary>
	/// Draws the arc plus the two radii that close the pie slice.
	/// </summary>
	protected void DrawPie(Pen pen, Rectangle rect, float startAngle, float sweepAngle)
	{
		ArgumentNullException.ThrowIfNull(pen);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawPie(pen, _pHelper.GdiConvert(rect), startAngle, sweepAngle);
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawPie(pen.ToXPen(), _pHelper.PdfConvert(rect), startAngle, sweepAngle);
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawPie")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawPie")));
			}
		}
	}

	/// <summary>
	/// Same as the Rectangle overload, for fractional bounds.
	/// </summary>
	protected void DrawPie(Pen pen, RectangleF rect, float startAngle, float sweepAngle)
	{
		ArgumentNullException.ThrowIfNull(pen);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawPie(pen, _pHelper.GdiConvert(rect), startAngle, sweepAngle);
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawPie(pen.ToXPen(), _pHelper.PdfConvert(rect), startAngle, sweepAngle);
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawPie")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawPie")));
			}
		}
	}

	/// <summary>
	/// Builds a Rectangle and forwards it, widening the angles to float.
	/// </summary>
	protected void DrawPie(Pen pen, int xCoord, int yCoord, int width, int height, int startAngle, int sweepAngle)
	{
		ArgumentNullException.ThrowIfNull(pen);
		DrawPie(pen, new Rectangle(xCoord, yCoord, width, height), startAngle, sweepAngle);
	}

	/// <summary>
	/// Builds a RectangleF and forwards it.
	/// </summary>
	protected void DrawPie(Pen pen, float xCoord, float yCoord, float width, float height, float startAngle, float sweepAngle)
	{
		ArgumentNullException.ThrowIfNull(pen);
		DrawPie(pen, new RectangleF(xCoord, yCoord, width, height), startAngle, sweepAngle);
	}

	#endregion

	#region DrawPolygon

	/// <summary>
	/// Both libraries close the polygon by joining the last point back to the first.
	/// </summary>
	protected void DrawPolygon(Pen pen, Point[] points)
	{
		ArgumentNullException.ThrowIfNull(pen);
		ArgumentNullException.ThrowIfNull(points);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawPolygon(pen, _pHelper.GdiConvert(points));
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawPolygon(pen.ToXPen(), _pHelper.PdfConvert(points));
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawPolygon")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawPolygon")));
			}
		}
	}

	/// <summary>
	/// Same as the Point[] overload, for fractional coordinates.
	/// </summary>
	protected void DrawPolygon(Pen pen, PointF[] points)
	{
		ArgumentNullException.ThrowIfNull(pen);
		ArgumentNullException.ThrowIfNull(points);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawPolygon(pen, _pHelper.GdiConvert(points));
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawPolygon(pen.ToXPen(), _pHelper.PdfConvert(points));
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawPolygon")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawPolygon")));
			}
		}
	}

	#endregion

	#region DrawRectangle

	/// <summary>
	/// Draws the border only, using the pen converted to an XPen in PDF mode.
	/// </summary>
	protected void DrawRectangle(Pen pen, Rectangle rect)
	{
		ArgumentNullException.ThrowIfNull(pen);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				_gdiGraphics.DrawRectangle(pen, _pHelper.GdiConvert(rect));
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawRectangle(pen.ToXPen(), _pHelper.PdfConvert(rect));
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawRectangle")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawRectangle")));
			}
		}
	}

	protected void DrawRectangle(Pen pen, RectangleF rect)
	{
		ArgumentNullException.ThrowIfNull(pen);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				// The GDI branch rounds to whole units. For example, (1.4, 2.6, 10.2, 3.7) is
				// drawn as (1, 3, 10, 4), while PDF keeps the fractions.
				_gdiGraphics.DrawRectangle(pen, _pHelper.GdiConvert(Rectangle.Round(rect)));
				break;
			}
			case EtatPrintType.Pdf:
			{
				_pdfGraphics.DrawRectangle(pen.ToXPen(), _pHelper.PdfConvert(rect));
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawRectangle")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DrawRectangle")));
			}
		}
	}

	/// <summary>
	/// Builds a Rectangle and forwards it.
	/// </summary>
	protected void DrawRectangle(Pen pen, int xCoord, int yCoord, int width, int height)
	{
		ArgumentNullException.ThrowIfNull(pen);
		DrawRectangle(pen, new Rectangle(xCoord, yCoord, width, height));
	}

	/// <summary>
	/// Builds a RectangleF and forwards it, so the GDI branch rounds it.
	/// </summary>
	protected void DrawRectangle(Pen pen, float xCoord, float yCoord, float width, float height)
	{
		ArgumentNullException.ThrowIfNull(pen);
		DrawRectangle(pen, new RectangleF(xCoord, yCoord, width, height));
	}

	#endregion

	#region DrawRectangles

	/// <summary>
	/// Draws each rectangle through the single-rectangle wrapper, so each one gets its own dispatch
	/// and conversion.
	/// </summary>
	protected void DrawRectangles(Pen pen, Rectangle[] rects)
	{
		ArgumentNullException.ThrowIfNull(pen);
		ArgumentNullException.ThrowIfNull(rects);
		// An empty array returns before the loop. The loop below would draw nothing anyway.
		if (rects.Length == 0)
		{
			return;
		}
		for (var rectIndex = 0; rectIndex <= rects.Length - 1; rectIndex++)
		{
			DrawRectangle(pen, rects[rectIndex]);
		}
	}

	/// <summary>
	/// Same loop for fractional rectangles. Each one is rounded in GDI mode by DrawRectangle.
	/// </summary>
	protected void DrawRectangles(Pen pen, RectangleF[] rects)
	{
		ArgumentNullException.ThrowIfNull(pen);
		ArgumentNullException.ThrowIfNull(rects);
		if (rects.Length == 0)
		{
			return;
		}
		for (var rectIndex = 0; rectIndex <= rects.Length - 1; rectIndex++)
		{
			DrawRectangle(pen, rects[rectIndex]);
		}
	}

	#endregion

	#region DrawCurvedRectangle

	/// <summary>
	/// curveSize is the side of the square holding each corner arc, so the corner radius is half of
	/// it. The arcs start at 180, 270, 0 and 90 degrees for the top-left, top-right, bottom-right
	/// and bottom-left corners. Each sweeps 90 degrees clockwise.
	/// </summary>
	protected void DrawCurvedRectangle(Pen pen, RectangleF rect, int curveSize)
	{
		DrawArc(pen, new RectangleF(rect.X, rect.Y, curveSize, curveSize), 180, 90);
		DrawArc(pen, new RectangleF(rect.X + rect.Width - curveSize, rect.Y, curveSize, curveSize), 270, 90);
		DrawArc(pen, new RectangleF(rect.X + rect.Width - curveSize, rect.Y + rect.Height - curveSize, curveSize, curveSize), 0, 90);
		DrawArc(pen, new RectangleF(rect.X, rect.Y + rect.Height - curveSize, curveSize, curveSize), 90, 90);

		// Integer division: a curveSize of 10 gives 5, and 9 gives 4.
		var halfSize = curveSize / 2;

		// The four edges join the arc ends. For rect (0,0,100,50) and curveSize 10, the top edge
		// runs from x = 5 to x = 95 at y = 0.
		DrawLine(pen, rect.X + halfSize, rect.Y, rect.X + rect.Width - halfSize, rect.Y);
		DrawLine(pen, rect.X + rect.Width, rect.Y + halfSize, rect.X + rect.Width, rect.Y + rect.Height - halfSize);
		DrawLine(pen, rect.X + halfSize, rect.Y + rect.Height, rect.X + rect.Width - halfSize, rect.Y + rect.Height);
		DrawLine(pen, rect.X, rect.Y + halfSize, rect.X, rect.Y + rect.Height - halfSize);
	}

	#endregion

	#region Events handling

	/// <summary>
	/// Occurs before printing begins
	/// </summary>
	/// <param name="sender">L'Objet PrintDocument</param>
	/// <param name="e">Arguments</param>
	private void DocumentBeginPrint(object sender, PrintEventArgs e)
	{
		// The counters are cleared at the start of every run. This makes DocumentPrintPage treat
		// the next page as the first and recompute TotalPages.
		CurrentPageNumber = 0;
		TotalPages = 0;
		_printCancelled = false;
		// Captured once per run, so every footer in the run shows the same timestamp.
		DatePrint = DateTime.Now;
		// The derived hook runs before the output type is checked, so a PrintType it sets decides
		// whether a PDF document is created.
		OnDocumentBeginPrint(e);
		switch (PrintType)
		{
			case EtatPrintType.Pdf:
			{
				// A fresh PDF document per run. ImprimerPdf saves it after Print returns.
				_pdfDocument = new PdfDocument();
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DocumentBeginPrint")));
			}
			// GDI output needs no preparation here. The graphics come with each page event.
			case EtatPrintType.Gdi:
			{
				break;
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DocumentBeginPrint")));
			}
		}
	}

	/// <summary>
	/// Occurs when each page must be printed
	/// </summary>
	/// <param name="sender">L'Objet PrintDocument</param>
	/// <param name="e">Arguments</param>
	private void DocumentPrintPage(object sender, PrintPageEventArgs e)
	{
		// The event graphics are required, because both modes keep them for drawing or measuring.
		ArgumentNullException.ThrowIfNull(e);
		ArgumentNullException.ThrowIfNull(e.Graphics);
		switch (PrintType)
		{
			case EtatPrintType.Gdi:
			{
				// GDI mode draws straight onto the event graphics.
				_gdiGraphics = e.Graphics;
				// The origin is (0,0) because OriginAtMargins already puts the origin at the
				// margins. The resolution is read only by the PDF conversions, so here it is just
				// recorded.
				_pHelper = new PlacingHelper(new Point(0, 0), e.Graphics.DpiX);
				break;
			}
			case EtatPrintType.Pdf:
			{
				// The event graphics are kept in PDF mode too, but only to measure text.
				_gdiGraphics = e.Graphics;
				// PrintPageEventArgs bounds are in hundredths of an inch, so 100 units per inch
				// converts them. The margin offset moves report coordinates from the margin corner
				// to the PDF page corner.
				_pHelper = new PlacingHelper(e.MarginBounds.Location, 100f);
				// One PDF page is added per PrintPage event, so the PDF has as many pages as the
				// run prints.
				var pdfPage = _pdfDocument.Pages.Add();
				if (e.PageSettings.Landscape)
				{
					pdfPage.Orientation = PdfSharp.PageOrientation.Landscape;
					// In landscape, the page bounds' width and height are swapped before
					// conversion, and the page is given landscape orientation.
					pdfPage.MediaBox = new PdfRectangle(new Rectangle(e.PageBounds.X, e.PageBounds.Y, e.PageBounds.Height, e.PageBounds.Width).ToXRect(_pHelper.DpiResolution));
				}
				else
				{
					pdfPage.Orientation = PdfSharp.PageOrientation.Portrait;
					pdfPage.MediaBox = new PdfRectangle(e.PageBounds.ToXRect(_pHelper.DpiResolution));
				}
				// The previous page's graphics are released before a new surface is opened on the
				// new page.
				_pdfGraphics?.Dispose();
				_pdfGraphics = XGraphics.FromPdfPage(pdfPage);
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DocumentPrintPage")));
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DocumentPrintPage")));
			}
		}
		// The derived report receives wrapped arguments that carry the output type. Its Cancel and
		// HasMorePages flags are copied back to the real event below.
		var p = new EtatPrintPageEventArgs(e, PrintType);
		var noPage = false;
		// Pages are counted only before the first page of a run, with the first page's arguments.
		if (CurrentPageNumber == 0)
		{
			TotalPages = InternalCalculNombrePages(p);
			// A count of zero cancels the run without calling the page hook, so an empty report
			// prints no page.
			if (TotalPages == 0)
			{
				p.Cancel = true;
				noPage = true;
			}
		}
		if (!noPage)
		{
			// The number is incremented before the page is drawn, so the hook and PrintBasDePage
			// see 1 on the first page.
			CurrentPageNumber++;
			OnDocumentPrintPage(p);
		}
		// Copying the flags back lets the derived report stop the run or ask for more pages.
		// Without HasMorePages only one page is printed.
		e.Cancel = p.Cancel;
		e.HasMorePages = p.HasMorePages;
		// Recorded per page, so after Print returns it tells whether the last page cancelled the
		// run.
		_printCancelled = e.Cancel;
	}

	/// <summary>
	/// Occurs after printing is finished
	/// </summary>
	/// <param name="sender">L'Objet PrintDocument</param>
	/// <param name="e">Arguments</param>
	private void DocumentEndPrint(object sender, PrintEventArgs e)
	{
		// The derived hook runs first, while the PDF document is still intact.
		OnDocumentEndPrint(e);
		switch (PrintType)
		{
			// Prevent the method PrintAction/OnBeginPrint (In PrintDocument)
			// from killing the document created by PDFsharp.
			case EtatPrintType.Pdf:
			{
				e.Cancel = true;
				break;
			}
			case EtatPrintType.NonDefini:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DocumentEndPrint")));
			}
			case EtatPrintType.Gdi:
			{
				break;
			}
			default:
			{
				throw new InvalidOperationException(CB_Objets_Editions.BaseEtat_EtatPrintType_InvalidOperationException.ToFormatInvariant(PrintType, GiveFullMethodName("DocumentEndPrint")));
			}
		}
	}

	/// <summary>
	/// Occurs when the page setting should be determined
	/// </summary>
	/// <param name="sender">L'Objet PrintDocument</param>
	/// <param name="e">Arguments</param>
	private void DocumentQueryPageSettings(object sender, QueryPageSettingsEventArgs e)
	{
		// Page settings are left entirely to the derived report, which can change them before each
		// page.
		OnDocumentQueryPageSettings(e);
	}

	#endregion

	#region Printing

	/// <summary>
	/// Motorizes the printing part
	/// </summary>
	public void Imprimer()
	{
		// Marks the run as a single job around InnerImprimer, which does not change the mode
		// itself.
		MajModeTraitement(ModeTraitementEtat.Unitaire);
		InnerImprimer();
		MajModeTraitement(ModeTraitementEtat.NonDefini);
	}

	internal void SelectionneImprimante(string imprimante)
	{
		// Updates both the stored name and the document's settings. The initial printer captured
		// in the constructor is kept.
		ImprimanteSelectionnee = imprimante;
		Document.DefaultPageSettings.PrinterSettings.PrinterName = ImprimanteSelectionnee;
	}

	#endregion

	#region PDF printing

	/// <summary>
	/// Print in a PDF file
	/// </summary>
	/// <param name="pdfDocumentPath">Destination of the PDF file</param>
	public void ImprimerPdf(string pdfDocumentPath)
	{
		// The mode is set to Unitaire first. The early returns below leave it that way; only a
		// successful save resets it.
		MajModeTraitement(ModeTraitementEtat.Unitaire);
		PrintType = EtatPrintType.Pdf;
		// Cleared so that a document from an earlier run is never saved if this run does not
		// create a new one.
		_pdfDocument = null;
		if (!CheckDataIsValid())
		{
			return;
		}
		// A preview controller renders pages in memory, so no printer output is produced while the
		// PDF pages are built.
		Document.PrintController = new PreviewPrintController();
		Document.Print();
		// The file is written only when the run was not cancelled and BeginPrint created a PDF
		// document.
		if (_printCancelled || _pdfDocument == null)
		{
			return;
		}
		// Writes the PDF document to the given path.
		_pdfDocument.Save(pdfDocumentPath);
		MajModeTraitement(ModeTraitementEtat.NonDefini);
	}

	#endregion

	#region Print preview

	/// <summary>
	/// Print preview
	/// </summary>
	public void Apercu()
	{
		// Validation runs before any user interface is requested. Invalid data returns with the
		// mode still Unitaire.
		MajModeTraitement(ModeTraitementEtat.Unitaire);
		PrintType = EtatPrintType.Gdi;
		if (!CheckDataIsValid())
		{
			return;
		}
		// The print document is handed to whoever shows the preview. That handler triggers
		// printing, and with it the page events.
		var gdiPrintPreviewEventArgs = new GdiPrintPreviewEventArgs(Document);
		OnParentRequireGdiPrintPreviewUI(gdiPrintPreviewEventArgs);
		// A run cancelled during the preview, for example one with zero pages, returns without the
		// Handled check below.
		if (_printCancelled)
		{
			return;
		}
		MajModeTraitement(ModeTraitementEtat.NonDefini);
		// If no handler marked the request as handled, no preview exists, and
		// NotImplementedException is thrown.
		if (!gdiPrintPreviewEventArgs.Handled)
		{
			throw new NotImplementedException(CB_Objets_Editions.BaseEtat_Apercu_NotImplementedException);
		}
	}

	#endregion

	#region Internal processes

	/// <summary>
	/// Prepares print
	/// </summary>
	/// <param name="mode">Processing mode</param>
	protected internal void MajModeTraitement(ModeTraitementEtat mode)
	{
		// Only stores the mode. Derived reports read it through ModeTraitement.
		ModeTraitement = mode;
	}

	/// <summary>
	/// Runs all the treatment to the effective printing
	/// </summary>
	protected internal void InnerImprimer()
	{
		// InnerImprimer always prints through GDI to the printer, whatever PrintType and print
		// controller were left set to by an earlier PDF export.
		PrintType = EtatPrintType.Gdi;
		// A standard controller sends pages to the selected printer with no progress dialog.
		Document.PrintController = new StandardPrintController();
		// Each copy is a complete print run with its own BeginPrint and page count. With
		// NombreCopies 3 the document prints three times.
		for (var copieIndex = 1; copieIndex <= NombreCopies; copieIndex++)
		{
			try
			{
				// Validation runs again before every copy. The first failure stops the remaining
				// copies.
				if (!CheckDataIsValid())
				{
					break;
				}
				Document.Print();
				// Cancelling one run, for example when there are no pages, stops all later copies.
				if (_printCancelled)
				{
					break;
				}
			}
			catch (ArgumentException exc)
			{
				// An ArgumentException is shown to the user, and the loop continues with the next
				// copy. Other exceptions propagate to the caller.
				PromptUser.MessageException(exc);
			}
		}
	}

	#endregion

	#region Class PlacingHelper

	/// <summary>
	/// Holds the offset and resolution for the current page. GdiConvert adds the origin to
	/// positions, and PdfConvert applies that shift and then scales to PDF units with the
	/// resolution. Sizes are never shifted, only scaled.
	/// </summary>
	private sealed class PlacingHelper(Point origin, float dpiResolution)
	{
		/// <summary>Point where to start the printing</summary>
		public Point Origin { get; } = origin;

		/// <summary>The resolution of DPI per inch</summary>
		public float DpiResolution { get; } = dpiResolution;

		#region GDI conversion

		/// <summary>
		/// Adds the origin. With the GDI origin (0,0) this returns the same point.
		/// </summary>
		public Point GdiConvert(Point pt)
		{
			return new Point(pt.X + Origin.X, pt.Y + Origin.Y);
		}

		public PointF GdiConvert(PointF pt)
		{
			return new PointF(pt.X + Origin.X, pt.Y + Origin.Y);
		}

		/// <summary>
		/// The caller's path is translated in place and then returned, so converting one path twice
		/// shifts it twice.
		/// </summary>
		public GraphicsPath GdiConvert(GraphicsPath pa)
		{
			using (var matrix = new Matrix())
			{
				matrix.Translate(Origin.X, Origin.Y);
				pa.Transform(matrix);
			}
			return pa;
		}

		/// <summary>
		/// Only the location moves. The size is copied unchanged.
		/// </summary>
		public Rectangle GdiConvert(Rectangle rect)
		{
			return new Rectangle(GdiConvert(rect.Location), rect.Size);
		}

		public RectangleF GdiConvert(RectangleF rect)
		{
			return new RectangleF(GdiConvert(rect.Location), rect.Size);
		}

		/// <summary>
		/// The array overloads build new arrays of the same length and order, and leave the input
		/// untouched. An empty input gives an empty result.
		/// </summary>
		public Point[] GdiConvert(Point[] points)
		{
			var res = new List<Point>();
			for (var pointIndex = 0; pointIndex <= points.Length - 1; pointIndex++)
			{
				res.Add(GdiConvert(points[pointIndex]));
			}
			return res.ToArray();
		}

		public PointF[] GdiConvert(PointF[] points)
		{
			var res = new List<PointF>();
			for (var pointIndex = 0; pointIndex <= points.Length - 1; pointIndex++)
			{
				res.Add(GdiConvert(points[pointIndex]));
			}
			return res.ToArray();
		}

		public Rectangle[] GdiConvert(Rectangle[] rects)
		{
			var res = new List<Rectangle>();
			for (var rectIndex = 0; rectIndex <= rects.Length - 1; rectIndex++)
			{
				res.Add(GdiConvert(rects[rectIndex]));
			}
			return res.ToArray();
		}

		public RectangleF[] GdiConvert(RectangleF[] rects)
		{
			var res = new List<RectangleF>();
			for (var rectIndex = 0; rectIndex <= rects.Length - 1; rectIndex++)
			{
				res.Add(GdiConvert(rects[rectIndex]));
			}
			return res.ToArray();
		}

		#endregion

		#region PDF Conversions

		/// <summary>
		/// The point is shifted by the origin, then scaled with the resolution by the XPoint
		/// extension.
		/// </summary>
		public XPoint PdfConvert(Point pt)
		{
			var converted = GdiConvert(pt);
			return converted.ToXPoint(DpiResolution);
		}

		public XPoint PdfConvert(PointF pt)
		{
			var converted = GdiConvert(pt);
			return converted.ToXPoint(DpiResolution);
		}

		/// <summary>
		/// The path's fill mode is copied, and its points are converted and added as one chain of
		/// straight lines.
		/// </summary>
		public XGraphicsPath PdfConvert(GraphicsPath pa)
		{
			var xf = new XGraphicsPath();
			xf.FillMode = pa.FillMode.ToXFillMode();
			xf.AddLines(PdfConvert(pa.PathPoints));
			return xf;
		}

		/// <summary>
		/// The location is shifted and scaled. The size is only scaled, since a width or height is
		/// unaffected by an offset.
		/// </summary>
		public XRect PdfConvert(Rectangle rect)
		{
			var converted = GdiConvert(rect.Location);
			return new XRect(converted.ToXPoint(DpiResolution), rect.Size.ToXSize(DpiResolution));
		}

		public XRect PdfConvert(RectangleF rect)
		{
			var converted = GdiConvert(rect.Location);
			return new XRect(converted.ToXPoint(DpiResolution), rect.Size.ToXSize(DpiResolution));
		}

		/// <summary>
		/// The array overloads convert element by element into new XPoint or XRect arrays, in the
		/// same order.
		/// </summary>
		public XPoint[] PdfConvert(Point[] points)
		{
			var res = new List<XPoint>();
			for (var pointIndex = 0; pointIndex <= points.Length - 1; pointIndex++)
			{
				res.Add(PdfConvert(points[pointIndex]));
			}
			return res.ToArray();
		}

		public XPoint[] PdfConvert(PointF[] points)
		{
			var res = new List<XPoint>();
			for (var pointIndex = 0; pointIndex <= points.Length - 1; pointIndex++)
			{
				res.Add(PdfConvert(points[pointIndex]));
			}
			return res.ToArray();
		}

		public XRect[] PdfConvert(Rectangle[] rects)
		{
			var res = new List<XRect>();
			for (var rectIndex = 0; rectIndex <= rects.Length - 1; rectIndex++)
			{
				res.Add(PdfConvert(rects[rectIndex]));
			}
			return res.ToArray();
		}

		public XRect[] PdfConvert(RectangleF[] rects)
		{
			var res = new List<XRect>();
			for (var rectIndex = 0; rectIndex <= rects.Length - 1; rectIndex++)
			{
				res.Add(PdfConvert(rects[rectIndex]));
			}
			return res.ToArray();
		}

		#endregion
	}

	#endregion

	#endregion
}
