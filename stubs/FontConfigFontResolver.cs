// Stand-in: on Windows, PDFsharp reads its fonts from the Windows font folder by itself. Off
// Windows it finds none, so this resolver asks fontconfig (fc-match) for the file of a family with
// its bold and italic styles and hands PDFsharp that file's bytes.
using System.Diagnostics;
using PdfSharp.Fonts;

namespace GallaTor.Stubs;

/// <summary>
/// Résout les polices de PDFsharp par fontconfig ; le nom de face retourné est le chemin du fichier.
/// </summary>
public sealed class FontConfigFontResolver : IFontResolver
{
    /// <summary>
    /// L'instance unique, à donner à chaque affectation de GlobalFontSettings.FontResolver.
    /// </summary>
    public static FontConfigFontResolver Instance { get; } = new();

    public FontResolverInfo? ResolveTypeface(string familyName, bool bold, bool italic)
    {
        var pattern = familyName + (bold ? ":bold" : string.Empty) + (italic ? ":italic" : string.Empty);
        var startInfo = new ProcessStartInfo("fc-match", ["--format=%{file}", pattern]) { RedirectStandardOutput = true };
        using var process = Process.Start(startInfo)!;
        var file = process.StandardOutput.ReadToEnd().Trim();
        process.WaitForExit();
        return process.ExitCode == 0 && File.Exists(file) ? new FontResolverInfo(file) : null;
    }

    public byte[]? GetFont(string faceName)
    {
        return File.ReadAllBytes(faceName);
    }
}
