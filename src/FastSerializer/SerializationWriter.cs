using System.Collections;
using System.Text;

namespace GallaTor.FastSerializer;

/// <summary>
/// Ecrit des valeurs de façon compacte : les entiers "optimisés" par groupes de 7 bits (de 0 à 127
/// sur un octet), les chaînes et les types avec un marqueur de null.
/// </summary>
public sealed class SerializationWriter
{
    #region Champs privés

    private readonly MemoryStream _stream = new();
    private readonly BinaryWriter _writer;

    #endregion

    #region Constructeurs

    public SerializationWriter()
    {
        _writer = new BinaryWriter(_stream, Encoding.UTF8);
    }

    #endregion

    #region Méthodes

    /// <summary>
    /// Retourne les octets écrits.
    /// </summary>
    public byte[] ToArray()
    {
        _writer.Flush();
        return _stream.ToArray();
    }

    public void Write(bool value)
    {
        _writer.Write(value);
    }

    public void Write(byte value)
    {
        _writer.Write(value);
    }

    public void WriteOptimized(int value)
    {
        _writer.Write7BitEncodedInt(value);
    }

    public void WriteOptimized(short value)
    {
        _writer.Write7BitEncodedInt(value);
    }

    public void WriteOptimized(string value)
    {
        _writer.Write(value is not null);
        if (value is not null)
        {
            _writer.Write(value);
        }
    }

    public void WriteOptimized(DateTime value)
    {
        _writer.Write(value.ToBinary());
    }

    public void WriteOptimized(Type value)
    {
        WriteOptimized(value?.AssemblyQualifiedName);
    }

    public void WriteNullable(DateTime? value)
    {
        _writer.Write(value.HasValue);
        if (value.HasValue)
        {
            WriteOptimized(value.Value);
        }
    }

    /// <summary>
    /// Ecrit null, un <see cref="SerializableObject"/> (son type puis ses données), une collection
    /// de tels objets ou une valeur simple (entier, chaîne).
    /// </summary>
    public void WriteObject(object value)
    {
        switch (value)
        {
            case null:
                Write((byte)SerializedType.Null);
                break;
            case SerializableObject serializable:
                Write((byte)SerializedType.SerializableObject);
                WriteOptimized(serializable.GetType());
                var data = serializable.SerializeOwnedData(null);
                WriteOptimized(data.Length);
                _writer.Write(data);
                break;
            case ICollection collection:
                Write((byte)SerializedType.Collection);
                WriteOptimized(collection.GetType());
                WriteOptimized(collection.Count);
                foreach (var item in collection)
                {
                    WriteObject(item);
                }
                break;
            case int entier:
                Write((byte)SerializedType.Int32);
                WriteOptimized(entier);
                break;
            case string chaine:
                Write((byte)SerializedType.String);
                _writer.Write(chaine);
                break;
            default:
                throw new NotSupportedException(value.GetType().FullName);
        }
    }

    #endregion
}

/// <summary>
/// Marqueur écrit devant chaque objet par <see cref="SerializationWriter.WriteObject"/>.
/// </summary>
internal enum SerializedType : byte
{
    Null = 0,
    SerializableObject = 1,
    Collection = 2,
    Int32 = 3,
    String = 4
}
