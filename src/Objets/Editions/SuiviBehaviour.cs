/*
 * Whether answer tracking follows the user's choice or is forced off or on.
 */
namespace GallaTor.Objets.Editions
{
    public enum SuiviBehaviour
    {
        SelonChoixUtilisateur = 0,
        ForceFalse = 1,
        ForceTrue = 2
    }
}
