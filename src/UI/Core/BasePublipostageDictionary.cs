using System.Collections.Generic;

namespace GallaTor.UI.Core;

/// <summary>
/// <para>
/// Dictionnaire associant les codes modèles (valeur deviinée à partir du nom de la classe)
/// aux types des classes.<br/>
/// En cas de nouveau modèle, il doit être ajouté au dictionnaire via la méthode <b>Initialize</b>
/// (généralement lors de l'initialisation d'un module).
/// </para>
/// </summary>
/// <seealso cref="Dictionary{TKey, TValue}" />
[Serializable]
public abstract class BasePublipostageDictionary : Dictionary<string, Type>
{
    /// <summary>
    /// Constructeur par défaut
    /// </summary>
    protected BasePublipostageDictionary()
    {

    }

    /// <summary>
    /// Constructeur spécifiant les données sérialisées
    /// </summary>
    /// <param name="info">Serialization information.</param>
    /// <param name="context">Streaming context.</param>
    [Obsolete(DiagnosticId = "SYSLIB0051")]
    protected BasePublipostageDictionary(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        : base(info, context)
    {
    }
}
