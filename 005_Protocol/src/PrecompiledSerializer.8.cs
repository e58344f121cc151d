public sealed partial class PrecompiledSerializer : global::ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Rebuilds a PlayerObjectiveMsg from the reader's current message: field 1 is objectiveCode,
    /// field 2 is progress and field 3 is active, and any other field number is kept as extension
    /// data. The incoming obj may be null; the first field read, or the end of input, creates the
    /// instance, so the caller always gets a non-null result.
    /// </summary>
    private static global::EvreRio.Net.Protocol.PlayerObjectiveMsg Read(global::EvreRio.Net.Protocol.PlayerObjectiveMsg obj, global::ProtoBuf.ProtoReader reader) {
        int fieldNumber;
        // ReadFieldHeader returns 0 at the end of the message or sub-item, which ends the loop.
        // Fields can arrive in any order and may repeat, in which case the later value overwrites
        // the earlier one.
        while((fieldNumber = reader.ReadFieldHeader()) > 0) {
            switch(fieldNumber) {
                case 1:
                    // The object is created only when the first field arrives. NoteObject
                    // registers the new instance with the reader before any of its fields are set,
                    // and each case repeats this check because any field number can come first.
                    if(obj == null) {
                        global::EvreRio.Net.Protocol.PlayerObjectiveMsg tmp = new global::EvreRio.Net.Protocol.PlayerObjectiveMsg();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, reader);
                        obj = tmp;
                    }
                    global::EvreRio.Net.Protocol.PlayerObjectiveMsg tmp1 = obj;
                    string tmp11 = reader.ReadString();
                    // A null string from the reader leaves the current objectiveCode as it is
                    // rather than clearing it.
                    if(tmp11 != null) tmp1.objectiveCode = tmp11; else {}
                    break;
                case 2:
                    if(obj == null) {
                        global::EvreRio.Net.Protocol.PlayerObjectiveMsg tmp2 = new global::EvreRio.Net.Protocol.PlayerObjectiveMsg();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp2, reader);
                        obj = tmp2;
                    }
                    // progress here is a float read with ReadSingle, unlike Powerup.progress
                    // further down, which is an Int32 read with ReadInt32.
                    obj.progress = reader.ReadSingle();
                    break;
                case 3:
                    if(obj == null) {
                        global::EvreRio.Net.Protocol.PlayerObjectiveMsg tmp3 = new global::EvreRio.Net.Protocol.PlayerObjectiveMsg();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp3, reader);
                        obj = tmp3;
                    }
                    obj.active = reader.ReadBoolean();
                    break;
                default:
                    if(obj == null) {
                        global::EvreRio.Net.Protocol.PlayerObjectiveMsg tmp4 = new global::EvreRio.Net.Protocol.PlayerObjectiveMsg();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp4, reader);
                        obj = tmp4;
                    }
                    // Unknown field numbers are not dropped: AppendExtensionData stores the raw
                    // field on obj, so a later Write of the same object can emit it again through
                    // ProtoWriter.AppendExtensionData.
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        // Reached when the message had no fields at all, for example a zero-length sub-item. A
        // fresh, noted instance is returned instead of null, so callers need no null check.
        if(obj == null) {
            global::EvreRio.Net.Protocol.PlayerObjectiveMsg tmp5 = new global::EvreRio.Net.Protocol.PlayerObjectiveMsg();
            global::ProtoBuf.ProtoReader.NoteObject(tmp5, reader);
            obj = tmp5;
        }
        return obj;
    }
    /// <summary>
    /// Serializes a Powerup as up to four fields in ascending number order, then any stored
    /// extension data. Fields 1 and 3 are always written, while fields 2 and 4 are skipped when
    /// they hold their empty or zero value.
    /// </summary>
    private static void Write(global::EvreRio.Net.Protocol.Powerup obj, global::ProtoBuf.ProtoWriter writer) {
        // Only the exact Powerup type is accepted. A derived instance makes ThrowUnexpectedSubtype
        // throw before anything is written, because this method knows nothing about the subclass's
        // extra fields.
        if(((object)obj).GetType() != typeof(global::EvreRio.Net.Protocol.Powerup)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::EvreRio.Net.Protocol.Powerup), ((object)obj).GetType());
        int tmp = obj.id;
        // id is written even when it is 0, so a reader always sees field 1. A negative id still
        // goes out as a varint, taking ten bytes on the wire.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp, writer);
        string tmp11 = obj.name;
        // A null name and an empty name are treated alike and emit nothing. For example, id=5,
        // name="", progress=0 and version=0 produce only field 1 (5) and field 3 (0); reading that
        // back leaves name at whatever a new Powerup holds.
        if(tmp11 != null && tmp11 != "") {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(tmp11, writer);
        } else {}
        // progress, like id, is written unconditionally, including 0.
        int tmp2 = obj.progress;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp2, writer);
        int tmp3 = obj.version;
        // version is written only when it is non-zero, so a version of 0 is never on the wire, and
        // a reader leaves the field at the value the new object already holds.
        if(tmp3 != default(int)) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp3, writer);
        } else {}
        // Writes back the unknown fields that Read collected into the object, after every known
        // field.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Mirror of the Powerup Write above, mapping field 1 to id, 2 to name, 3 to progress and 4 to
    /// version, all Int32 except name. It follows the same lazy-creation and extension-data rules
    /// as the PlayerObjectiveMsg reader.
    /// </summary>
    private static global::EvreRio.Net.Protocol.Powerup Read(global::EvreRio.Net.Protocol.Powerup obj, global::ProtoBuf.ProtoReader reader) {
        int fieldNumber;
        while((fieldNumber = reader.ReadFieldHeader()) > 0) {
            switch(fieldNumber) {
                case 1:
                    if(obj == null) {
                        global::EvreRio.Net.Protocol.Powerup tmp = new global::EvreRio.Net.Protocol.Powerup();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, reader);
                        obj = tmp;
                    }
                    obj.id = reader.ReadInt32();
                    break;
                case 2:
                    if(obj == null) {
                        global::EvreRio.Net.Protocol.Powerup tmp1 = new global::EvreRio.Net.Protocol.Powerup();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp1, reader);
                        obj = tmp1;
                    }
                    global::EvreRio.Net.Protocol.Powerup tmp2 = obj;
                    string tmp21 = reader.ReadString();
                    // As with objectiveCode, a null string from the reader keeps the existing
                    // name.
                    if(tmp21 != null) tmp2.name = tmp21; else {}
                    break;
                case 3:
                    if(obj == null) {
                        global::EvreRio.Net.Protocol.Powerup tmp3 = new global::EvreRio.Net.Protocol.Powerup();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp3, reader);
                        obj = tmp3;
                    }
                    obj.progress = reader.ReadInt32();
                    break;
                case 4:
                    if(obj == null) {
                        global::EvreRio.Net.Protocol.Powerup tmp4 = new global::EvreRio.Net.Protocol.Powerup();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp4, reader);
                        obj = tmp4;
                    }
                    obj.version = reader.ReadInt32();
                    break;
                default:
                    if(obj == null) {
                        global::EvreRio.Net.Protocol.Powerup tmp5 = new global::EvreRio.Net.Protocol.Powerup();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp5, reader);
                        obj = tmp5;
                    }
                    // Any field number other than 1 to 4 is kept as extension data, so newer
                    // senders' fields survive a read-then-write round trip.
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        // An empty message still yields a new Powerup, so the method never returns null.
        if(obj == null) {
            global::EvreRio.Net.Protocol.Powerup tmp6 = new global::EvreRio.Net.Protocol.Powerup();
            global::ProtoBuf.ProtoReader.NoteObject(tmp6, reader);
            obj = tmp6;
        }
        return obj;
    }
    /// <summary>
    /// Writes the enum as field 1 carrying an explicit wire number for each member: REFRESH is 1,
    /// COMPLETE is 2 and CUSTOM is 3. The numbers come from this switch, not from the enum's own
    /// underlying values, so the mapping here and in the matching Read must be changed together.
    /// </summary>
    private static void Write(global::EvreRio.Net.Protocol.ProfileSelection obj, global::ProtoBuf.ProtoWriter writer) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        switch(obj) {
            case global::EvreRio.Net.Protocol.ProfileSelection.REFRESH:
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case global::EvreRio.Net.Protocol.ProfileSelection.COMPLETE:
                global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            case global::EvreRio.Net.Protocol.ProfileSelection.CUSTOM:
                global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                break;
            default:
                // Any value outside the three listed members, such as a cast integer, makes
                // ThrowEnumException throw instead of writing a number the reader could not map.
                global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                break;
        }
    }
    /// <summary>
    /// Reads one Int32 and maps it back through the same table Write uses; for example, 2 becomes
    /// COMPLETE. The obj argument is not used, so the result depends only on the number read.
    /// </summary>
    private static global::EvreRio.Net.Protocol.ProfileSelection Read(global::EvreRio.Net.Protocol.ProfileSelection obj, global::ProtoBuf.ProtoReader reader) {
        global::EvreRio.Net.Protocol.ProfileSelection result = default(global::EvreRio.Net.Protocol.ProfileSelection);
        int value = reader.ReadInt32();
        switch(value) {
            case 1:
                result = global::EvreRio.Net.Protocol.ProfileSelection.REFRESH;
                break;
            case 2:
                result = global::EvreRio.Net.Protocol.ProfileSelection.COMPLETE;
                break;
            case 3:
                result = global::EvreRio.Net.Protocol.ProfileSelection.CUSTOM;
                break;
            default:
                // An unmapped number, for example 0 or 4, makes ThrowEnumException throw. The
                // default assigned to result above is therefore only returned if that call does
                // not throw.
                reader.ThrowEnumException(typeof(global::EvreRio.Net.Protocol.ProfileSelection), value);
                break;
        }
        return result;
    }
    /// <summary>
    /// Writes a PushCodes value as field 1 with wire numbers 1 to 22 in the order of the cases
    /// below; for example, ROOM_SAVE_CODE goes out as 7 and COMPLETE_STATUS_CODE as 22. Adding a
    /// member means adding a case both here and in the Read that follows, with the same number.
    /// </summary>
    private static void Write(global::EvreRio.Net.Protocol.PushCodes obj, global::ProtoBuf.ProtoWriter writer) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        switch(obj) {
            case global::EvreRio.Net.Protocol.PushCodes.APPEND_DATA:
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case global::EvreRio.Net.Protocol.PushCodes.PROFILE_LOAD_CODE:
                global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            case global::EvreRio.Net.Protocol.PushCodes.PROFILE_SAVE_CODE:
                global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                break;
            case global::EvreRio.Net.Protocol.PushCodes.PRODUCT_DEF_CODE:
                global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                break;
            case global::EvreRio.Net.Protocol.PushCodes.LEADERBOARD_LOAD_CODE:
                global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                break;
            case global::EvreRio.Net.Protocol.PushCodes.ROOM_LOAD_CODE:
                global::ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                break;
            case global::EvreRio.Net.Protocol.PushCodes.ROOM_SAVE_CODE:
                global::ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                break;
            case global::EvreRio.Net.Protocol.PushCodes.ROOM_DELETE_CODE:
                global::ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                break;
            case global::EvreRio.Net.Protocol.PushCodes.ACTIVE_POWERUP_CODE:
                global::ProtoBuf.ProtoWriter.WriteInt32(9, writer);
                break;
            case global::EvreRio.Net.Protocol.PushCodes.AVAILABLE_POWERUP_CODE:
                global::ProtoBuf.ProtoWriter.WriteInt32(10, writer);
                break;
            case global::EvreRio.Net.Protocol.PushCodes.USE_POWERUP_CODE:
                global::ProtoBuf.ProtoWriter.WriteInt32(11, writer);
                break;
            case global::EvreRio.Net.Protocol.PushCodes.POWERUP_PROGRESS_CODE:
                global::ProtoBuf.ProtoWriter.WriteInt32(12, writer);
                break;
            case global::EvreRio.Net.Protocol.PushCodes.UPDATE_POWERUP_CODE:
                global::ProtoBuf.ProtoWriter.WriteInt32(13, writer);
                break;
            case global::EvreRio.Net.Protocol.PushCodes.PROFILE_PROGRESS_CODE:
                global::ProtoBuf.ProtoWriter.WriteInt32(14, writer);
                break;
            case global::EvreRio.Net.Protocol.PushCodes.PROFILE_HISTORY_CODE:
                global::ProtoBuf.ProtoWriter.WriteInt32(15, writer);
                break;
            case global::EvreRio.Net.Protocol.PushCodes.ACHIEVEMENT_PROGRESS_CODE:
                global::ProtoBuf.ProtoWriter.WriteInt32(16, writer);
                break;
            case global::EvreRio.Net.Protocol.PushCodes.FRIEND_POWERUP_REQUEST:
                global::ProtoBuf.ProtoWriter.WriteInt32(17, writer);
                break;
            case global::EvreRio.Net.Protocol.PushCodes.FRIEND_POWERUP_ACCEPT_REQUEST:
                global::ProtoBuf.ProtoWriter.WriteInt32(18, writer);
                break;
            case global::EvreRio.Net.Protocol.PushCodes.FRIEND_POWERUP_ACCEPT:
                global::ProtoBuf.ProtoWriter.WriteInt32(19, writer);
                break;
            case global::EvreRio.Net.Protocol.PushCodes.FRIEND_POWERUP_REJECT:
                global::ProtoBuf.ProtoWriter.WriteInt32(20, writer);
                break;
            case global::EvreRio.Net.Protocol.PushCodes.FRIEND_POWERUP_USED:
                global::ProtoBuf.ProtoWriter.WriteInt32(21, writer);
                break;
            case global::EvreRio.Net.Protocol.PushCodes.COMPLETE_STATUS_CODE:
                global::ProtoBuf.ProtoWriter.WriteInt32(22, writer);
                break;
            default:
                // Values not covered by a case throw rather than being written.
                global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                break;
        }
    }
    /// <summary>
    /// Inverse of the table above: the Int32 read selects the member, so 9 yields
    /// ACTIVE_POWERUP_CODE. The obj parameter is ignored.
    /// </summary>
    private static global::EvreRio.Net.Protocol.PushCodes Read(global::EvreRio.Net.Protocol.PushCodes obj, global::ProtoBuf.ProtoReader reader) {
        global::EvreRio.Net.Protocol.PushCodes result = default(global::EvreRio.Net.Protocol.PushCodes);
        int value = reader.ReadInt32();
        switch(value) {
            case 1:
                result = global::EvreRio.Net.Protocol.PushCodes.APPEND_DATA;
                break;
            case 2:
                result = global::EvreRio.Net.Protocol.PushCodes.PROFILE_LOAD_CODE;
                break;
            case 3:
                result = global::EvreRio.Net.Protocol.PushCodes.PROFILE_SAVE_CODE;
                break;
            case 4:
                result = global::EvreRio.Net.Protocol.PushCodes.PRODUCT_DEF_CODE;
                break;
            case 5:
                result = global::EvreRio.Net.Protocol.PushCodes.LEADERBOARD_LOAD_CODE;
                break;
            case 6:
                result = global::EvreRio.Net.Protocol.PushCodes.ROOM_LOAD_CODE;
                break;
            case 7:
                result = global::EvreRio.Net.Protocol.PushCodes.ROOM_SAVE_CODE;
                break;
            case 8:
                result = global::EvreRio.Net.Protocol.PushCodes.ROOM_DELETE_CODE;
                break;
            case 9:
                result = global::EvreRio.Net.Protocol.PushCodes.ACTIVE_POWERUP_CODE;
                break;
            case 10:
                result = global::EvreRio.Net.Protocol.PushCodes.AVAILABLE_POWERUP_CODE;
                break;
            case 11:
                result = global::EvreRio.Net.Protocol.PushCodes.USE_POWERUP_CODE;
                break;
            case 12:
                result = global::EvreRio.Net.Protocol.PushCodes.POWERUP_PROGRESS_CODE;
                break;
            case 13:
                result = global::EvreRio.Net.Protocol.PushCodes.UPDATE_POWERUP_CODE;
                break;
            case 14:
                result = global::EvreRio.Net.Protocol.PushCodes.PROFILE_PROGRESS_CODE;
                break;
            case 15:
                result = global::EvreRio.Net.Protocol.PushCodes.PROFILE_HISTORY_CODE;
                break;
            case 16:
                result = global::EvreRio.Net.Protocol.PushCodes.ACHIEVEMENT_PROGRESS_CODE;
                break;
            case 17:
                result = global::EvreRio.Net.Protocol.PushCodes.FRIEND_POWERUP_REQUEST;
                break;
            case 18:
                result = global::EvreRio.Net.Protocol.PushCodes.FRIEND_POWERUP_ACCEPT_REQUEST;
                break;
            case 19:
                result = global::EvreRio.Net.Protocol.PushCodes.FRIEND_POWERUP_ACCEPT;
                break;
            case 20:
                result = global::EvreRio.Net.Protocol.PushCodes.FRIEND_POWERUP_REJECT;
                break;
            case 21:
                result = global::EvreRio.Net.Protocol.PushCodes.FRIEND_POWERUP_USED;
                break;
            case 22:
                result = global::EvreRio.Net.Protocol.PushCodes.COMPLETE_STATUS_CODE;
                break;
            default:
                // Numbers outside 1 to 22 throw, so a sender using a newer code this table lacks
                // makes the read fail instead of producing a default value.
                reader.ThrowEnumException(typeof(global::EvreRio.Net.Protocol.PushCodes), value);
                break;
        }
        return result;
    }
    /// <summary>
    /// Serializes a RegisterRequest in field order: the optional nested deviceInfo, the
    /// registerAnyway flag, one nested entry per socialInfo item, then maxLeaderboardSize and any
    /// stored extension data. Nested messages use the overloads of Write for their own types.
    /// </summary>
    private static void Write(global::EvreRio.Net.Protocol.RegisterRequest obj, global::ProtoBuf.ProtoWriter writer) {
        if(((object)obj).GetType() != typeof(global::EvreRio.Net.Protocol.RegisterRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::EvreRio.Net.Protocol.RegisterRequest), ((object)obj).GetType());
        global::EvreRio.Net.Protocol.DeviceInfoMsg tmp = obj.deviceInfo;
        // A null deviceInfo writes nothing for field 1. Otherwise StartSubItem and EndSubItem wrap
        // the nested Write so the nested message gets its length-delimited framing.
        if(tmp != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, writer);
            Write(tmp, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        } else {}
        // registerAnyway is always written, including false, as a varint 0 or 1.
        bool tmp1 = obj.registerAnyway;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteBoolean(tmp1, writer);
        global::System.Collections.Generic.List<global::EvreRio.Net.Protocol.SocialInfo> tmp2 = obj.socialInfo;
        // A null list and an empty list both emit nothing. Each element becomes its own field-3
        // entry with its own sub-item framing, so three items give three separate field-3 headers
        // rather than one packed block.
        if(tmp2 != null) {
            global::System.Collections.Generic.List<global::EvreRio.Net.Protocol.SocialInfo> arr = tmp2;
            foreach(global::EvreRio.Net.Protocol.SocialInfo item in arr) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        } else {}
        // maxLeaderboardSize is written unconditionally, even when 0.
        int tmp3 = obj.maxLeaderboardSize;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp3, writer);
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads a RegisterRequest, mapping field 1 to deviceInfo, 2 to registerAnyway, 3 to socialInfo
    /// items and 4 to maxLeaderboardSize. Nested messages are read between StartSubItem and
    /// EndSubItem so each nested Read stops at the end of its own bytes.
    /// </summary>
    private static global::EvreRio.Net.Protocol.RegisterRequest Read(global::EvreRio.Net.Protocol.RegisterRequest obj, global::ProtoBuf.ProtoReader reader) {
        int fieldNumber;
        while((fieldNumber = reader.ReadFieldHeader()) > 0) {
            switch(fieldNumber) {
                case 1:
                    if(obj == null) {
                        global::EvreRio.Net.Protocol.RegisterRequest tmp = new global::EvreRio.Net.Protocol.RegisterRequest();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, reader);
                        obj = tmp;
                    }
                    global::EvreRio.Net.Protocol.RegisterRequest tmp1 = obj;
                    // The current deviceInfo is handed to the DeviceInfoMsg overload of Read, and
                    // whatever it returns is stored unless it is null.
                    global::EvreRio.Net.Protocol.DeviceInfoMsg tmp11 = obj.deviceInfo;
                    // token is declared in this case but shares the whole switch block's scope, so
                    // case 3 assigns it instead of declaring it again. A second declaration under
                    // the same name in another case would not compile.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    global::EvreRio.Net.Protocol.DeviceInfoMsg tmp2 = Read(tmp11, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    if(tmp2 != null) tmp1.deviceInfo = tmp2; else {}
                    break;
                case 2:
                    if(obj == null) {
                        global::EvreRio.Net.Protocol.RegisterRequest tmp3 = new global::EvreRio.Net.Protocol.RegisterRequest();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp3, reader);
                        obj = tmp3;
                    }
                    obj.registerAnyway = reader.ReadBoolean();
                    break;
                case 3:
                    if(obj == null) {
                        global::EvreRio.Net.Protocol.RegisterRequest tmp4 = new global::EvreRio.Net.Protocol.RegisterRequest();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp4, reader);
                        obj = tmp4;
                    }
                    global::System.Collections.Generic.List<global::EvreRio.Net.Protocol.SocialInfo> tmp5 = obj.socialInfo;
                    // Starts from the existing socialInfo list, or from a new list when that is
                    // null, and appends the decoded items to it.
                    if(tmp5 == default(global::System.Collections.Generic.List<global::EvreRio.Net.Protocol.SocialInfo>)) tmp5 = new global::System.Collections.Generic.List<global::EvreRio.Net.Protocol.SocialInfo>();
                    // Remembers the field number, 3 here, so the loop below only continues while
                    // the next header repeats it.
                    int num = reader.FieldNumber;
                    // The header of the first item was already consumed by ReadFieldHeader, so the
                    // body runs once before any check. TryReadFieldHeader then consumes the next
                    // header only when it is field 3 again; any other field is left for the outer
                    // loop.
                    do
                    {
                        global::System.Collections.Generic.List<global::EvreRio.Net.Protocol.SocialInfo> tmp6 = tmp5;
                        token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Each item is read from null, so every entry is a new SocialInfo rather
                        // than a merge into an existing one.
                        global::EvreRio.Net.Protocol.SocialInfo tmp7 = Read((global::EvreRio.Net.Protocol.SocialInfo)null, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        tmp6.Add(tmp7);
                    }while(reader.TryReadFieldHeader(num));
                    break;
                case 4:
                    if(obj == null) {
                        global::EvreRio.Net.Protocol.RegisterRequest tmp8 = new global::EvreRio.Net.Protocol.RegisterRequest();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp8, reader);
                        obj = tmp8;
                    }
                    // A later field 4 overwrites an earlier one.
                    obj.maxLeaderboardSize = reader.ReadInt32();
                    break;
                default:
                    if(obj == null) {
                        global::EvreRio.Net.Protocol.RegisterRequest tmp9 = new global::EvreRio.Net.Protocol.RegisterRequest();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp9, reader);
                        obj = tmp9;
                    }
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if(obj == null) {
            global::EvreRio.Net.Protocol.RegisterRequest tmp10 = new global::EvreRio.Net.Protocol.RegisterRequest();
            global::ProtoBuf.ProtoReader.NoteObject(tmp10, reader);
            obj = tmp10;
        }
        return obj;
    }
    /// <summary>
    /// Serializes a RegisterResponse as two optional nested messages, signature in field 1 and
    /// completeStatus in field 2, each skipped when null. Stored extension data follows.
    /// </summary>
    private static void Write(global::EvreRio.Net.Protocol.RegisterResponse obj, global::ProtoBuf.ProtoWriter writer) {
        if(((object)obj).GetType() != typeof(global::EvreRio.Net.Protocol.RegisterResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::EvreRio.Net.Protocol.RegisterResponse), ((object)obj).GetType());
        global::EvreRio.Net.Protocol.Signature tmp = obj.signature;
        if(tmp != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, writer);
            Write(tmp, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        } else {}
        // A second token variable named token is legal here because each one lives inside its own
        // if block.
        global::EvreRio.Net.Protocol.CompleteStatusResponse tmp1 = obj.completeStatus;
        if(tmp1 != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp1, writer);
            Write(tmp1, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        } else {}
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads a RegisterResponse. Each nested field is passed its current value through the matching
    /// overload of Read, and the returned object replaces it only when non-null, so a missing or
    /// null result leaves the earlier value.
    /// </summary>
    private static global::EvreRio.Net.Protocol.RegisterResponse Read(global::EvreRio.Net.Protocol.RegisterResponse obj, global::ProtoBuf.ProtoReader reader) {
        int fieldNumber;
        while((fieldNumber = reader.ReadFieldHeader()) > 0) {
            switch(fieldNumber) {
                case 1:
                    if(obj == null) {
                        global::EvreRio.Net.Protocol.RegisterResponse tmp = new global::EvreRio.Net.Protocol.RegisterResponse();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, reader);
                        obj = tmp;
                    }
                    global::EvreRio.Net.Protocol.RegisterResponse tmp1 = obj;
                    global::EvreRio.Net.Protocol.Signature tmp11 = obj.signature;
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    global::EvreRio.Net.Protocol.Signature tmp2 = Read(tmp11, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    if(tmp2 != null) tmp1.signature = tmp2; else {}
                    break;
                case 2:
                    if(obj == null) {
                        global::EvreRio.Net.Protocol.RegisterResponse tmp3 = new global::EvreRio.Net.Protocol.RegisterResponse();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp3, reader);
                        obj = tmp3;
                    }
                    global::EvreRio.Net.Protocol.RegisterResponse tmp4 = obj;
                    global::EvreRio.Net.Protocol.CompleteStatusResponse tmp41 = obj.completeStatus;
                    // Reuses the token declared in case 1, which shares the switch block's scope.
                    token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    global::EvreRio.Net.Protocol.CompleteStatusResponse tmp5 = Read(tmp41, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    if(tmp5 != null) tmp4.completeStatus = tmp5; else {}
                    break;
                default:
                    if(obj == null) {
                        global::EvreRio.Net.Protocol.RegisterResponse tmp6 = new global::EvreRio.Net.Protocol.RegisterResponse();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp6, reader);
                        obj = tmp6;
                    }
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if(obj == null) {
            global::EvreRio.Net.Protocol.RegisterResponse tmp7 = new global::EvreRio.Net.Protocol.RegisterResponse();
            global::ProtoBuf.ProtoReader.NoteObject(tmp7, reader);
            obj = tmp7;
        }
        return obj;
    }
    /// <summary>
    /// Writes ResponseCodes as field 1 using the wire numbers in this switch, 1 to 13; for example,
    /// ROOM_CREATED is 9 and USERNAME_TAKEN is 13. The matching Read must use the same numbers.
    /// </summary>
    private static void Write(global::EvreRio.Net.Protocol.ResponseCodes obj, global::ProtoBuf.ProtoWriter writer) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        switch(obj) {
            case global::EvreRio.Net.Protocol.ResponseCodes.SUCCESS:
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case global::EvreRio.Net.Protocol.ResponseCodes.PRODUCT_DEFINITION_UPTODATE:
                global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            case global::EvreRio.Net.Protocol.ResponseCodes.FAILED:
                global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                break;
            case global::EvreRio.Net.Protocol.ResponseCodes.PLAYER_CREATED:
                global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                break;
            case global::EvreRio.Net.Protocol.ResponseCodes.CLIENT_VERSION_OUTOFDATE:
                global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                break;
            case global::EvreRio.Net.Protocol.ResponseCodes.CLIENT_VERSION_UNSUPPORTED:
                global::ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                break;
            case global::EvreRio.Net.Protocol.ResponseCodes.REGISTRATION_EXPIRED:
                global::ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                break;
            case global::EvreRio.Net.Protocol.ResponseCodes.ROOMNAME_ALREADY_EXISTS:
                global::ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                break;
            case global::EvreRio.Net.Protocol.ResponseCodes.ROOM_CREATED:
                global::ProtoBuf.ProtoWriter.WriteInt32(9, writer);
                break;
            case global::EvreRio.Net.Protocol.ResponseCodes.ROOM_DELETED:
                global::ProtoBuf.ProtoWriter.WriteInt32(10, writer);
                break;
            case global::EvreRio.Net.Protocol.ResponseCodes.ROOM_NOT_EXISTS:
                global::ProtoBuf.ProtoWriter.WriteInt32(11, writer);
                break;
            case global::EvreRio.Net.Protocol.ResponseCodes.FRIEND_POWERUP_LIMIT:
                global::ProtoBuf.ProtoWriter.WriteInt32(12, writer);
                break;
            case global::EvreRio.Net.Protocol.ResponseCodes.USERNAME_TAKEN:
                global::ProtoBuf.ProtoWriter.WriteInt32(13, writer);
                break;
            default:
                // Unlisted values throw instead of being written.
                global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                break;
        }
    }
    /// <summary>
    /// Maps the Int32 read back to a ResponseCodes member, so 3 yields FAILED. Any number outside 1
    /// to 13 throws, and the obj argument is ignored.
    /// </summary>
    private static global::EvreRio.Net.Protocol.ResponseCodes Read(global::EvreRio.Net.Protocol.ResponseCodes obj, global::ProtoBuf.ProtoReader reader) {
        global::EvreRio.Net.Protocol.ResponseCodes result = default(global::EvreRio.Net.Protocol.ResponseCodes);
        int value = reader.ReadInt32();
        switch(value) {
            case 1:
                result = global::EvreRio.Net.Protocol.ResponseCodes.SUCCESS;
                break;
            case 2:
                result = global::EvreRio.Net.Protocol.ResponseCodes.PRODUCT_DEFINITION_UPTODATE;
                break;
            case 3:
                result = global::EvreRio.Net.Protocol.ResponseCodes.FAILED;
                break;
            case 4:
                result = global::EvreRio.Net.Protocol.ResponseCodes.PLAYER_CREATED;
                break;
            case 5:
                result = global::EvreRio.Net.Protocol.ResponseCodes.CLIENT_VERSION_OUTOFDATE;
                break;
            case 6:
                result = global::EvreRio.Net.Protocol.ResponseCodes.CLIENT_VERSION_UNSUPPORTED;
                break;
            case 7:
                result = global::EvreRio.Net.Protocol.ResponseCodes.REGISTRATION_EXPIRED;
                break;
            case 8:
                result = global::EvreRio.Net.Protocol.ResponseCodes.ROOMNAME_ALREADY_EXISTS;
                break;
            case 9:
                result = global::EvreRio.Net.Protocol.ResponseCodes.ROOM_CREATED;
                break;
            case 10:
                result = global::EvreRio.Net.Protocol.ResponseCodes.ROOM_DELETED;
                break;
            case 11:
                result = global::EvreRio.Net.Protocol.ResponseCodes.ROOM_NOT_EXISTS;
                break;
            case 12:
                result = global::EvreRio.Net.Protocol.ResponseCodes.FRIEND_POWERUP_LIMIT;
                break;
            case 13:
                result = global::EvreRio.Net.Protocol.ResponseCodes.USERNAME_TAKEN;
                break;
            default:
                reader.ThrowEnumException(typeof(global::EvreRio.Net.Protocol.ResponseCodes), value);
                break;
        }
        return result;
    }
    /// <summary>
    /// Serializes an SAddFriends: an optional nested signature, one string field per id, the
    /// friendType enum as field 3, then extension data. The enum is written inline through its own
    /// switch rather than through a separate Write overload.
    /// </summary>
    private static void Write(global::EvreRio.Net.Protocol.SAddFriends obj, global::ProtoBuf.ProtoWriter writer) {
        if(((object)obj).GetType() != typeof(global::EvreRio.Net.Protocol.SAddFriends)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::EvreRio.Net.Protocol.SAddFriends), ((object)obj).GetType());
        global::EvreRio.Net.Protocol.Signature tmp = obj.signature;
        if(tmp != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, writer);
            Write(tmp, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        } else {}
        global::System.Collections.Generic.List<string> tmp1 = obj.ids;
        // A null ids list and an empty list both emit nothing. Each id becomes a separate field-2
        // string entry, so two ids give two field-2 headers.
        if(tmp1 != null) {
            global::System.Collections.Generic.List<string> arr = tmp1;
            foreach(string item in arr) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(item, writer);
            }
        } else {}
        global::EvreRio.Net.Protocol.Socialization tmp2 = obj.friendType;
        // friendType is always written, using wire numbers 1 to 4 for the four Socialization
        // members listed below; for example, GC is written as 3.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        switch(tmp2) {
            case global::EvreRio.Net.Protocol.Socialization.FB:
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case global::EvreRio.Net.Protocol.Socialization.GREE:
                global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            case global::EvreRio.Net.Protocol.Socialization.GC:
                global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                break;
            case global::EvreRio.Net.Protocol.Socialization.TWITTER:
                global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                break;
            default:
                // A friendType value outside the four members throws, which aborts the whole
                // SAddFriends write after the earlier fields were already emitted.
                global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, tmp2);
                break;
        }
        // Unknown fields captured when the object was read are written last, after field 3.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
}
