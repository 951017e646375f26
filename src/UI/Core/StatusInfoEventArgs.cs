namespace GallaTor.UI.Core;

/// <summary>
/// Message de statut à afficher, avec son icône.
/// </summary>
public sealed class StatusInfoEventArgs(FormIcons icone, string message) : EventArgs
{
    public FormIcons Icone { get; } = icone;
    public string Message { get; } = message;
}

/// <summary>
/// Valeur transmise à la barre de progression : son maximum à l'initialisation, sa position
/// ensuite.
/// </summary>
public sealed class ProgressBarEventArgs(int valeur) : EventArgs
{
    public int Valeur { get; } = valeur;
}
