/*
 * Event data for a page-numbering overflow, carrying the current page and the total page count,
 * both fixed at construction.
 */
namespace GallaTor.Objets.Editions
{
    public sealed class EtatPageNumberingOverflowEventArgs : EventArgs
    {
        public EtatPageNumberingOverflowEventArgs(int pageCourante, int totalPages)
        {
            PageCourante = pageCourante;
            TotalPages = totalPages;
        }

        public int PageCourante { get; private set; }
        public int TotalPages { get; private set; }
    }
}
