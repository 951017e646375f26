using System.Diagnostics;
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
    /// Nombre de fichiers écrits par l'imprimante dans ~/PDF, une fois sa file vidée.
    /// </summary>
    public static int TravauxImprimes()
    {
        for (var essai = 0; essai < 120 && TravauxEnAttente(); essai++)
        {
            Thread.Sleep(500);
        }
        var dossier = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
        return Directory.Exists(dossier) ? Directory.GetFiles(dossier, "*.pdf").Length : 0;
    }

    private static bool TravauxEnAttente()
    {
        using var lpstat = Process.Start(new ProcessStartInfo("lpstat", ["-o", Imprimante]) { RedirectStandardOutput = true });
        var sortie = lpstat.StandardOutput.ReadToEnd();
        lpstat.WaitForExit();
        return sortie.Trim().Length > 0;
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

/// <summary>
/// Vérifications communes.
/// </summary>
internal static class Verifie
{
    /// <summary>
    /// Les messages écrits sur la console, dans l'ordre, chacun en fin de sa ligne.
    /// </summary>
    public static void Messages(SortieConsole console, params string[] messages)
    {
        Assert.Equal(messages.Length, console.Lignes.Length);
        for (var index = 0; index < messages.Length; index++)
        {
            Assert.EndsWith(messages[index], console.Lignes[index]);
        }
    }
}

/// <summary>
/// Test qui écrit ses fichiers dans un dossier temporaire à lui.
/// </summary>
public abstract class TestAvecDossier : IDisposable
{
    protected string Dossier { get; } = Directory.CreateTempSubdirectory("gallator").FullName;

    public void Dispose()
    {
        Directory.Delete(Dossier, true);
    }
}
