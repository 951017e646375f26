using System.Runtime.CompilerServices;
using GallaTor.Hosting;
using GallaTor.Stubs;
using PdfSharp.Fonts;

// L'imprimante CUPS, la console et les polices sont partagées : les tests s'exécutent un à un.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GallaTor.Tests;

/// <summary>
/// Ce qu'une application met en place avant ses éditions.
/// </summary>
internal static class Environnement
{
    /// <summary>
    /// La file CUPS qui tient lieu d'imprimante : ses travaux arrivent en PDF dans ~/PDF.
    /// </summary>
    public const string Imprimante = "PDF";

    [ModuleInitializer]
    internal static void Initialiser()
    {
        GlobalFontSettings.FontResolver = FontConfigFontResolver.Instance;
    }

    public static IServiceProvider Services(BaseAppSettings parametres = null)
    {
        return new ServiceCollection()
            .AddSingleton<IBaseAppSettings>(parametres ?? new BaseAppSettings())
            .BuildServiceProvider();
    }

    /// <summary>
    /// Nombre de fichiers écrits par l'imprimante dans ~/PDF.
    /// </summary>
    public static int TravauxImprimes()
    {
        var dossier = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
        return Directory.Exists(dossier) ? Directory.GetFiles(dossier, "*.pdf").Length : 0;
    }

    /// <summary>
    /// Attend que ~/PDF compte au moins <paramref name="attendus"/> fichiers.
    /// </summary>
    public static int AttendreTravaux(int attendus)
    {
        for (var essai = 0; essai < 120 && TravauxImprimes() < attendus; essai++)
        {
            Thread.Sleep(500);
        }
        return TravauxImprimes();
    }
}

/// <summary>
/// Capture les messages que PromptUser écrit sur la console.
/// </summary>
internal sealed class SortieConsole : IDisposable
{
    private readonly TextWriter _precedente = Console.Out;
    private readonly StringWriter _capture = new();

    public SortieConsole()
    {
        Console.SetOut(_capture);
    }

    public string Texte => _capture.ToString();

    public string[] Lignes => Texte.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);

    public void Dispose()
    {
        Console.SetOut(_precedente);
    }
}
