/*
 * Which pass a document belongs to: initial, relance, or a reedition of either.
 */
using System;

namespace GallaTor.Objets.Editions
{
    public enum ModeEditionDocument
    {
        [Obsolete()]
        NonDefini = 0,
        EditInitiale = 1,
        ReeditionEditInitiale = 2,
        Relance = 3,
        ReeditionRelance = 4
    }
}
