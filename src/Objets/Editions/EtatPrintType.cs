/*
 * Output back-ends for a report, GDI or PDF; zero is obsolete.
 */
using System;

namespace GallaTor.Objets.Editions
{
    public enum EtatPrintType
    {
        [Obsolete()]
        NonDefini = 0,
        Gdi = 1,
        Pdf = 2
    }
}
