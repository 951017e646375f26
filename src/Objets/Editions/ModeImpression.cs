/*
 * Printing mode that distinguishes the initial letter from a relance letter.
 */
namespace GallaTor.Objets.Editions
{
    public enum ModeImpression
    {
        NonDéfini = 0,
        CourrierInitial = 1,
        RelanceCourrier = 2
    }
}
