/*
 * Converts several protocol message types to and from protobuf wire format using protobuf-net's
 * ProtoWriter and ProtoReader. Each Write method checks the exact runtime type, emits fields in
 * ascending number order (skipping some when null or default), and nests sub-messages between
 * StartSubItem and EndSubItem. Each Read method loops over field headers, creates its target
 * object lazily, and returns a non-null instance even when the input holds no fields. Enum fields
 * are translated through explicit switches, so an unlisted value raises an error on both the write
 * and read side. Unrecognised fields are stored as extension data on read and appended again on
 * write, so they survive a round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class PrecompiledSerializer : TypeModel {
    /// <summary>
    /// Reads a CUpdatePowerup from the current message or sub-item. If obj is non-null, decoded
    /// fields are merged into it; otherwise an instance is created. Field 1 carries the response
    /// code, and every other field number is kept as extension data.
    /// </summary>
    private static global::EvreRio.Net.Protocol.CUpdatePowerup Read(global::EvreRio.Net.Protocol.CUpdatePowerup obj, global::ProtoBuf.ProtoReader reader) {
        // ReadFieldHeader returns 0 at the end of the message or the enclosing sub-item, which
        // ends the loop. Fields are handled in whatever order they arrive, and a repeated field
        // number is applied again, so the last value wins.
        while (reader.ReadFieldHeader() > 0) switch (reader.FieldNumber) {
            case 1:
                // The instance is created only once a field is actually seen. NoteObject registers
                // the new object with the reader right after construction, before any of its
                // fields are filled.
                if (obj == null) { obj = new global::EvreRio.Net.Protocol.CUpdatePowerup(); ProtoReader.NoteObject(obj, reader); }
                // Starts as the enum default so that the variable is definitely assigned on every
                // path through the switch below.
                global::EvreRio.Net.Protocol.ResponseCodes tmpresponse = default(global::EvreRio.Net.Protocol.ResponseCodes);
                int responseValue = reader.ReadInt32();
                // Wire integers are accepted only when they equal one of the listed enum members'
                // numeric values. For example, a value matching (int)ResponseCodes.WRONG_EDGE
                // yields WRONG_EDGE, and any other integer falls to the default branch.
                switch (responseValue) {
                    case (int)global::EvreRio.Net.Protocol.ResponseCodes.OK: tmpresponse = global::EvreRio.Net.Protocol.ResponseCodes.OK; break;
                    case (int)global::EvreRio.Net.Protocol.ResponseCodes.COMMON_ERROR: tmpresponse = global::EvreRio.Net.Protocol.ResponseCodes.COMMON_ERROR; break;
                    case (int)global::EvreRio.Net.Protocol.ResponseCodes.AUTHORISATION_REQUIRED: tmpresponse = global::EvreRio.Net.Protocol.ResponseCodes.AUTHORISATION_REQUIRED; break;
                    case (int)global::EvreRio.Net.Protocol.ResponseCodes.PLAYER_DOESNOT_EXIST: tmpresponse = global::EvreRio.Net.Protocol.ResponseCodes.PLAYER_DOESNOT_EXIST; break;
                    case (int)global::EvreRio.Net.Protocol.ResponseCodes.WRONG_REQUEST: tmpresponse = global::EvreRio.Net.Protocol.ResponseCodes.WRONG_REQUEST; break;
                    case (int)global::EvreRio.Net.Protocol.ResponseCodes.WRONG_TOURNAMENT: tmpresponse = global::EvreRio.Net.Protocol.ResponseCodes.WRONG_TOURNAMENT; break;
                    case (int)global::EvreRio.Net.Protocol.ResponseCodes.WRONG_WORD: tmpresponse = global::EvreRio.Net.Protocol.ResponseCodes.WRONG_WORD; break;
                    case (int)global::EvreRio.Net.Protocol.ResponseCodes.WRONG_EDGE: tmpresponse = global::EvreRio.Net.Protocol.ResponseCodes.WRONG_EDGE; break;
                    case (int)global::EvreRio.Net.Protocol.ResponseCodes.LETTERS_NOT_AVAILABLE: tmpresponse = global::EvreRio.Net.Protocol.ResponseCodes.LETTERS_NOT_AVAILABLE; break;
                    case (int)global::EvreRio.Net.Protocol.ResponseCodes.WORD_EXISTS: tmpresponse = global::EvreRio.Net.Protocol.ResponseCodes.WORD_EXISTS; break;
                    case (int)global::EvreRio.Net.Protocol.ResponseCodes.WRONG_PRODUCT: tmpresponse = global::EvreRio.Net.Protocol.ResponseCodes.WRONG_PRODUCT; break;
                    case (int)global::EvreRio.Net.Protocol.ResponseCodes.OPERATION_FAILED: tmpresponse = global::EvreRio.Net.Protocol.ResponseCodes.OPERATION_FAILED; break;
                    case (int)global::EvreRio.Net.Protocol.ResponseCodes.INVALID_WORD: tmpresponse = global::EvreRio.Net.Protocol.ResponseCodes.INVALID_WORD; break;
                    // protobuf-net raises an exception here for an undefined value, so an unknown
                    // response code aborts the read rather than being stored.
                    default: reader.ThrowEnumException(typeof(global::EvreRio.Net.Protocol.ResponseCodes), responseValue); break;
                }
                obj.response = tmpresponse;
                break;
            // Field numbers this method does not model are copied into the object's extension
            // store, so a later Write can emit them again unchanged.
            default:
                if (obj == null) { obj = new global::EvreRio.Net.Protocol.CUpdatePowerup(); ProtoReader.NoteObject(obj, reader); }
                reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                break;
        }
        // Covers an empty message: with no fields the loop body never runs, and this still yields
        // a fresh, registered instance, so callers never get null back.
        if (obj == null) { obj = new global::EvreRio.Net.Protocol.CUpdatePowerup(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes a DailyRewardInfoMsg as field 1 (lastTimestamp) and field 2 (lastNumber), followed by
    /// any retained extension fields.
    /// </summary>
    private static void Write(global::EvreRio.Net.Protocol.DailyRewardInfoMsg obj, global::ProtoBuf.ProtoWriter writer) {
        // Rejects any subclass: only the exact declared type may be written, since the field
        // layout below covers only its own members.
        if(obj.GetType() != typeof(global::EvreRio.Net.Protocol.DailyRewardInfoMsg)) TypeModel.ThrowUnexpectedSubtype(typeof(global::EvreRio.Net.Protocol.DailyRewardInfoMsg), obj.GetType());
        // Zero is treated as the default and is not emitted. For example, lastTimestamp 0 and
        // lastNumber 3 produce only field 2, whose key byte is (2<<3)|0 = 16, followed by the
        // varint 3.
        if(obj.lastTimestamp != (long)0) {
            ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(obj.lastTimestamp, writer);
        }
        // As with the timestamp, a lastNumber of 0 writes nothing. A reader then leaves the field
        // as the target object already holds it.
        if(obj.lastNumber != (int)0) {
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.lastNumber, writer);
        }
        // Re-emits unknown fields captured by the matching Read, after all modelled fields.
        global::ProtoBuf.ProtoWriter.AppendExtensionData((IExtensible)obj, writer);
    }
    /// <summary>
    /// Reads a DailyRewardInfoMsg, merging into obj when it is supplied. This is how
    /// DailyRewardInfoResponse's field 3 updates an existing info object.
    /// </summary>
    private static global::EvreRio.Net.Protocol.DailyRewardInfoMsg Read(global::EvreRio.Net.Protocol.DailyRewardInfoMsg obj, global::ProtoBuf.ProtoReader reader) {
        while (reader.ReadFieldHeader() > 0) switch (reader.FieldNumber) {
            case 1:
                if (obj == null) { obj = new global::EvreRio.Net.Protocol.DailyRewardInfoMsg(); ProtoReader.NoteObject(obj, reader); }
                // Field 1 is read as a 64-bit varint. An absent field leaves lastTimestamp
                // untouched, so a message that omitted a zero value reads back as whatever the
                // target held.
                obj.lastTimestamp = reader.ReadInt64();
                break;
            case 2:
                if (obj == null) { obj = new global::EvreRio.Net.Protocol.DailyRewardInfoMsg(); ProtoReader.NoteObject(obj, reader); }
                obj.lastNumber = reader.ReadInt32();
                break;
            default:
                if (obj == null) { obj = new global::EvreRio.Net.Protocol.DailyRewardInfoMsg(); ProtoReader.NoteObject(obj, reader); }
                reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                break;
        }
        // Guarantees a non-null result for an empty sub-message, which a writer produces when both
        // fields are zero and no extensions exist.
        if (obj == null) { obj = new global::EvreRio.Net.Protocol.DailyRewardInfoMsg(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes a DailyRewardInfoResponse: the response code as field 1, serverTime as field 2, and
    /// the nested info as field 3 when present.
    /// </summary>
    private static void Write(global::EvreRio.Net.Protocol.DailyRewardInfoResponse obj, global::ProtoBuf.ProtoWriter writer) {
        if(obj.GetType() != typeof(global::EvreRio.Net.Protocol.DailyRewardInfoResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(global::EvreRio.Net.Protocol.DailyRewardInfoResponse), obj.GetType());
        // Unlike the optional fields, the response code header is always written, even for the
        // first enum member.
        ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        // The wire numbers here are literals (OK is 1 through INVALID_WORD is 13), while the Read
        // side compares against the enum's own numeric values. A round trip therefore works only
        // while those enum values stay 1 to 13 in this order; changing the enum requires updating
        // both switches. Example: WRONG_WORD is written as 7.
        switch (obj.responseCode) {
            case global::EvreRio.Net.Protocol.ResponseCodes.OK:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)1, writer);
                break;
            case global::EvreRio.Net.Protocol.ResponseCodes.COMMON_ERROR:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)2, writer);
                break;
            case global::EvreRio.Net.Protocol.ResponseCodes.AUTHORISATION_REQUIRED:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)3, writer);
                break;
            case global::EvreRio.Net.Protocol.ResponseCodes.PLAYER_DOESNOT_EXIST:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)4, writer);
                break;
            case global::EvreRio.Net.Protocol.ResponseCodes.WRONG_REQUEST:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)5, writer);
                break;
            case global::EvreRio.Net.Protocol.ResponseCodes.WRONG_TOURNAMENT:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)6, writer);
                break;
            case global::EvreRio.Net.Protocol.ResponseCodes.WRONG_WORD:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)7, writer);
                break;
            case global::EvreRio.Net.Protocol.ResponseCodes.WRONG_EDGE:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)8, writer);
                break;
            case global::EvreRio.Net.Protocol.ResponseCodes.LETTERS_NOT_AVAILABLE:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)9, writer);
                break;
            case global::EvreRio.Net.Protocol.ResponseCodes.WORD_EXISTS:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)10, writer);
                break;
            case global::EvreRio.Net.Protocol.ResponseCodes.WRONG_PRODUCT:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)11, writer);
                break;
            case global::EvreRio.Net.Protocol.ResponseCodes.OPERATION_FAILED:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)12, writer);
                break;
            case global::EvreRio.Net.Protocol.ResponseCodes.INVALID_WORD:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)13, writer);
                break;
            default:
                // Any value not listed above, such as an integer cast to ResponseCodes, raises an
                // error instead of writing an unknown code.
                ProtoWriter.ThrowEnumException(writer, obj.responseCode);
                break;
        }
        // serverTime is written unconditionally, so 0 still costs a key byte ((2<<3)|0 = 18) and a
        // one-byte varint.
        ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt64(obj.serverTime, writer);
        // A null info writes nothing. Otherwise it becomes a length-delimited field 3 (key byte
        // (3<<3)|2 = 26). StartSubItem reserves the length prefix and EndSubItem completes it, so
        // the inner Write must sit between the two calls.
        if(obj.info != null) {
            ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            SubItemToken token_info = ProtoWriter.StartSubItem(obj.info, writer);
            PrecompiledSerializer.Write(obj.info, writer);
            ProtoWriter.EndSubItem(token_info, writer);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData((IExtensible)obj, writer);
    }
    /// <summary>
    /// Reads a DailyRewardInfoResponse, merging into obj when given, and recursing into the
    /// DailyRewardInfoMsg reader for field 3.
    /// </summary>
    private static global::EvreRio.Net.Protocol.DailyRewardInfoResponse Read(global::EvreRio.Net.Protocol.DailyRewardInfoResponse obj, global::ProtoBuf.ProtoReader reader) {
        while (reader.ReadFieldHeader() > 0) switch (reader.FieldNumber) {
            case 1:
                if (obj == null) { obj = new global::EvreRio.Net.Protocol.DailyRewardInfoResponse(); ProtoReader.NoteObject(obj, reader); }
                global::EvreRio.Net.Protocol.ResponseCodes tmpresponseCode = default(global::EvreRio.Net.Protocol.ResponseCodes);
                int responseCodeValue = reader.ReadInt32();
                switch (responseCodeValue) {
                    case (int)global::EvreRio.Net.Protocol.ResponseCodes.OK: tmpresponseCode = global::EvreRio.Net.Protocol.ResponseCodes.OK; break;
                    case (int)global::EvreRio.Net.Protocol.ResponseCodes.COMMON_ERROR: tmpresponseCode = global::EvreRio.Net.Protocol.ResponseCodes.COMMON_ERROR; break;
                    case (int)global::EvreRio.Net.Protocol.ResponseCodes.AUTHORISATION_REQUIRED: tmpresponseCode = global::EvreRio.Net.Protocol.ResponseCodes.AUTHORISATION_REQUIRED; break;
                    case (int)global::EvreRio.Net.Protocol.ResponseCodes.PLAYER_DOESNOT_EXIST: tmpresponseCode = global::EvreRio.Net.Protocol.ResponseCodes.PLAYER_DOESNOT_EXIST; break;
                    case (int)global::EvreRio.Net.Protocol.ResponseCodes.WRONG_REQUEST: tmpresponseCode = global::EvreRio.Net.Protocol.ResponseCodes.WRONG_REQUEST; break;
                    case (int)global::EvreRio.Net.Protocol.ResponseCodes.WRONG_TOURNAMENT: tmpresponseCode = global::EvreRio.Net.Protocol.ResponseCodes.WRONG_TOURNAMENT; break;
                    case (int)global::EvreRio.Net.Protocol.ResponseCodes.WRONG_WORD: tmpresponseCode = global::EvreRio.Net.Protocol.ResponseCodes.WRONG_WORD; break;
                    case (int)global::EvreRio.Net.Protocol.ResponseCodes.WRONG_EDGE: tmpresponseCode = global::EvreRio.Net.Protocol.ResponseCodes.WRONG_EDGE; break;
                    case (int)global::EvreRio.Net.Protocol.ResponseCodes.LETTERS_NOT_AVAILABLE: tmpresponseCode = global::EvreRio.Net.Protocol.ResponseCodes.LETTERS_NOT_AVAILABLE; break;
                    case (int)global::EvreRio.Net.Protocol.ResponseCodes.WORD_EXISTS: tmpresponseCode = global::EvreRio.Net.Protocol.ResponseCodes.WORD_EXISTS; break;
                    case (int)global::EvreRio.Net.Protocol.ResponseCodes.WRONG_PRODUCT: tmpresponseCode = global::EvreRio.Net.Protocol.ResponseCodes.WRONG_PRODUCT; break;
                    case (int)global::EvreRio.Net.Protocol.ResponseCodes.OPERATION_FAILED: tmpresponseCode = global::EvreRio.Net.Protocol.ResponseCodes.OPERATION_FAILED; break;
                    case (int)global::EvreRio.Net.Protocol.ResponseCodes.INVALID_WORD: tmpresponseCode = global::EvreRio.Net.Protocol.ResponseCodes.INVALID_WORD; break;
                    default: reader.ThrowEnumException(typeof(global::EvreRio.Net.Protocol.ResponseCodes), responseCodeValue); break;
                }
                // The translated code replaces any earlier value, including one from a previous
                // occurrence of field 1.
                obj.responseCode = tmpresponseCode;
                break;
            case 2:
                if (obj == null) { obj = new global::EvreRio.Net.Protocol.DailyRewardInfoResponse(); ProtoReader.NoteObject(obj, reader); }
                // Read as a signed 64-bit varint, matching WriteInt64 on the write side.
                obj.serverTime = reader.ReadInt64();
                break;
            case 3:
                if (obj == null) { obj = new global::EvreRio.Net.Protocol.DailyRewardInfoResponse(); ProtoReader.NoteObject(obj, reader); }
                // StartSubItem limits the reader to the length of field 3, so the nested Read's
                // loop stops at the end of the info bytes rather than at the end of the outer
                // message. EndSubItem must follow to restore the outer position.
                SubItemToken token_info = ProtoReader.StartSubItem(reader);
                // Passing the current obj.info makes a second field 3 merge into the existing info
                // instead of replacing it. When obj.info is null, the nested Read creates a new
                // object.
                global::EvreRio.Net.Protocol.DailyRewardInfoMsg info = PrecompiledSerializer.Read(obj.info, reader);
                ProtoReader.EndSubItem(token_info, reader);
                // The nested Read never returns null, so in practice this assigns on every path.
                // The check only prevents overwriting info with null.
                if (info != null) obj.info = info;
                break;
            default:
                if (obj == null) { obj = new global::EvreRio.Net.Protocol.DailyRewardInfoResponse(); ProtoReader.NoteObject(obj, reader); }
                reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                break;
        }
        if (obj == null) { obj = new global::EvreRio.Net.Protocol.DailyRewardInfoResponse(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes a DeviceInfoMsg with five fields: deviceType (1), timezone sub-message (2),
    /// clientVersion (3), deviceName (4) and pushToken (5).
    /// </summary>
    private static void Write(global::EvreRio.Net.Protocol.DeviceInfoMsg obj, global::ProtoBuf.ProtoWriter writer) {
        if(obj.GetType() != typeof(global::EvreRio.Net.Protocol.DeviceInfoMsg)) TypeModel.ThrowUnexpectedSubtype(typeof(global::EvreRio.Net.Protocol.DeviceInfoMsg), obj.GetType());
        // deviceType is always written. Its literals 1 to 6 mirror the standalone DeviceType
        // writer below and must stay in step with the enum values the Read switch compares
        // against.
        ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        switch (obj.deviceType) {
            case global::EvreRio.Net.Protocol.DeviceType.Web:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)1, writer);
                break;
            case global::EvreRio.Net.Protocol.DeviceType.IPhone:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)2, writer);
                break;
            case global::EvreRio.Net.Protocol.DeviceType.Android:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)3, writer);
                break;
            case global::EvreRio.Net.Protocol.DeviceType.Windows_Phone:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)4, writer);
                break;
            case global::EvreRio.Net.Protocol.DeviceType.Facebook:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)5, writer);
                break;
            case global::EvreRio.Net.Protocol.DeviceType.Vk:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)6, writer);
                break;
            default:
                ProtoWriter.ThrowEnumException(writer, obj.deviceType);
                break;
        }
        // The timezone is nested as a length-delimited sub-message. When it is null, field 2 is
        // omitted entirely.
        if(obj.timezone != null) {
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            SubItemToken token_timezone = ProtoWriter.StartSubItem(obj.timezone, writer);
            PrecompiledSerializer.Write(obj.timezone, writer);
            ProtoWriter.EndSubItem(token_timezone, writer);
        }
        // Only null suppresses clientVersion: an empty string is still written as a field 3 with
        // length 0, and it reads back as an empty string rather than null.
        if(obj.clientVersion != null) {
            ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(obj.clientVersion, writer);
        }
        // deviceName is skipped when null or empty. A reader therefore cannot tell the two apart,
        // and the target keeps its prior value.
        if(obj.deviceName != null && obj.deviceName != (string)"") {
            ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(obj.deviceName, writer);
        }
        // Same rule as deviceName: pushToken is emitted only when it has at least one character.
        if(obj.pushToken != null && obj.pushToken != (string)"") {
            ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(obj.pushToken, writer);
        }

        // Appends extension fields captured on read, after field 5.
        global::ProtoBuf.ProtoWriter.AppendExtensionData((IExtensible)obj, writer);
    }
    /// <summary>
    /// Reads a DeviceInfoMsg, merging into obj if provided. Strings are assigned directly, and the
    /// timezone is merged through the TimeZone reader.
    /// </summary>
    private static global::EvreRio.Net.Protocol.DeviceInfoMsg Read(global::EvreRio.Net.Protocol.DeviceInfoMsg obj, global::ProtoBuf.ProtoReader reader) {
        while (reader.ReadFieldHeader() > 0) switch (reader.FieldNumber) {
            case 1:
                if (obj == null) { obj = new global::EvreRio.Net.Protocol.DeviceInfoMsg(); ProtoReader.NoteObject(obj, reader); }
                global::EvreRio.Net.Protocol.DeviceType tmpdeviceType = default(global::EvreRio.Net.Protocol.DeviceType);
                int deviceTypeValue = reader.ReadInt32();
                switch (deviceTypeValue) {
                    case (int)global::EvreRio.Net.Protocol.DeviceType.Web: tmpdeviceType = global::EvreRio.Net.Protocol.DeviceType.Web; break;
                    case (int)global::EvreRio.Net.Protocol.DeviceType.IPhone: tmpdeviceType = global::EvreRio.Net.Protocol.DeviceType.IPhone; break;
                    case (int)global::EvreRio.Net.Protocol.DeviceType.Android: tmpdeviceType = global::EvreRio.Net.Protocol.DeviceType.Android; break;
                    case (int)global::EvreRio.Net.Protocol.DeviceType.Windows_Phone: tmpdeviceType = global::EvreRio.Net.Protocol.DeviceType.Windows_Phone; break;
                    case (int)global::EvreRio.Net.Protocol.DeviceType.Facebook: tmpdeviceType = global::EvreRio.Net.Protocol.DeviceType.Facebook; break;
                    case (int)global::EvreRio.Net.Protocol.DeviceType.Vk: tmpdeviceType = global::EvreRio.Net.Protocol.DeviceType.Vk; break;
                    default: reader.ThrowEnumException(typeof(global::EvreRio.Net.Protocol.DeviceType), deviceTypeValue); break;
                }
                obj.deviceType = tmpdeviceType;
                break;
            case 2:
                if (obj == null) { obj = new global::EvreRio.Net.Protocol.DeviceInfoMsg(); ProtoReader.NoteObject(obj, reader); }
                SubItemToken token_timezone = ProtoReader.StartSubItem(reader);
                // The existing timezone is handed to the nested reader, so repeated field 2
                // entries merge into one object rather than the last one replacing the others.
                global::EvreRio.Net.Protocol.TimeZone timezone = PrecompiledSerializer.Read(obj.timezone, reader);
                ProtoReader.EndSubItem(token_timezone, reader);
                if (timezone != null) obj.timezone = timezone;
                break;
            case 3:
                if (obj == null) { obj = new global::EvreRio.Net.Protocol.DeviceInfoMsg(); ProtoReader.NoteObject(obj, reader); }
                // Each string field simply overwrites the current value. The last occurrence of a
                // field number wins.
                obj.clientVersion = reader.ReadString();
                break;
            case 4:
                if (obj == null) { obj = new global::EvreRio.Net.Protocol.DeviceInfoMsg(); ProtoReader.NoteObject(obj, reader); }
                obj.deviceName = reader.ReadString();
                break;
            case 5:
                if (obj == null) { obj = new global::EvreRio.Net.Protocol.DeviceInfoMsg(); ProtoReader.NoteObject(obj, reader); }
                obj.pushToken = reader.ReadString();
                break;
            default:
                if (obj == null) { obj = new global::EvreRio.Net.Protocol.DeviceInfoMsg(); ProtoReader.NoteObject(obj, reader); }
                reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                break;
        }
        if (obj == null) { obj = new global::EvreRio.Net.Protocol.DeviceInfoMsg(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes a bare DeviceType value as field 1, using the same 1 to 6 numbering as the deviceType
    /// field in DeviceInfoMsg. An unlisted value raises an error.
    /// </summary>
    private static void Write(global::EvreRio.Net.Protocol.DeviceType obj, global::ProtoBuf.ProtoWriter writer) {
        ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        switch (obj) {
            case global::EvreRio.Net.Protocol.DeviceType.Web:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)1, writer);
                break;
            case global::EvreRio.Net.Protocol.DeviceType.IPhone:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)2, writer);
                break;
            case global::EvreRio.Net.Protocol.DeviceType.Android:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)3, writer);
                break;
            case global::EvreRio.Net.Protocol.DeviceType.Windows_Phone:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)4, writer);
                break;
            case global::EvreRio.Net.Protocol.DeviceType.Facebook:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)5, writer);
                break;
            case global::EvreRio.Net.Protocol.DeviceType.Vk:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)6, writer);
                break;
            default:
                ProtoWriter.ThrowEnumException(writer, obj);
                break;
        }
    }
    /// <summary>
    /// Reads a DeviceType directly from the current position with ReadInt32, without reading a
    /// field header. The obj argument is not consulted; the result depends only on the integer
    /// read.
    /// </summary>
    private static global::EvreRio.Net.Protocol.DeviceType Read(global::EvreRio.Net.Protocol.DeviceType obj, global::ProtoBuf.ProtoReader reader) {
        int value = reader.ReadInt32();
        switch (value) {
            case (int)global::EvreRio.Net.Protocol.DeviceType.Web: return global::EvreRio.Net.Protocol.DeviceType.Web;
            case (int)global::EvreRio.Net.Protocol.DeviceType.IPhone: return global::EvreRio.Net.Protocol.DeviceType.IPhone;
            case (int)global::EvreRio.Net.Protocol.DeviceType.Android: return global::EvreRio.Net.Protocol.DeviceType.Android;
            case (int)global::EvreRio.Net.Protocol.DeviceType.Windows_Phone: return global::EvreRio.Net.Protocol.DeviceType.Windows_Phone;
            case (int)global::EvreRio.Net.Protocol.DeviceType.Facebook: return global::EvreRio.Net.Protocol.DeviceType.Facebook;
            case (int)global::EvreRio.Net.Protocol.DeviceType.Vk: return global::EvreRio.Net.Protocol.DeviceType.Vk;
            default: reader.ThrowEnumException(typeof(global::EvreRio.Net.Protocol.DeviceType), value); break;
        }
        // Reached only if ThrowEnumException returns. It satisfies the compiler's requirement that
        // every path return a value.
        return default(global::EvreRio.Net.Protocol.DeviceType);
    }
    /// <summary>
    /// Writes a GetNotAcceptedPrizesResponse: the response code as field 1, then each prize as its
    /// own field 2 entry, then extension data.
    /// </summary>
    private static void Write(global::EvreRio.Net.Protocol.GetNotAcceptedPrizesResponse obj, global::ProtoBuf.ProtoWriter writer) {
        if(obj.GetType() != typeof(global::EvreRio.Net.Protocol.GetNotAcceptedPrizesResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(global::EvreRio.Net.Protocol.GetNotAcceptedPrizesResponse), obj.GetType());
        // The response code is always written and uses the same literal mapping (1 to 13) as the
        // other response writers in this class.
        ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        switch (obj.responseCode) {
            case global::EvreRio.Net.Protocol.ResponseCodes.OK:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)1, writer);
                break;
            case global::EvreRio.Net.Protocol.ResponseCodes.COMMON_ERROR:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)2, writer);
                break;
            case global::EvreRio.Net.Protocol.ResponseCodes.AUTHORISATION_REQUIRED:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)3, writer);
                break;
            case global::EvreRio.Net.Protocol.ResponseCodes.PLAYER_DOESNOT_EXIST:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)4, writer);
                break;
            case global::EvreRio.Net.Protocol.ResponseCodes.WRONG_REQUEST:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)5, writer);
                break;
            case global::EvreRio.Net.Protocol.ResponseCodes.WRONG_TOURNAMENT:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)6, writer);
                break;
            case global::EvreRio.Net.Protocol.ResponseCodes.WRONG_WORD:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)7, writer);
                break;
            case global::EvreRio.Net.Protocol.ResponseCodes.WRONG_EDGE:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)8, writer);
                break;
            case global::EvreRio.Net.Protocol.ResponseCodes.LETTERS_NOT_AVAILABLE:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)9, writer);
                break;
            case global::EvreRio.Net.Protocol.ResponseCodes.WORD_EXISTS:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)10, writer);
                break;
            case global::EvreRio.Net.Protocol.ResponseCodes.WRONG_PRODUCT:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)11, writer);
                break;
            case global::EvreRio.Net.Protocol.ResponseCodes.OPERATION_FAILED:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)12, writer);
                break;
            case global::EvreRio.Net.Protocol.ResponseCodes.INVALID_WORD:
                global::ProtoBuf.ProtoWriter.WriteInt32((int)13, writer);
                break;
            default:
                ProtoWriter.ThrowEnumException(writer, obj.responseCode);
                break;
        }
        // A null list and an empty list both produce no field 2 at all, so a reader cannot
        // distinguish them.
        if(obj.prizes != null) {
            System.Collections.Generic.List<global::EvreRio.Net.Protocol.AssignedPrizeMsg> list = obj.prizes;
            // The count is taken once before the loop. Each element is then written in list order,
            // which a reader will see as the order of its field 2 entries.
            int count = list.Count;
            for(int i = 0 ; i < count ; i++) {
                global::EvreRio.Net.Protocol.AssignedPrizeMsg subItem = list[i];
                // Every element gets its own header and length prefix: a repeated, unpacked,
                // length-delimited field. Three prizes produce three separate field 2 entries,
                // each starting with key byte (2<<3)|2 = 18.
                ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                SubItemToken token_list_lp1 = ProtoWriter.StartSubItem(subItem, writer);
                PrecompiledSerializer.Write(subItem, writer);
                ProtoWriter.EndSubItem(token_list_lp1, writer);
            }
        }

        // Extension data follows the repeated prizes, so unknown fields appear after all modelled
        // ones in the output.
        global::ProtoBuf.ProtoWriter.AppendExtensionData((IExtensible)obj, writer);
    }
}
