using System;
using System.Collections.Generic;
using System.IO;

using ProtoBuf;
using ProtoBuf.Meta;

/// <summary>
/// The serializer half of AOTDataConfig. The keys are those of the knownTypes table; the field work
/// (nested messages, repeated fields, byte[] fields, enums) is handed on to protobuf-net's runtime
/// model, which knows exactly the table's types.
/// </summary>
public sealed partial class AOTDataConfig : TypeModel
{
    /// <summary>
    /// Built on first use, after the static constructor has filled the table.
    /// </summary>
    private static class FieldModel
    {
        public static readonly Type[] types = BuildTypes();
        public static readonly RuntimeTypeModel model = Build();

        private static Type[] BuildTypes()
        {
            Type[] result = new Type[knownTypes.Count];
            foreach (KeyValuePair<Type, int> pair in knownTypes)
            {
                result[pair.Value] = pair.Key;
            }
            return result;
        }

        private static RuntimeTypeModel Build()
        {
            RuntimeTypeModel result = RuntimeTypeModel.Create();
            result.AutoAddMissingTypes = false;
            foreach (Type type in types)
            {
                result.Add(type, true);
            }
            return result;
        }
    }

    protected override int GetKeyImpl(Type type)
    {
        int key;
        return knownTypes.TryGetValue(type, out key) ? key : -1;
    }

    /// <summary>
    /// The runtime model writes the message into a buffer of its own, nested messages included;
    /// its fields are then copied into the caller's writer as they stand.
    /// </summary>
    protected override void Serialize(int key, object value, ProtoWriter dest)
    {
        MemoryStream body = new MemoryStream();
        FieldModel.model.Serialize(body, value);
        body.Position = 0;
        using (ProtoReader source = ProtoReader.Create(body, FieldModel.model, null, body.Length))
        {
            CopyFields(source, dest);
        }
    }

    /// <summary>
    /// The message's fields are copied out of the caller's reader into a buffer that the runtime
    /// model then reads into value (or a new instance of the table's type).
    /// </summary>
    protected override object Deserialize(int key, object value, ProtoReader source)
    {
        MemoryStream body = new MemoryStream();
        using (ProtoWriter dest = ProtoWriter.Create(body, FieldModel.model, null))
        {
            CopyFields(source, dest);
            dest.Close();
        }
        body.Position = 0;
        return FieldModel.model.Deserialize(body, value, FieldModel.types[key]);
    }

    private static void CopyFields(ProtoReader source, ProtoWriter dest)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            WireType wireType = source.WireType;
            switch (wireType)
            {
                case WireType.Variant:
                case WireType.Fixed64:
                    ProtoWriter.WriteFieldHeader(field, wireType, dest);
                    ProtoWriter.WriteInt64(source.ReadInt64(), dest);
                    break;
                case WireType.Fixed32:
                    ProtoWriter.WriteFieldHeader(field, wireType, dest);
                    ProtoWriter.WriteInt32(source.ReadInt32(), dest);
                    break;
                case WireType.String:
                    ProtoWriter.WriteFieldHeader(field, wireType, dest);
                    ProtoWriter.WriteBytes(ProtoReader.AppendBytes(null, source), dest);
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
    }
}
