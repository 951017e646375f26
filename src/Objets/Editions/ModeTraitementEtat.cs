/*
 * Whether a report is processed for a single item or for several items.
 */
using System;

namespace GallaTor.Objets.Editions
{
    public enum ModeTraitementEtat
    {
        [Obsolete()]
        NonDefini = 0,
        Unitaire = 1,
        Multiples = 2
    }
}
