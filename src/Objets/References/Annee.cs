namespace GallaTor.Objets.References;

/// <summary>
/// Une année de référence.
/// </summary>
public sealed class Annee(int valeur)
{
    public int Valeur { get; } = valeur;
}
