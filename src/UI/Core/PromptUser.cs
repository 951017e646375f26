namespace GallaTor.UI.Core;

/// <summary>
/// Messages à l'utilisateur. Sans système de fenêtres ici, chacun est écrit sur une ligne de la
/// console : sa nature, son titre et son message.
/// </summary>
public static class PromptUser
{
    public static void MessageInformation(string titre, string message)
    {
        Console.WriteLine($"Information: {titre}: {message}");
    }

    public static void MessageWarning(string titre, string message)
    {
        Console.WriteLine($"Avertissement: {titre}: {message}");
    }

    public static void MessageCritical(string titre, string message)
    {
        Console.WriteLine($"Erreur: {titre}: {message}");
    }

    public static void MessageException(Exception ex)
    {
        ArgumentNullException.ThrowIfNull(ex);
        Console.WriteLine($"Exception: {ex.GetType().Name}: {ex.Message}");
    }
}
