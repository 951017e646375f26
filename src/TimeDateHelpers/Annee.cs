namespace GallaTor.TimeDateHelpers;

/// <summary>
/// Une année.
/// </summary>
public sealed class Annee(int valeur)
{
    public int Valeur { get; } = valeur;
}
