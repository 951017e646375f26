/*
 * Identifies a document group by model code and title, with reedition and listing flags.
 */
namespace GallaTor.Objets.Editions
{
    public interface ICapaciteGroupeDocument
    {
        int CodeModele { get; }

        string Titre { get; }

        bool HasReedition { get; }

        bool ShowInList { get; }
    }
}
