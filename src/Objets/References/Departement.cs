namespace GallaTor.Objets.References;

/// <summary>
/// Un département, par son code.
/// </summary>
public sealed class Departement(string code)
{
    public string Code { get; } = code;
}
