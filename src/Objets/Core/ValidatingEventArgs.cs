namespace GallaTor.Objets.Core;

/// <summary>
/// Arguments de la validation d'une entité : Validated part à true et chaque niveau peut le
/// passer à false.
/// </summary>
public sealed class ValidatingEventArgs : EventArgs
{
    public ValidatingEventArgs()
    {
        Validated = true;
    }

    public bool Validated { get; set; }
}
