/*
 * Lifecycle states of a printed document; the zero default is the obsolete Error value.
 */
using System;

namespace GallaTor.Objets.Editions
{
    public enum DocumentState
    {
        [Obsolete()]
        Error = 0,
        Closed = 1,
        WaitingData = 2,
        PrintReady = 3,
        Printed = 4,
        BypassPrint = 5,
        PrintBypassed = 6
    }
}
