/*
 * Maps three protocol types to the ProtoBuf wire format by hand. Each known type gets an integer
 * key from its position in knownTypes, and the Serialize and Deserialize overrides switch on that
 * key to pick a static Write or Read. OperationResponse carries one ResponseCode in field 1, and
 * Signature carries a player id, device bytes and a client version in fields 1 to 3. The object
 * readers loop over field headers, create their target lazily and keep unknown fields as extension
 * data, and the object writers append that data back. Keys come from array order, so the array and
 * the switch cases must change together.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace Elsarex.Common.Protocol
{

    /// <summary>
    /// A TypeModel subclass that handles exactly the three types listed in its constructor; any
    /// other type gets key -1.
    /// </summary>
    public sealed class CommonSerializer : global::ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// The position of a type in this array is its key: OperationResponse is 0, ResponseCode is
        /// 1 and Signature is 2, which must match the case labels below.
        /// </summary>
        private readonly global::System.Type[] knownTypes;

        public CommonSerializer()
        {
            knownTypes = new global::System.Type[]
            {
                typeof(Elsarex.Common.Protocol.OperationResponse),
                typeof(Elsarex.Common.Protocol.ResponseCode),
                typeof(Elsarex.Common.Protocol.Signature)
            };
        }

        /// <summary>
        /// Array.IndexOf returns -1 for a type not in knownTypes, which tells the base model that
        /// the type is unknown.
        /// </summary>
        protected override int GetKeyImpl(global::System.Type type)
            => global::System.Array.IndexOf(knownTypes, type);

        /// <summary>
        /// Casts value to the type for the key, so the key and value must agree or the cast throws.
        /// </summary>
        protected override void Serialize(int key, object value, global::ProtoBuf.ProtoWriter dest)
        {
            switch (key)
            {
                case 0:
                    Write((Elsarex.Common.Protocol.OperationResponse)value, dest);
                    return;
                case 1:
                    Write((Elsarex.Common.Protocol.ResponseCode)value, dest);
                    return;
                case 2:
                    Write((Elsarex.Common.Protocol.Signature)value, dest);
                    return;
                // An unmatched key writes nothing and returns without an error.
                default:
                    return;
            }
        }

        /// <summary>
        /// value may be an existing instance to fill in, or null so the matching Read creates one.
        /// </summary>
        protected override object Deserialize(int key, object value, global::ProtoBuf.ProtoReader source)
        {
            switch (key)
            {
                case 0:
                    return Read((Elsarex.Common.Protocol.OperationResponse)value, source);
                case 1:
                    return ReadResponseCode(value, source);
                case 2:
                    return Read((Elsarex.Common.Protocol.Signature)value, source);
                // An unmatched key yields null rather than an exception.
                default:
                    return null;
            }
        }

        /// <summary>
        /// ResponseCode is an enum, so a null value cannot be unboxed; null is replaced by the
        /// enum's default before the typed Read is called.
        /// </summary>
        internal static object ReadResponseCode(object value, global::ProtoBuf.ProtoReader source)
        {
            if (value != null)
            {
                return Read((Elsarex.Common.Protocol.ResponseCode)value, source);
            }
            return Read(default(Elsarex.Common.Protocol.ResponseCode), source);
        }

        static void Write(Elsarex.Common.Protocol.OperationResponse obj, global::ProtoBuf.ProtoWriter dest)
        {
            // Only the exact type is accepted: a subclass instance throws, because this writer
            // only knows the declared type's fields.
            if(obj.GetType() != typeof(Elsarex.Common.Protocol.OperationResponse))  ThrowUnexpectedSubtype(typeof(Elsarex.Common.Protocol.OperationResponse), obj.GetType());
            var __typed_value = obj.responseCode;
            // The enum is always written as field 1, as a varint holding the value cast to int.
            // The switch lets only the four named members through and throws for any other value.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            switch (__typed_value)
            {
                case ResponseCode.RESPONSE_OK:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)__typed_value, dest);
                    break;
                case ResponseCode.INVALID_PARAMETER:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)__typed_value, dest);
                    break;
                case ResponseCode.ACCESS_DENIED:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)__typed_value, dest);
                    break;
                case ResponseCode.SERVER_ERROR:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)__typed_value, dest);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, __typed_value);
                    break;
            }

            // Writes back any unknown fields that an earlier Read kept on this object, so they
            // survive a round trip.
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
        }

        static Elsarex.Common.Protocol.OperationResponse Read(Elsarex.Common.Protocol.OperationResponse obj, global::ProtoBuf.ProtoReader source)
        {
            int field;
            // Reading stops when ReadFieldHeader returns zero or less, which marks the end of this
            // message. If field 1 repeats, the last value wins.
            while ((field = source.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        {
                            // The object is created on the first field it needs, and NoteObject
                            // registers the new instance with the reader.
                            if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new Elsarex.Common.Protocol.OperationResponse(), source); }
                            var tmp = obj;
                            var __typed_value = source.ReadInt32();
                            // Only the wire values 200, 400, 401 and 500 map to a member. Any
                            // other integer throws instead of leaving a raw number in the enum.
                            switch (__typed_value)
                            {
                                case 200: tmp.responseCode = ResponseCode.RESPONSE_OK; break;
                                case 400: tmp.responseCode = ResponseCode.INVALID_PARAMETER; break;
                                case 401: tmp.responseCode = ResponseCode.ACCESS_DENIED; break;
                                case 500: tmp.responseCode = ResponseCode.SERVER_ERROR; break;
                                default: source.ThrowEnumException(typeof(ResponseCode), __typed_value); break;
                            }

                        }
                        break;
                    // Unknown field numbers are kept as extension data on the object instead of
                    // being dropped.
                    default:
                        if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new Elsarex.Common.Protocol.OperationResponse(), source); }
                        source.AppendExtensionData(obj);
                        break;
                }
            }

            // An empty message still returns a new, registered instance, so callers never get null
            // from this method.
            if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new Elsarex.Common.Protocol.OperationResponse(), source); }
            return obj;
        }

        /// <summary>
        /// Uses the same field 1 varint layout and the same four-member check as the responseCode
        /// field of OperationResponse.
        /// </summary>
        static void Write(Elsarex.Common.Protocol.ResponseCode obj, global::ProtoBuf.ProtoWriter dest)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            switch (obj)
            {
                case ResponseCode.RESPONSE_OK:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, dest);
                    break;
                case ResponseCode.INVALID_PARAMETER:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, dest);
                    break;
                case ResponseCode.ACCESS_DENIED:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, dest);
                    break;
                case ResponseCode.SERVER_ERROR:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, dest);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj);
                    break;
            }
        }

        /// <summary>
        /// Reads a single Int32 at the reader's current position and does not loop over field
        /// headers. The result starts at the enum default and is set only by one of the four known
        /// wire values.
        /// </summary>
        static Elsarex.Common.Protocol.ResponseCode Read(Elsarex.Common.Protocol.ResponseCode obj, global::ProtoBuf.ProtoReader source)
        {
            Elsarex.Common.Protocol.ResponseCode result = default;
            var __typed_value = source.ReadInt32();
            switch (__typed_value)
            {
                case 200: result = ResponseCode.RESPONSE_OK; break;
                case 400: result = ResponseCode.INVALID_PARAMETER; break;
                case 401: result = ResponseCode.ACCESS_DENIED; break;
                case 500: result = ResponseCode.SERVER_ERROR; break;
                default: source.ThrowEnumException(typeof(ResponseCode), __typed_value); break;
            }

            return result;
        }

        static void Write(Elsarex.Common.Protocol.Signature obj, global::ProtoBuf.ProtoWriter dest)
        {
            // The same exact-type check as for OperationResponse applies here.
            if(obj.GetType() != typeof(Elsarex.Common.Protocol.Signature))  ThrowUnexpectedSubtype(typeof(Elsarex.Common.Protocol.Signature), obj.GetType());
            var val1 = obj.playerId;
            // playerId is always written, even when it is zero. deviceSecureId and clientVersion
            // are written only when they are not null.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(val1, dest);
            var val2 = obj.deviceSecureId;
            if (val2 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteBytes(val2, dest);
            }
            var val3 = obj.clientVersion;
            if (val3 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(val3, dest);
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
        }

        static Elsarex.Common.Protocol.Signature Read(Elsarex.Common.Protocol.Signature obj, global::ProtoBuf.ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        {
                            if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new Elsarex.Common.Protocol.Signature(), source); }
                            obj.playerId = source.ReadInt64();
                        }
                        break;
                    case 2:
                        {
                            if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new Elsarex.Common.Protocol.Signature(), source); }
                            var tmp = obj;
                            // Passing the current array lets ProtoReader.AppendBytes add incoming
                            // bytes to it, so a repeated field 2 gets concatenated. A null result
                            // leaves the existing value in place.
                            var val2 = global::ProtoBuf.ProtoReader.AppendBytes(obj.deviceSecureId, source);
                            if (val2 != null) { tmp.deviceSecureId = val2; }
                        }
                        break;
                    case 3:
                        {
                            if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new Elsarex.Common.Protocol.Signature(), source); }
                            var tmp = obj;
                            var val3 = source.ReadString();
                            // A null read leaves the previous clientVersion unchanged. Otherwise,
                            // as with the other fields, a later occurrence replaces an earlier
                            // one.
                            if (val3 != null) { tmp.clientVersion = val3; }
                        }
                        break;
                    default:
                        if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new Elsarex.Common.Protocol.Signature(), source); }
                        source.AppendExtensionData(obj);
                        break;
                }
            }

            // As in the OperationResponse reader, an empty message still produces a new Signature.
            if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new Elsarex.Common.Protocol.Signature(), source); }
            return obj;
        }


    }
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
