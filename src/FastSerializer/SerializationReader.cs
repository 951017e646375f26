/*
 * Reads back the values that SerializationWriter put into one byte array. Every method consumes
 * the next bytes of the single shared BinaryReader, so calls must mirror the writer's calls in the
 * same order, or every later read is misaligned. Strings, types and nullable dates carry a leading
 * presence flag. ReadObject switches on a one-byte SerializedType marker and calls itself for each
 * collection item.
 */
using System.Collections;
using System.Reflection;
using System.Text;

namespace GallaTor.FastSerializer;

/// <summary>
/// Relit, dans le même ordre, les valeurs écrites par <see cref="SerializationWriter"/>.
/// </summary>
public sealed class SerializationReader
{
    #region Champs privés

    private readonly BinaryReader _reader;

    #endregion

    #region Constructeurs

    public SerializationReader(byte[] data)
    {
        ArgumentNullException.ThrowIfNull(data);
        // UTF-8 matches the writer's encoding, so string lengths and bytes decode the same way.
        _reader = new BinaryReader(new MemoryStream(data), Encoding.UTF8);
    }

    #endregion

    #region Méthodes

    public bool ReadBoolean()
    {
        return _reader.ReadBoolean();
    }

    public byte ReadByte()
    {
        return _reader.ReadByte();
    }

    public int ReadOptimizedInt32()
    {
        // Values are stored in 7-bit groups: 0 to 127 take one byte, and 300 takes two bytes, 0xAC
        // then 0x02.
        return _reader.Read7BitEncodedInt();
    }

    public string ReadOptimizedString()
    {
        // A false flag means the writer was given null.
        return _reader.ReadBoolean() ? _reader.ReadString() : null;
    }

    public DateTime ReadOptimizedDateTime()
    {
        return DateTime.FromBinary(_reader.ReadInt64());
    }

    public Type ReadOptimizedType()
    {
        var name = ReadOptimizedString();
        // The stored name is assembly-qualified, and throwOnError makes an unresolvable name throw
        // instead of returning null.
        return name is null ? null : Type.GetType(name, throwOnError: true);
    }

    public DateTime? ReadNullableDateTime()
    {
        return _reader.ReadBoolean() ? ReadOptimizedDateTime() : null;
    }

    /// <summary>
    /// Relit un objet écrit par <see cref="SerializationWriter.WriteObject"/>. Un
    /// <see cref="SerializableObject"/> est recréé par son constructeur de désérialisation.
    /// </summary>
    public object ReadObject()
    {
        switch ((SerializedType)ReadByte())
        {
            case SerializedType.Null:
                return null;
            case SerializedType.SerializableObject:
                var type = ReadOptimizedType();
                // A length prefix, then exactly that many bytes holding the object's own data.
                var data = _reader.ReadBytes(ReadOptimizedInt32());
#pragma warning disable SYSLIB0050 // Le type ou le membre est obsolète
                var info = new SerializationInfo(type, new FormatterConverter());
#pragma warning restore SYSLIB0050
                // This is the key that the SerializableObject deserialization constructor reads
                // its bytes from.
                info.AddValue(SerializableObject.DonneesSerialisees, data);
                // The non-public flag lets the protected (SerializationInfo, StreamingContext)
                // constructor be found; a type without one throws here.
                return Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                                                [info, default(StreamingContext)], null);
            case SerializedType.Collection:
                // The type needs a parameterless constructor and must implement IList; each item
                // is read recursively.
                var collection = (IList)Activator.CreateInstance(ReadOptimizedType(), nonPublic: true);
                for (int i = 0, count = ReadOptimizedInt32(); i < count; i++)
                {
                    collection.Add(ReadObject());
                }
                return collection;
            case SerializedType.Int32:
                return ReadOptimizedInt32();
            case SerializedType.String:
                return _reader.ReadString();
            default:
                // An unknown marker byte, for example from reads out of step with the writer, ends
                // in this exception.
                throw new SerializationException();
        }
    }

    #endregion
}
