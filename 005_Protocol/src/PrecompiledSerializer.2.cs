public sealed partial class PrecompiledSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Reads a CBroadcastNotificationMessage from the reader's current message. If the caller
    /// passes an existing instance it is filled in; if obj is null a new one is created. Field 1
    /// becomes response, field 2 becomes pushTaskId, and any other field number is kept as
    /// extension data rather than dropped. Fields may arrive in any order and may repeat, and each
    /// occurrence overwrites the member, so the last one on the wire wins. Use the returned
    /// reference, since it differs from the argument when obj was null.
    /// </summary>
    private static EvreRio.Net.Protocol.CBroadcastNotificationMessage Read(EvreRio.Net.Protocol.CBroadcastNotificationMessage obj, ProtoBuf.ProtoReader reader)
    {
        // value holds the decoded response between the enum switch and the assignment. enumValue
        // keeps the raw integer, so a number that matches no member can be reported exactly as it
        // was read.
        EvreRio.Net.Protocol.ResponseCodes value = default(EvreRio.Net.Protocol.ResponseCodes); int fieldNumber; int enumValue;
        // ReadFieldHeader yields each field number in turn and zero once the message ends, which
        // exits the loop. For the bytes 0x10 0x2A, the header 0x10 is field 2 with varint wire
        // type (2 shifted left three bits), and the following 0x2A sets pushTaskId to 42.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                // Field 1 carries response as a varint-encoded enum integer.
                case 1:
                    // The instance is created only when the first field arrives, so a supplied obj
                    // is merged into rather than replaced. NoteObject registers the new instance
                    // with the reader before its members are set, for protobuf-net's object
                    // tracking. The same guard appears in every branch because any field may be
                    // the first one read.
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new EvreRio.Net.Protocol.CBroadcastNotificationMessage(), reader);
                    // The wire integer is accepted only if it equals one of the ResponseCodes
                    // members listed below. The number is never cast straight into the enum, so a
                    // value the enum does not define cannot reach the object.
                    switch (enumValue = reader.ReadInt32())
                    {
                        case (int)EvreRio.Net.Protocol.ResponseCodes.SUCCESS: value = EvreRio.Net.Protocol.ResponseCodes.SUCCESS; break;
                        case (int)EvreRio.Net.Protocol.ResponseCodes.UNKNOW_FAIL: value = EvreRio.Net.Protocol.ResponseCodes.UNKNOW_FAIL; break;
                        case (int)EvreRio.Net.Protocol.ResponseCodes.AUTHENTICATIONKEY_ERROR: value = EvreRio.Net.Protocol.ResponseCodes.AUTHENTICATIONKEY_ERROR; break;
                        case (int)EvreRio.Net.Protocol.ResponseCodes.APPLICATIONKEY_AND_USERNAME_NOT_MATCH: value = EvreRio.Net.Protocol.ResponseCodes.APPLICATIONKEY_AND_USERNAME_NOT_MATCH; break;
                        case (int)EvreRio.Net.Protocol.ResponseCodes.USERNAME_AREADY_EXISTS: value = EvreRio.Net.Protocol.ResponseCodes.USERNAME_AREADY_EXISTS; break;
                        case (int)EvreRio.Net.Protocol.ResponseCodes.USERNAME_PASSWORD_FORMAT_ERROR: value = EvreRio.Net.Protocol.ResponseCodes.USERNAME_PASSWORD_FORMAT_ERROR; break;
                        case (int)EvreRio.Net.Protocol.ResponseCodes.PUSH_OUT_TIME: value = EvreRio.Net.Protocol.ResponseCodes.PUSH_OUT_TIME; break;
                        case (int)EvreRio.Net.Protocol.ResponseCodes.SPECIFIED_USER_NOT_EXISTS: value = EvreRio.Net.Protocol.ResponseCodes.SPECIFIED_USER_NOT_EXISTS; break;
                        case (int)EvreRio.Net.Protocol.ResponseCodes.OFFLINE_USER: value = EvreRio.Net.Protocol.ResponseCodes.OFFLINE_USER; break;
                        case (int)EvreRio.Net.Protocol.ResponseCodes.PASSWORD_ERROR: value = EvreRio.Net.Protocol.ResponseCodes.PASSWORD_ERROR; break;
                        case (int)EvreRio.Net.Protocol.ResponseCodes.PRIVATE_KEY_ERROR: value = EvreRio.Net.Protocol.ResponseCodes.PRIVATE_KEY_ERROR; break;
                        case (int)EvreRio.Net.Protocol.ResponseCodes.USER_GROUP_CREATE_ERROR: value = EvreRio.Net.Protocol.ResponseCodes.USER_GROUP_CREATE_ERROR; break;
                        case (int)EvreRio.Net.Protocol.ResponseCodes.SPECIFIED_USER_GROUP_NOT_EXISTS: value = EvreRio.Net.Protocol.ResponseCodes.SPECIFIED_USER_GROUP_NOT_EXISTS; break;
                        // An integer matching none of the cases goes to ThrowEnumException with
                        // the enum type and raw number. The assignment after the switch is then
                        // not reached, and response keeps whatever it held before.
                        default: reader.ThrowEnumException(typeof(EvreRio.Net.Protocol.ResponseCodes), enumValue); break;
                    }
                    ((EvreRio.Net.Protocol.CBroadcastNotificationMessage)obj).response = value;
                    break;
                // Field 2 of this message is pushTaskId, a plain int with no enum check.
                case 2:
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new EvreRio.Net.Protocol.CBroadcastNotificationMessage(), reader);
                    // pushTaskId is read as a signed 32-bit varint. A negative id takes ten bytes
                    // on the wire, because protobuf sign-extends negative int32 values to 64 bits
                    // before encoding them.
                    obj.pushTaskId = reader.ReadInt32();
                    break;
                // Any field number other than 1 or 2 lands here, including numbers that other
                // message types in this class use for their own members.
                default:
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new EvreRio.Net.Protocol.CBroadcastNotificationMessage(), reader);
                    // Unknown fields are copied into obj's extension storage. When the object is
                    // later written through AppendExtensionData, fields this code does not
                    // recognise are sent on again.
                    reader.AppendExtensionData(obj);
                    break;
            }
        // An empty message contains no fields, so the loop body never runs. This guard makes sure
        // a new instance, registered with the reader, is returned instead of null.
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new EvreRio.Net.Protocol.CBroadcastNotificationMessage(), reader);
        return (EvreRio.Net.Protocol.CBroadcastNotificationMessage)obj;
    }
    /// <summary>
    /// Writes a CCancelPushTaskMessage as field 1 (response), then field 2 (pushCode) unless it is
    /// UNKNOW, then any extension data kept from a read. obj must be non-null, because its runtime
    /// type is read before anything is written.
    /// </summary>
    private static void Write(EvreRio.Net.Protocol.CCancelPushTaskMessage obj, ProtoBuf.ProtoWriter writer)
    {
        // Only the exact CCancelPushTaskMessage type is accepted. A derived instance is rejected
        // through ThrowUnexpectedSubtype, because this method writes only the members declared
        // here.
        if (((object)obj).GetType() != typeof(EvreRio.Net.Protocol.CCancelPushTaskMessage)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(EvreRio.Net.Protocol.CCancelPushTaskMessage), ((object)obj).GetType());
        EvreRio.Net.Protocol.ResponseCodes val00 = obj.response;
        // response has no default-value check, so field 1 is always written, even for the enum's
        // zero member. Its header byte is 0x08: field 1 shifted left three bits, with varint wire
        // type 0.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        // Each listed member is written as its own integer value. A number outside the listed
        // members, such as an arbitrary int cast into ResponseCodes, goes to ThrowEnumException
        // instead of reaching the wire.
        switch (val00)
        {
            case EvreRio.Net.Protocol.ResponseCodes.SUCCESS: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.ResponseCodes.SUCCESS, writer); break;
            case EvreRio.Net.Protocol.ResponseCodes.UNKNOW_FAIL: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.ResponseCodes.UNKNOW_FAIL, writer); break;
            case EvreRio.Net.Protocol.ResponseCodes.AUTHENTICATIONKEY_ERROR: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.ResponseCodes.AUTHENTICATIONKEY_ERROR, writer); break;
            case EvreRio.Net.Protocol.ResponseCodes.APPLICATIONKEY_AND_USERNAME_NOT_MATCH: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.ResponseCodes.APPLICATIONKEY_AND_USERNAME_NOT_MATCH, writer); break;
            case EvreRio.Net.Protocol.ResponseCodes.USERNAME_AREADY_EXISTS: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.ResponseCodes.USERNAME_AREADY_EXISTS, writer); break;
            case EvreRio.Net.Protocol.ResponseCodes.USERNAME_PASSWORD_FORMAT_ERROR: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.ResponseCodes.USERNAME_PASSWORD_FORMAT_ERROR, writer); break;
            case EvreRio.Net.Protocol.ResponseCodes.PUSH_OUT_TIME: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.ResponseCodes.PUSH_OUT_TIME, writer); break;
            case EvreRio.Net.Protocol.ResponseCodes.SPECIFIED_USER_NOT_EXISTS: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.ResponseCodes.SPECIFIED_USER_NOT_EXISTS, writer); break;
            case EvreRio.Net.Protocol.ResponseCodes.OFFLINE_USER: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.ResponseCodes.OFFLINE_USER, writer); break;
            case EvreRio.Net.Protocol.ResponseCodes.PASSWORD_ERROR: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.ResponseCodes.PASSWORD_ERROR, writer); break;
            case EvreRio.Net.Protocol.ResponseCodes.PRIVATE_KEY_ERROR: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.ResponseCodes.PRIVATE_KEY_ERROR, writer); break;
            case EvreRio.Net.Protocol.ResponseCodes.USER_GROUP_CREATE_ERROR: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.ResponseCodes.USER_GROUP_CREATE_ERROR, writer); break;
            case EvreRio.Net.Protocol.ResponseCodes.SPECIFIED_USER_GROUP_NOT_EXISTS: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.ResponseCodes.SPECIFIED_USER_GROUP_NOT_EXISTS, writer); break;
            default: ProtoBuf.ProtoWriter.ThrowEnumException(writer, val00); break;
        }
        // pushCode is copied to a local so the default check and the switch both test the same
        // value.
        EvreRio.Net.Protocol.PushCodes val1 = obj.pushCode;
        // UNKNOW counts as the default and leaves field 2 out entirely. A reader that finds no
        // field 2 leaves pushCode at whatever the instance already held, so UNKNOW survives a
        // round trip only if a new instance starts with that value.
        if (val1 != EvreRio.Net.Protocol.PushCodes.UNKNOW)
        {
            // The header for field 2 with varint wire type is the single byte 0x10.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            switch (val1)
            {
                case EvreRio.Net.Protocol.PushCodes.MSG_SVR_CONNECT: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_SVR_CONNECT, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_SVR_DISCONNECT: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_SVR_DISCONNECT, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_SVR_CANCLE_PUSHTASK: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_SVR_CANCLE_PUSHTASK, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_SVR_KICK_OFF: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_SVR_KICK_OFF, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_SVR_EXCEPTION: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_SVR_EXCEPTION, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_USER_CONNECTION_SYNC: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_USER_CONNECTION_SYNC, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_USER_CONNECTION_aUTH: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_USER_CONNECTION_aUTH, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_USER_CONNECTION_TEST: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_USER_CONNECTION_TEST, writer); break;
                case EvreRio.Net.Protocol.PushCodes.UNKNOW: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.UNKNOW, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_USER_CONNECTION_REPLACE: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_USER_CONNECTION_REPLACE, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_USER_CONNECTION_DISCONNECT: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_USER_CONNECTION_DISCONNECT, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_USER_LOGIN: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_USER_LOGIN, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_USER_LOGOUT: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_USER_LOGOUT, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_USER_INFORMATION_PERFECT: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_USER_INFORMATION_PERFECT, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_USER_ACTIVATE: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_USER_ACTIVATE, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_USER_CREATE_ACCOUNT: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_USER_CREATE_ACCOUNT, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_USER_APPEND_FRIEND_REQUEST: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_USER_APPEND_FRIEND_REQUEST, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_USER_APPEND_FRIEND_RESPONSE: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_USER_APPEND_FRIEND_RESPONSE, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_USER_FRIEND_ADD: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_USER_FRIEND_ADD, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_USER_FRIEND_DELETE: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_USER_FRIEND_DELETE, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_USER_FRIEND_UPDATE: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_USER_FRIEND_UPDATE, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_USER_CHATGROUP_INVITE: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_USER_CHATGROUP_INVITE, writer); break;
                // A PushCodes value outside the listed members is reported through
                // ThrowEnumException, just as response is, instead of being written.
                default: ProtoBuf.ProtoWriter.ThrowEnumException(writer, val1); break;
            }
        }
        // Extension data kept from an earlier read is appended after the known fields, so the
        // output keeps ascending field order for the known members and passes unrecognised fields
        // through unchanged.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads a CCancelPushTaskMessage: field 1 into response, field 2 into pushCode, and anything
    /// else into extension data. As in the broadcast reader, obj is created on the first field if
    /// it is null, a repeated field overwrites the earlier value, and the returned reference is the
    /// one to use.
    /// </summary>
    private static EvreRio.Net.Protocol.CCancelPushTaskMessage Read(EvreRio.Net.Protocol.CCancelPushTaskMessage obj, ProtoBuf.ProtoReader reader)
    {
        // value and value0 carry the decoded response and pushCode out of their switches. The
        // single enumValue serves both switches, because each loop pass decodes only one field.
        EvreRio.Net.Protocol.ResponseCodes value = default(EvreRio.Net.Protocol.ResponseCodes); EvreRio.Net.Protocol.PushCodes value0 = default(EvreRio.Net.Protocol.PushCodes); int fieldNumber; int enumValue;
        // The loop ends when ReadFieldHeader reports no further field. For example, the bytes 0x08
        // n 0x10 m decode response from n on the first pass and pushCode from m on the second.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                case 1:
                    // The instance is created lazily here, as in the broadcast reader, so an obj
                    // passed in by the caller is updated in place.
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new EvreRio.Net.Protocol.CCancelPushTaskMessage(), reader);
                    // The response integer is compared member by member against ResponseCodes
                    // rather than cast, so only listed values are stored.
                    switch (enumValue = reader.ReadInt32())
                    {
                        case (int)EvreRio.Net.Protocol.ResponseCodes.SUCCESS: value = EvreRio.Net.Protocol.ResponseCodes.SUCCESS; break;
                        case (int)EvreRio.Net.Protocol.ResponseCodes.UNKNOW_FAIL: value = EvreRio.Net.Protocol.ResponseCodes.UNKNOW_FAIL; break;
                        case (int)EvreRio.Net.Protocol.ResponseCodes.AUTHENTICATIONKEY_ERROR: value = EvreRio.Net.Protocol.ResponseCodes.AUTHENTICATIONKEY_ERROR; break;
                        case (int)EvreRio.Net.Protocol.ResponseCodes.APPLICATIONKEY_AND_USERNAME_NOT_MATCH: value = EvreRio.Net.Protocol.ResponseCodes.APPLICATIONKEY_AND_USERNAME_NOT_MATCH; break;
                        case (int)EvreRio.Net.Protocol.ResponseCodes.USERNAME_AREADY_EXISTS: value = EvreRio.Net.Protocol.ResponseCodes.USERNAME_AREADY_EXISTS; break;
                        case (int)EvreRio.Net.Protocol.ResponseCodes.USERNAME_PASSWORD_FORMAT_ERROR: value = EvreRio.Net.Protocol.ResponseCodes.USERNAME_PASSWORD_FORMAT_ERROR; break;
                        case (int)EvreRio.Net.Protocol.ResponseCodes.PUSH_OUT_TIME: value = EvreRio.Net.Protocol.ResponseCodes.PUSH_OUT_TIME; break;
                        case (int)EvreRio.Net.Protocol.ResponseCodes.SPECIFIED_USER_NOT_EXISTS: value = EvreRio.Net.Protocol.ResponseCodes.SPECIFIED_USER_NOT_EXISTS; break;
                        case (int)EvreRio.Net.Protocol.ResponseCodes.OFFLINE_USER: value = EvreRio.Net.Protocol.ResponseCodes.OFFLINE_USER; break;
                        case (int)EvreRio.Net.Protocol.ResponseCodes.PASSWORD_ERROR: value = EvreRio.Net.Protocol.ResponseCodes.PASSWORD_ERROR; break;
                        case (int)EvreRio.Net.Protocol.ResponseCodes.PRIVATE_KEY_ERROR: value = EvreRio.Net.Protocol.ResponseCodes.PRIVATE_KEY_ERROR; break;
                        case (int)EvreRio.Net.Protocol.ResponseCodes.USER_GROUP_CREATE_ERROR: value = EvreRio.Net.Protocol.ResponseCodes.USER_GROUP_CREATE_ERROR; break;
                        case (int)EvreRio.Net.Protocol.ResponseCodes.SPECIFIED_USER_GROUP_NOT_EXISTS: value = EvreRio.Net.Protocol.ResponseCodes.SPECIFIED_USER_GROUP_NOT_EXISTS; break;
                        // An unlisted response number goes to ThrowEnumException with the raw
                        // value, and the assignment that follows the switch is skipped.
                        default: reader.ThrowEnumException(typeof(EvreRio.Net.Protocol.ResponseCodes), enumValue); break;
                    }
                    ((EvreRio.Net.Protocol.CCancelPushTaskMessage)obj).response = value;
                    break;
                // Field 2 here is pushCode, an enum, unlike field 2 of
                // CBroadcastNotificationMessage, which is an int.
                case 2:
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new EvreRio.Net.Protocol.CCancelPushTaskMessage(), reader);
                    // The pushCode integer is matched against each listed PushCodes member, UNKNOW
                    // included. An explicit UNKNOW on the wire is therefore accepted, even though
                    // the Write methods here leave the field out for that value.
                    switch (enumValue = reader.ReadInt32())
                    {
                        case (int)EvreRio.Net.Protocol.PushCodes.MSG_SVR_CONNECT: value0 = EvreRio.Net.Protocol.PushCodes.MSG_SVR_CONNECT; break;
                        case (int)EvreRio.Net.Protocol.PushCodes.MSG_SVR_DISCONNECT: value0 = EvreRio.Net.Protocol.PushCodes.MSG_SVR_DISCONNECT; break;
                        case (int)EvreRio.Net.Protocol.PushCodes.MSG_SVR_CANCLE_PUSHTASK: value0 = EvreRio.Net.Protocol.PushCodes.MSG_SVR_CANCLE_PUSHTASK; break;
                        case (int)EvreRio.Net.Protocol.PushCodes.MSG_SVR_KICK_OFF: value0 = EvreRio.Net.Protocol.PushCodes.MSG_SVR_KICK_OFF; break;
                        case (int)EvreRio.Net.Protocol.PushCodes.MSG_SVR_EXCEPTION: value0 = EvreRio.Net.Protocol.PushCodes.MSG_SVR_EXCEPTION; break;
                        case (int)EvreRio.Net.Protocol.PushCodes.MSG_USER_CONNECTION_SYNC: value0 = EvreRio.Net.Protocol.PushCodes.MSG_USER_CONNECTION_SYNC; break;
                        case (int)EvreRio.Net.Protocol.PushCodes.MSG_USER_CONNECTION_aUTH: value0 = EvreRio.Net.Protocol.PushCodes.MSG_USER_CONNECTION_aUTH; break;
                        case (int)EvreRio.Net.Protocol.PushCodes.MSG_USER_CONNECTION_TEST: value0 = EvreRio.Net.Protocol.PushCodes.MSG_USER_CONNECTION_TEST; break;
                        case (int)EvreRio.Net.Protocol.PushCodes.UNKNOW: value0 = EvreRio.Net.Protocol.PushCodes.UNKNOW; break;
                        case (int)EvreRio.Net.Protocol.PushCodes.MSG_USER_CONNECTION_REPLACE: value0 = EvreRio.Net.Protocol.PushCodes.MSG_USER_CONNECTION_REPLACE; break;
                        case (int)EvreRio.Net.Protocol.PushCodes.MSG_USER_CONNECTION_DISCONNECT: value0 = EvreRio.Net.Protocol.PushCodes.MSG_USER_CONNECTION_DISCONNECT; break;
                        case (int)EvreRio.Net.Protocol.PushCodes.MSG_USER_LOGIN: value0 = EvreRio.Net.Protocol.PushCodes.MSG_USER_LOGIN; break;
                        case (int)EvreRio.Net.Protocol.PushCodes.MSG_USER_LOGOUT: value0 = EvreRio.Net.Protocol.PushCodes.MSG_USER_LOGOUT; break;
                        case (int)EvreRio.Net.Protocol.PushCodes.MSG_USER_INFORMATION_PERFECT: value0 = EvreRio.Net.Protocol.PushCodes.MSG_USER_INFORMATION_PERFECT; break;
                        case (int)EvreRio.Net.Protocol.PushCodes.MSG_USER_ACTIVATE: value0 = EvreRio.Net.Protocol.PushCodes.MSG_USER_ACTIVATE; break;
                        case (int)EvreRio.Net.Protocol.PushCodes.MSG_USER_CREATE_ACCOUNT: value0 = EvreRio.Net.Protocol.PushCodes.MSG_USER_CREATE_ACCOUNT; break;
                        case (int)EvreRio.Net.Protocol.PushCodes.MSG_USER_APPEND_FRIEND_REQUEST: value0 = EvreRio.Net.Protocol.PushCodes.MSG_USER_APPEND_FRIEND_REQUEST; break;
                        case (int)EvreRio.Net.Protocol.PushCodes.MSG_USER_APPEND_FRIEND_RESPONSE: value0 = EvreRio.Net.Protocol.PushCodes.MSG_USER_APPEND_FRIEND_RESPONSE; break;
                        case (int)EvreRio.Net.Protocol.PushCodes.MSG_USER_FRIEND_ADD: value0 = EvreRio.Net.Protocol.PushCodes.MSG_USER_FRIEND_ADD; break;
                        case (int)EvreRio.Net.Protocol.PushCodes.MSG_USER_FRIEND_DELETE: value0 = EvreRio.Net.Protocol.PushCodes.MSG_USER_FRIEND_DELETE; break;
                        case (int)EvreRio.Net.Protocol.PushCodes.MSG_USER_FRIEND_UPDATE: value0 = EvreRio.Net.Protocol.PushCodes.MSG_USER_FRIEND_UPDATE; break;
                        case (int)EvreRio.Net.Protocol.PushCodes.MSG_USER_CHATGROUP_INVITE: value0 = EvreRio.Net.Protocol.PushCodes.MSG_USER_CHATGROUP_INVITE; break;
                        // A PushCodes number outside the list goes to ThrowEnumException, and
                        // pushCode is not assigned for that occurrence.
                        default: reader.ThrowEnumException(typeof(EvreRio.Net.Protocol.PushCodes), enumValue); break;
                    }
                    ((EvreRio.Net.Protocol.CCancelPushTaskMessage)obj).pushCode = value0;
                    break;
                default:
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new EvreRio.Net.Protocol.CCancelPushTaskMessage(), reader);
                    // Unrecognised fields are kept on the object so a later Write can emit them
                    // again through AppendExtensionData.
                    reader.AppendExtensionData(obj);
                    break;
            }
        // With an empty message no branch ran, so the instance is created here and a non-null
        // object is always returned.
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new EvreRio.Net.Protocol.CCancelPushTaskMessage(), reader);
        return (EvreRio.Net.Protocol.CCancelPushTaskMessage)obj;
    }
    /// <summary>
    /// Writes a CDirectNotificationMessage in ascending field order. response is always written as
    /// field 1, pushCode as field 2 unless it is UNKNOW, pushTaskId as field 3 unless it is zero,
    /// and any stored extension data goes last. obj must be non-null, because its type is checked
    /// first.
    /// </summary>
    private static void Write(EvreRio.Net.Protocol.CDirectNotificationMessage obj, ProtoBuf.ProtoWriter writer)
    {
        // Exact-type check: an instance of a subclass is rejected, because only the three members
        // below would be written.
        if (((object)obj).GetType() != typeof(EvreRio.Net.Protocol.CDirectNotificationMessage)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(EvreRio.Net.Protocol.CDirectNotificationMessage), ((object)obj).GetType());
        EvreRio.Net.Protocol.ResponseCodes val00 = obj.response;
        // Field 1 is written unconditionally, with no default-value skip, so every encoded
        // CDirectNotificationMessage starts with the header byte 0x08.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        // Only listed ResponseCodes members are written, each as its integer value. Anything else
        // goes to ThrowEnumException.
        switch (val00)
        {
            case EvreRio.Net.Protocol.ResponseCodes.SUCCESS: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.ResponseCodes.SUCCESS, writer); break;
            case EvreRio.Net.Protocol.ResponseCodes.UNKNOW_FAIL: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.ResponseCodes.UNKNOW_FAIL, writer); break;
            case EvreRio.Net.Protocol.ResponseCodes.AUTHENTICATIONKEY_ERROR: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.ResponseCodes.AUTHENTICATIONKEY_ERROR, writer); break;
            case EvreRio.Net.Protocol.ResponseCodes.APPLICATIONKEY_AND_USERNAME_NOT_MATCH: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.ResponseCodes.APPLICATIONKEY_AND_USERNAME_NOT_MATCH, writer); break;
            case EvreRio.Net.Protocol.ResponseCodes.USERNAME_AREADY_EXISTS: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.ResponseCodes.USERNAME_AREADY_EXISTS, writer); break;
            case EvreRio.Net.Protocol.ResponseCodes.USERNAME_PASSWORD_FORMAT_ERROR: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.ResponseCodes.USERNAME_PASSWORD_FORMAT_ERROR, writer); break;
            case EvreRio.Net.Protocol.ResponseCodes.PUSH_OUT_TIME: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.ResponseCodes.PUSH_OUT_TIME, writer); break;
            case EvreRio.Net.Protocol.ResponseCodes.SPECIFIED_USER_NOT_EXISTS: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.ResponseCodes.SPECIFIED_USER_NOT_EXISTS, writer); break;
            case EvreRio.Net.Protocol.ResponseCodes.OFFLINE_USER: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.ResponseCodes.OFFLINE_USER, writer); break;
            case EvreRio.Net.Protocol.ResponseCodes.PASSWORD_ERROR: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.ResponseCodes.PASSWORD_ERROR, writer); break;
            case EvreRio.Net.Protocol.ResponseCodes.PRIVATE_KEY_ERROR: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.ResponseCodes.PRIVATE_KEY_ERROR, writer); break;
            case EvreRio.Net.Protocol.ResponseCodes.USER_GROUP_CREATE_ERROR: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.ResponseCodes.USER_GROUP_CREATE_ERROR, writer); break;
            case EvreRio.Net.Protocol.ResponseCodes.SPECIFIED_USER_GROUP_NOT_EXISTS: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.ResponseCodes.SPECIFIED_USER_GROUP_NOT_EXISTS, writer); break;
            default: ProtoBuf.ProtoWriter.ThrowEnumException(writer, val00); break;
        }
        EvreRio.Net.Protocol.PushCodes val1 = obj.pushCode;
        // UNKNOW suppresses field 2, so a reader keeps its own starting pushCode when the field is
        // absent.
        if (val1 != EvreRio.Net.Protocol.PushCodes.UNKNOW)
        {
            // The header byte for field 2 is 0x10.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            switch (val1)
            {
                case EvreRio.Net.Protocol.PushCodes.MSG_SVR_CONNECT: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_SVR_CONNECT, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_SVR_DISCONNECT: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_SVR_DISCONNECT, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_SVR_CANCLE_PUSHTASK: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_SVR_CANCLE_PUSHTASK, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_SVR_KICK_OFF: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_SVR_KICK_OFF, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_SVR_EXCEPTION: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_SVR_EXCEPTION, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_USER_CONNECTION_SYNC: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_USER_CONNECTION_SYNC, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_USER_CONNECTION_aUTH: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_USER_CONNECTION_aUTH, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_USER_CONNECTION_TEST: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_USER_CONNECTION_TEST, writer); break;
                case EvreRio.Net.Protocol.PushCodes.UNKNOW: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.UNKNOW, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_USER_CONNECTION_REPLACE: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_USER_CONNECTION_REPLACE, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_USER_CONNECTION_DISCONNECT: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_USER_CONNECTION_DISCONNECT, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_USER_LOGIN: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_USER_LOGIN, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_USER_LOGOUT: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_USER_LOGOUT, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_USER_INFORMATION_PERFECT: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_USER_INFORMATION_PERFECT, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_USER_ACTIVATE: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_USER_ACTIVATE, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_USER_CREATE_ACCOUNT: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_USER_CREATE_ACCOUNT, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_USER_APPEND_FRIEND_REQUEST: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_USER_APPEND_FRIEND_REQUEST, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_USER_APPEND_FRIEND_RESPONSE: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_USER_APPEND_FRIEND_RESPONSE, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_USER_FRIEND_ADD: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_USER_FRIEND_ADD, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_USER_FRIEND_DELETE: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_USER_FRIEND_DELETE, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_USER_FRIEND_UPDATE: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_USER_FRIEND_UPDATE, writer); break;
                case EvreRio.Net.Protocol.PushCodes.MSG_USER_CHATGROUP_INVITE: ProtoBuf.ProtoWriter.WriteInt32((int)EvreRio.Net.Protocol.PushCodes.MSG_USER_CHATGROUP_INVITE, writer); break;
                // An unlisted PushCodes value goes to ThrowEnumException instead of being written.
                default: ProtoBuf.ProtoWriter.ThrowEnumException(writer, val1); break;
            }
        }
        // pushTaskId is written under field number 3 for this message type. For
        // CBroadcastNotificationMessage it is read from field number 2.
        int value2 = obj.pushTaskId;
        // Zero is treated as the default and omitted, so a reader that sees no field 3 keeps the
        // pushTaskId the instance started with. As an example, 300 is written as header 0x18
        // followed by the varint bytes 0xAC 0x02: the low seven bits 0x2C get the continuation
        // bit, giving 0xAC, and the remaining 300 >> 7 = 2 gives 0x02.
        if (value2 != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            // WriteInt32 encodes the value as a varint. A negative id would take ten bytes, and
            // one above 127 takes two or more.
            ProtoBuf.ProtoWriter.WriteInt32(value2, writer);
        }
        // Extension fields captured by an earlier read are written after field 3, so unknown data
        // is sent on after the known members.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
}
