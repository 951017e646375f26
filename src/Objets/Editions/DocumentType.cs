/*
 * Kinds of document; EtatDotNet is the only member not marked obsolete.
 */
using System;

namespace GallaTor.Objets.Editions
{
    [CLSCompliant(true)]
    public enum DocumentType
    {
        [Obsolete()]
        NonDefini = 0,
        [Obsolete()]
        WordDocument = 1,
        EtatDotNet = 2
    }
}
