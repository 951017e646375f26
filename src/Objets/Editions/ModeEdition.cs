/*
 * Edition mode of a history entry, Masse or Ponctuelle, with zero meaning undefined.
 */
namespace GallaTor.Objets.Editions
{
    public enum ModeEdition
    {
        NonDefini = 0,
        Masse = 1,
        Ponctuelle = 2
    }
}
