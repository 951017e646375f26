/*
 * Document model numbers one to nine, with zero meaning undefined; each value matches its numeric
 * suffix.
 */
namespace GallaTor.Objets.Editions
{
    public enum NumeroModeleDocument
    {
        NonDefini = 0,
        Modele1 = 1,
        Modele2 = 2,
        Modele3 = 3,
        Modele4 = 4,
        Modele5 = 5,
        Modele6 = 6,
        Modele7 = 7,
        Modele8 = 8,
        Modele9 = 9
    }
}
