namespace GallaTor.Hosting;

/// <summary>
/// Paramètres de l'application lus par les éditions.
/// </summary>
public interface IBaseAppSettings
{
    /// <summary>
    /// Indique si les éditions sont historisées.
    /// </summary>
    bool HistorisationEnabled { get; }

    /// <summary>
    /// Indique si les documents sont envoyés à l'imprimante.
    /// </summary>
    bool PrintingEnabled { get; }
}

/// <summary>
/// Paramètres de l'application : historisation et impression actives sauf si on les désactive.
/// </summary>
public class BaseAppSettings : IBaseAppSettings
{
    public bool HistorisationEnabled { get; set; } = true;

    public bool PrintingEnabled { get; set; } = true;
}
