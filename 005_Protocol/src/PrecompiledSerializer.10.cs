public sealed partial class PrecompiledSerializer : ProtoBuf.Meta.TypeModel {
    static void Write(EvreRio.Net.Protocol.SLeaderboard obj, ProtoBuf.ProtoWriter writer){
        // Compares the runtime type by reference against the exact declared type. Any instance of
        // a subclass of SLeaderboard is handed to ThrowUnexpectedSubtype before a single field
        // reaches the writer, while an instance of exactly SLeaderboard passes straight through.
        if (((object)(obj.GetType()) != (object)(typeof(EvreRio.Net.Protocol.SLeaderboard)))) {
            ThrowUnexpectedSubtype(typeof(EvreRio.Net.Protocol.SLeaderboard), obj.GetType());
        }
        // Field 1 is left out entirely when signature is null. A reader then sees no tag 1 and
        // keeps whatever signature its target object already held.
        EvreRio.Net.Protocol.Signature fsignature = obj.signature;
        if ((fsignature != null)) {
            // WireType.String together with StartSubItem and EndSubItem frames the nested
            // Signature as a length-delimited block. The token returned by StartSubItem must be
            // handed back to EndSubItem after the nested Write, and nothing for the outer message
            // may be written between the two calls.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken fToken = ProtoBuf.ProtoWriter.StartSubItem(fsignature, writer);
            // Overload resolution picks the Signature writer here, not this method, because
            // fsignature is typed Signature; the nested fields land inside the sub-item opened
            // just above.
            Write(fsignature, writer);
            ProtoBuf.ProtoWriter.EndSubItem(fToken, writer);
        }
        EvreRio.Net.Protocol.LeaderboardType ftype = obj.type;
        // The type field is written on every call, even when it holds the enum's default, because
        // no default-value test guards it. The header for field 2 with the variant wire type is
        // the single byte 0x10, that is (2 << 3) | 0.
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        // Maps each member to an explicit wire number rather than relying on the C# underlying
        // integer. PLANET goes out as 1 and COINS as 2, so the field appears as 10 01 or 10 02;
        // the matching Read below uses the same table in reverse.
        switch (ftype) {
            case EvreRio.Net.Protocol.LeaderboardType.PLANET:
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case EvreRio.Net.Protocol.LeaderboardType.COINS:
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            default:
                // Any other value, such as an integer cast to the enum, ends in the library's
                // ThrowEnumException. The field header for field 2 has already been written by
                // then, and nothing after this point in the message is reached.
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, ftype);
                break;
        }
        EvreRio.Net.Protocol.Location flocation = obj.location;
        // Location is field 3 in this message, while SSubmitResults below writes the same enum
        // under field 2. The six members map to 1 through 6 in the order listed, and Read must
        // keep the same table.
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        switch (flocation) {
            case EvreRio.Net.Protocol.Location.GLOBAL:
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case EvreRio.Net.Protocol.Location.FRIEND:
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            case EvreRio.Net.Protocol.Location.LOCAL:
                ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                break;
            case EvreRio.Net.Protocol.Location.COMET_FRIEND:
                ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                break;
            case EvreRio.Net.Protocol.Location.COMET_GLOBAL:
                ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                break;
            case EvreRio.Net.Protocol.Location.COMET_LOCAL:
                ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                break;
            default:
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, flocation);
                break;
        }
        int ftop = obj.top;
        // top is always written, zero included. For example, top = 300 becomes header 0x20
        // followed by the varint AC 02. Under the standard int32 varint rule, a negative top is
        // sign-extended and takes ten bytes.
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(ftop, writer);
        // Replays any unrecognized fields that Read stored on obj, after all known fields. Tags
        // this model does not list therefore survive a read-then-write round trip instead of being
        // dropped.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    
    /// <summary>
    /// Pulls field headers until ReadFieldHeader returns 0 at the end of the current message or
    /// sub-item, and dispatches on the field number. obj may come in null; an instance is then
    /// created the first time any field arrives, or at the end if none does.
    /// </summary>
    static EvreRio.Net.Protocol.SLeaderboard Read(EvreRio.Net.Protocol.SLeaderboard obj, ProtoBuf.ProtoReader reader) {
        // These locals are declared outside the loop and reused for each occurrence of their
        // field. When a field number repeats in the stream, each occurrence assigns the object
        // again, so the last value read is the one kept.
        EvreRio.Net.Protocol.LeaderboardType ftype = default(EvreRio.Net.Protocol.LeaderboardType);
        EvreRio.Net.Protocol.Location flocation = default(EvreRio.Net.Protocol.Location);
        int num;
        while (((num = reader.ReadFieldHeader()) > 0)) {
            switch (num) {
                case 1:
                    // The same create-then-NoteObject step opens every case. The reader registers
                    // the new instance before any nested content is read, which keeps reference
                    // tracking in step with object creation.
                    if ((obj == null)) {
                        obj = new EvreRio.Net.Protocol.SLeaderboard();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    EvreRio.Net.Protocol.SLeaderboard fa = obj;
                    // The current signature, possibly null, is passed into the nested Read. A
                    // second field 1 in the stream therefore reaches the nested reader with the
                    // object built from the first occurrence.
                    EvreRio.Net.Protocol.Signature fsignature = obj.signature;
                    // StartSubItem reads the length prefix and bounds the reader to that block.
                    // The token must go to EndSubItem once the nested Read returns, which restores
                    // the enclosing message's bounds so the outer loop can carry on.
                    ProtoBuf.SubItemToken fToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                    EvreRio.Net.Protocol.Signature fs = Read(fsignature, reader);
                    ProtoBuf.ProtoReader.EndSubItem(fToken, reader);
                    // Only a non-null result replaces the field, so a null coming back from the
                    // nested Read leaves the previous signature in place.
                    if ((fs != null)) {
                        fa.signature = fs;
                    }
                    break;
                case 2:
                    if ((obj == null)) {
                        obj = new EvreRio.Net.Protocol.SLeaderboard();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    EvreRio.Net.Protocol.SLeaderboard fa0 = obj;
                    // Worked example: the bytes 10 02 give field number 2, then ReadInt32 yields
                    // 2, which the switch turns into COINS. A 3 would reach ThrowEnumException and
                    // never be stored.
                    int finnertype = reader.ReadInt32();
                    switch (finnertype) {
                        case 1:
                            ftype = EvreRio.Net.Protocol.LeaderboardType.PLANET;
                            break;
                        case 2:
                            ftype = EvreRio.Net.Protocol.LeaderboardType.COINS;
                            break;
                        default:
                            // The reader's ThrowEnumException raises an exception, so the
                            // assignment to fa0.type below is reached only with PLANET or COINS.
                            reader.ThrowEnumException(typeof(EvreRio.Net.Protocol.LeaderboardType), finnertype);
                            break;
                    }
                    fa0.type = ftype;
                    break;
                case 3:
                    if ((obj == null)) {
                        obj = new EvreRio.Net.Protocol.SLeaderboard();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    EvreRio.Net.Protocol.SLeaderboard fa1 = obj;
                    // Same numbering as the Write side: 1 through 6 become GLOBAL, FRIEND, LOCAL,
                    // COMET_FRIEND, COMET_GLOBAL and COMET_LOCAL. Any other number raises through
                    // ThrowEnumException.
                    int finnerlocation = reader.ReadInt32();
                    switch (finnerlocation) {
                        case 1:
                            flocation = EvreRio.Net.Protocol.Location.GLOBAL;
                            break;
                        case 2:
                            flocation = EvreRio.Net.Protocol.Location.FRIEND;
                            break;
                        case 3:
                            flocation = EvreRio.Net.Protocol.Location.LOCAL;
                            break;
                        case 4:
                            flocation = EvreRio.Net.Protocol.Location.COMET_FRIEND;
                            break;
                        case 5:
                            flocation = EvreRio.Net.Protocol.Location.COMET_GLOBAL;
                            break;
                        case 6:
                            flocation = EvreRio.Net.Protocol.Location.COMET_LOCAL;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(EvreRio.Net.Protocol.Location), finnerlocation);
                            break;
                    }
                    fa1.location = flocation;
                    break;
                case 4:
                    if ((obj == null)) {
                        obj = new EvreRio.Net.Protocol.SLeaderboard();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    // top is stored as read, with no range check, so any int32 the wire holds,
                    // negative values included, lands on the object.
                    obj.top = reader.ReadInt32();
                    break;
                // Unknown field numbers are not skipped. They are kept on obj through
                // AppendExtensionData, and the matching Write replays them through
                // ProtoWriter.AppendExtensionData.
                default:
                    if ((obj == null)) {
                        obj = new EvreRio.Net.Protocol.SLeaderboard();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        // Reached when the message carried no fields at all, such as a zero-length sub-item read
        // with a null obj. Because of this branch the method never returns null.
        if ((obj == null)) {
            obj = new EvreRio.Net.Protocol.SLeaderboard();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    
    static void Write(EvreRio.Net.Protocol.SocialInfo obj, ProtoBuf.ProtoWriter writer){
        // The same exact-type check as the other writers: a subclass instance goes to
        // ThrowUnexpectedSubtype before any field is emitted.
        if (((object)(obj.GetType()) != (object)(typeof(EvreRio.Net.Protocol.SocialInfo)))) {
            ThrowUnexpectedSubtype(typeof(EvreRio.Net.Protocol.SocialInfo), obj.GetType());
        }
        // Each string field is skipped when null or when empty. An empty id and a missing id
        // therefore produce the same bytes, and the reading side keeps whatever id its object
        // started with.
        string fid = obj.id;
        if ((fid != null)) {
            if ((fid != "")) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(fid, writer);
            }
        }
        string ftoken = obj.token;
        if ((ftoken != null)) {
            if ((ftoken != "")) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(ftoken, writer);
            }
        }
        string fname = obj.name;
        if ((fname != null)) {
            if ((fname != "")) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(fname, writer);
            }
        }
        EvreRio.Net.Protocol.Socialization fsocializationType = obj.socializationType;
        // socializationType is always emitted, unlike the strings and the flag, so even the enum's
        // default is on the wire. Only VK, MY, FB and OK are accepted, as 1 to 4.
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
        switch (fsocializationType) {
            case EvreRio.Net.Protocol.Socialization.VK:
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case EvreRio.Net.Protocol.Socialization.MY:
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            case EvreRio.Net.Protocol.Socialization.FB:
                ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                break;
            case EvreRio.Net.Protocol.Socialization.OK:
                ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                break;
            default:
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, fsocializationType);
                break;
        }
        bool fused = obj.used;
        // used is written only when true, as header 0x28 followed by 01. A false value leaves
        // field 5 out, and Read then leaves the object's used as it was.
        if ((fused != false)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(fused, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    
    static EvreRio.Net.Protocol.SocialInfo Read(EvreRio.Net.Protocol.SocialInfo obj, ProtoBuf.ProtoReader reader) {
        // This local holds the mapped enum between the inner switch and the assignment to fa2; it
        // is shared by every occurrence of field 4 in the loop.
        EvreRio.Net.Protocol.Socialization fsocializationType = default(EvreRio.Net.Protocol.Socialization);
        int num;
        while (((num = reader.ReadFieldHeader()) > 0)) {
            switch (num) {
                case 1:
                    if ((obj == null)) {
                        obj = new EvreRio.Net.Protocol.SocialInfo();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    EvreRio.Net.Protocol.SocialInfo fa = obj;
                    // ReadString consumes a length-prefixed UTF-8 block. The null check keeps a
                    // null result from overwriting id, while an empty string read from the wire is
                    // stored as is.
                    string fid = reader.ReadString();
                    if ((fid != null)) {
                        fa.id = fid;
                    }
                    break;
                case 2:
                    if ((obj == null)) {
                        obj = new EvreRio.Net.Protocol.SocialInfo();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    EvreRio.Net.Protocol.SocialInfo fa0 = obj;
                    string ftoken = reader.ReadString();
                    if ((ftoken != null)) {
                        fa0.token = ftoken;
                    }
                    break;
                case 3:
                    if ((obj == null)) {
                        obj = new EvreRio.Net.Protocol.SocialInfo();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    EvreRio.Net.Protocol.SocialInfo fa1 = obj;
                    string fname = reader.ReadString();
                    if ((fname != null)) {
                        fa1.name = fname;
                    }
                    break;
                case 4:
                    if ((obj == null)) {
                        obj = new EvreRio.Net.Protocol.SocialInfo();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    EvreRio.Net.Protocol.SocialInfo fa2 = obj;
                    // Worked example: header 0x20 followed by 03 is field 4 with value 3, which
                    // becomes FB. Values outside 1 to 4 throw rather than being stored.
                    int finnersocializationType = reader.ReadInt32();
                    switch (finnersocializationType) {
                        case 1:
                            fsocializationType = EvreRio.Net.Protocol.Socialization.VK;
                            break;
                        case 2:
                            fsocializationType = EvreRio.Net.Protocol.Socialization.MY;
                            break;
                        case 3:
                            fsocializationType = EvreRio.Net.Protocol.Socialization.FB;
                            break;
                        case 4:
                            fsocializationType = EvreRio.Net.Protocol.Socialization.OK;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(EvreRio.Net.Protocol.Socialization), finnersocializationType);
                            break;
                    }
                    fa2.socializationType = fsocializationType;
                    break;
                case 5:
                    if ((obj == null)) {
                        obj = new EvreRio.Net.Protocol.SocialInfo();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    // Reads the varint that WriteBoolean produced for field 5; since Write sends
                    // this field only when true, a present field normally carries 1.
                    obj.used = reader.ReadBoolean();
                    break;
                default:
                    if ((obj == null)) {
                        obj = new EvreRio.Net.Protocol.SocialInfo();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    // As in SLeaderboard, unknown tags are stored on the object so SocialInfo's
                    // Write can emit them again at the end of the message.
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if ((obj == null)) {
            obj = new EvreRio.Net.Protocol.SocialInfo();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    
    /// <summary>
    /// Writes a bare Socialization value as field 1 of its own message. It uses the same 1 to 4
    /// numbering as SocialInfo's field 4, so both forms agree on the wire.
    /// </summary>
    static void Write(EvreRio.Net.Protocol.Socialization value, ProtoBuf.ProtoWriter writer){
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        switch (value) {
            case EvreRio.Net.Protocol.Socialization.VK:
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case EvreRio.Net.Protocol.Socialization.MY:
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            case EvreRio.Net.Protocol.Socialization.FB:
                ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                break;
            case EvreRio.Net.Protocol.Socialization.OK:
                ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                break;
            default:
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
                break;
        }
    }
    
    /// <summary>
    /// Reads only the varint value and makes no ReadFieldHeader call. The caller must already have
    /// consumed the field header before calling this method.
    /// </summary>
    static EvreRio.Net.Protocol.Socialization Read(EvreRio.Net.Protocol.Socialization value, ProtoBuf.ProtoReader reader) {
        // result starts at the enum default, but each path through the switch either assigns a
        // member or throws. A successful read therefore always returns one of the four listed
        // members.
        EvreRio.Net.Protocol.Socialization result = default(EvreRio.Net.Protocol.Socialization);
        int finnerresult = reader.ReadInt32();
        switch (finnerresult) {
            case 1:
                result = EvreRio.Net.Protocol.Socialization.VK;
                break;
            case 2:
                result = EvreRio.Net.Protocol.Socialization.MY;
                break;
            case 3:
                result = EvreRio.Net.Protocol.Socialization.FB;
                break;
            case 4:
                result = EvreRio.Net.Protocol.Socialization.OK;
                break;
            default:
                reader.ThrowEnumException(typeof(EvreRio.Net.Protocol.Socialization), finnerresult);
                break;
        }
        return result;
    }
    
    static void Write(EvreRio.Net.Protocol.SRegister obj, ProtoBuf.ProtoWriter writer){
        // Rejects subclass instances the same way as the other writers, before hereiam is written.
        if (((object)(obj.GetType()) != (object)(typeof(EvreRio.Net.Protocol.SRegister)))) {
            ThrowUnexpectedSubtype(typeof(EvreRio.Net.Protocol.SRegister), obj.GetType());
        }
        // hereiam is written unconditionally. False still costs two bytes, 08 00, and true becomes
        // 08 01.
        bool fhereiam = obj.hereiam;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteBoolean(fhereiam, writer);
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    
    /// <summary>
    /// With one known field, every other field number goes to extension data. An empty message
    /// still yields a fresh SRegister, noted on the reader.
    /// </summary>
    static EvreRio.Net.Protocol.SRegister Read(EvreRio.Net.Protocol.SRegister obj, ProtoBuf.ProtoReader reader) {
        int num;
        while (((num = reader.ReadFieldHeader()) > 0)) {
            switch (num) {
                case 1:
                    if ((obj == null)) {
                        obj = new EvreRio.Net.Protocol.SRegister();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    obj.hereiam = reader.ReadBoolean();
                    break;
                default:
                    if ((obj == null)) {
                        obj = new EvreRio.Net.Protocol.SRegister();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if ((obj == null)) {
            obj = new EvreRio.Net.Protocol.SRegister();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    
    
    static void Write(EvreRio.Net.Protocol.SSelectProfile obj, ProtoBuf.ProtoWriter writer){
        if (((object)(obj.GetType()) != (object)(typeof(EvreRio.Net.Protocol.SSelectProfile)))) {
            ThrowUnexpectedSubtype(typeof(EvreRio.Net.Protocol.SSelectProfile), obj.GetType());
        }
        // The same optional, length-delimited signature block as SLeaderboard's field 1, omitted
        // when null.
        EvreRio.Net.Protocol.Signature fsignature = obj.signature;
        if ((fsignature != null)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken fToken = ProtoBuf.ProtoWriter.StartSubItem(fsignature, writer);
            Write(fsignature, writer);
            ProtoBuf.ProtoWriter.EndSubItem(fToken, writer);
        }
        // choice is always written, as 1 for RESTORE, 2 for MERGE and 3 for CREATE_NEW. Anything
        // else throws after the field 2 header has already gone out.
        EvreRio.Net.Protocol.ProfileSelection fchoice = obj.choice;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        switch (fchoice) {
            case EvreRio.Net.Protocol.ProfileSelection.RESTORE:
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case EvreRio.Net.Protocol.ProfileSelection.MERGE:
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            case EvreRio.Net.Protocol.ProfileSelection.CREATE_NEW:
                ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                break;
            default:
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, fchoice);
                break;
        }
        // updateInfo is a second nested message, under field 3. It has its own sub-item token,
        // fToken0, which must be closed before field 4 is written.
        EvreRio.Net.Protocol.UpdateInfo fupdateInfo = obj.updateInfo;
        if ((fupdateInfo != null)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken fToken0 = ProtoBuf.ProtoWriter.StartSubItem(fupdateInfo, writer);
            Write(fupdateInfo, writer);
            ProtoBuf.ProtoWriter.EndSubItem(fToken0, writer);
        }
        // previousAccountId is skipped when zero, so zero and absent share one encoding. For
        // example, 150 is written as header 0x20 followed by 96 01.
        int fpreviousAccountId = obj.previousAccountId;
        if ((fpreviousAccountId != 0)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(fpreviousAccountId, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    
    static EvreRio.Net.Protocol.SSelectProfile Read(EvreRio.Net.Protocol.SSelectProfile obj, ProtoBuf.ProtoReader reader) {
        // The same pattern as the other readers: a mapped enum local, a field loop, and lazy
        // creation of obj in every case.
        EvreRio.Net.Protocol.ProfileSelection fchoice = default(EvreRio.Net.Protocol.ProfileSelection);
        int num;
        while (((num = reader.ReadFieldHeader()) > 0)) {
            switch (num) {
                case 1:
                    if ((obj == null)) {
                        obj = new EvreRio.Net.Protocol.SSelectProfile();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    EvreRio.Net.Protocol.SSelectProfile fa = obj;
                    EvreRio.Net.Protocol.Signature fsignature = obj.signature;
                    ProtoBuf.SubItemToken fToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                    EvreRio.Net.Protocol.Signature fs = Read(fsignature, reader);
                    ProtoBuf.ProtoReader.EndSubItem(fToken, reader);
                    if ((fs != null)) {
                        fa.signature = fs;
                    }
                    break;
                case 2:
                    if ((obj == null)) {
                        obj = new EvreRio.Net.Protocol.SSelectProfile();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    EvreRio.Net.Protocol.SSelectProfile fa0 = obj;
                    int finnerchoice = reader.ReadInt32();
                    switch (finnerchoice) {
                        case 1:
                            fchoice = EvreRio.Net.Protocol.ProfileSelection.RESTORE;
                            break;
                        case 2:
                            fchoice = EvreRio.Net.Protocol.ProfileSelection.MERGE;
                            break;
                        case 3:
                            fchoice = EvreRio.Net.Protocol.ProfileSelection.CREATE_NEW;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(EvreRio.Net.Protocol.ProfileSelection), finnerchoice);
                            break;
                    }
                    fa0.choice = fchoice;
                    break;
                case 3:
                    if ((obj == null)) {
                        obj = new EvreRio.Net.Protocol.SSelectProfile();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    EvreRio.Net.Protocol.SSelectProfile fa1 = obj;
                    // The current updateInfo is passed in, as with the signature. A null result
                    // leaves the field unchanged, and fToken0 bounds the reader to the nested
                    // block until EndSubItem.
                    EvreRio.Net.Protocol.UpdateInfo fupdateInfo = obj.updateInfo;
                    ProtoBuf.SubItemToken fToken0 = ProtoBuf.ProtoReader.StartSubItem(reader);
                    EvreRio.Net.Protocol.UpdateInfo fs0 = Read(fupdateInfo, reader);
                    ProtoBuf.ProtoReader.EndSubItem(fToken0, reader);
                    if ((fs0 != null)) {
                        fa1.updateInfo = fs0;
                    }
                    break;
                case 4:
                    if ((obj == null)) {
                        obj = new EvreRio.Net.Protocol.SSelectProfile();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    // Because the writer omits zero, a missing field 4 leaves previousAccountId at
                    // whatever the new or supplied object held.
                    obj.previousAccountId = reader.ReadInt32();
                    break;
                default:
                    if ((obj == null)) {
                        obj = new EvreRio.Net.Protocol.SSelectProfile();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if ((obj == null)) {
            obj = new EvreRio.Net.Protocol.SSelectProfile();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    
    static void Write(EvreRio.Net.Protocol.SSetCoins obj, ProtoBuf.ProtoWriter writer){
        if (((object)(obj.GetType()) != (object)(typeof(EvreRio.Net.Protocol.SSetCoins)))) {
            ThrowUnexpectedSubtype(typeof(EvreRio.Net.Protocol.SSetCoins), obj.GetType());
        }
        // The same optional nested signature under field 1.
        EvreRio.Net.Protocol.Signature fsignature = obj.signature;
        if ((fsignature != null)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken fToken = ProtoBuf.ProtoWriter.StartSubItem(fsignature, writer);
            Write(fsignature, writer);
            ProtoBuf.ProtoWriter.EndSubItem(fToken, writer);
        }
        // Unlike previousAccountId, coins is written even when zero, so every message carries
        // field 2: header 0x10 followed by the varint, for example 10 00 for no coins.
        int fcoins = obj.coins;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(fcoins, writer);
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    
    static EvreRio.Net.Protocol.SSetCoins Read(EvreRio.Net.Protocol.SSetCoins obj, ProtoBuf.ProtoReader reader) {
        int num;
        while (((num = reader.ReadFieldHeader()) > 0)) {
            switch (num) {
                case 1:
                    if ((obj == null)) {
                        obj = new EvreRio.Net.Protocol.SSetCoins();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    EvreRio.Net.Protocol.SSetCoins fa = obj;
                    EvreRio.Net.Protocol.Signature fsignature = obj.signature;
                    ProtoBuf.SubItemToken fToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                    EvreRio.Net.Protocol.Signature fs = Read(fsignature, reader);
                    ProtoBuf.ProtoReader.EndSubItem(fToken, reader);
                    if ((fs != null)) {
                        fa.signature = fs;
                    }
                    break;
                case 2:
                    if ((obj == null)) {
                        obj = new EvreRio.Net.Protocol.SSetCoins();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    // Stored without any range check, so negative counts read from the wire are
                    // kept as they are.
                    obj.coins = reader.ReadInt32();
                    break;
                default:
                    if ((obj == null)) {
                        obj = new EvreRio.Net.Protocol.SSetCoins();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        // An empty SSetCoins message still returns a new object rather than null.
        if ((obj == null)) {
            obj = new EvreRio.Net.Protocol.SSetCoins();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    
    
    static void Write(EvreRio.Net.Protocol.SSubmitResults obj, ProtoBuf.ProtoWriter writer){
        // The exact-type guard comes first here too, so a subclass instance never reaches the
        // field writes.
        if (((object)(obj.GetType()) != (object)(typeof(EvreRio.Net.Protocol.SSubmitResults)))) {
            ThrowUnexpectedSubtype(typeof(EvreRio.Net.Protocol.SSubmitResults), obj.GetType());
        }
        EvreRio.Net.Protocol.Signature fsignature = obj.signature;
        if ((fsignature != null)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken fToken = ProtoBuf.ProtoWriter.StartSubItem(fsignature, writer);
            Write(fsignature, writer);
            ProtoBuf.ProtoWriter.EndSubItem(fToken, writer);
        }
        // In this message location is field 2, not 3 as in SLeaderboard, but it uses the same 1 to
        // 6 member mapping. A reader of these bytes must use these field numbers, not
        // SLeaderboard's.
        EvreRio.Net.Protocol.Location flocation = obj.location;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        switch (flocation) {
            case EvreRio.Net.Protocol.Location.GLOBAL:
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case EvreRio.Net.Protocol.Location.FRIEND:
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            case EvreRio.Net.Protocol.Location.LOCAL:
                ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                break;
            case EvreRio.Net.Protocol.Location.COMET_FRIEND:
                ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                break;
            case EvreRio.Net.Protocol.Location.COMET_GLOBAL:
                ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                break;
            case EvreRio.Net.Protocol.Location.COMET_LOCAL:
                ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                break;
            default:
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, flocation);
                break;
        }
        // points and time are both always written. time goes out as an int64 varint under field 4
        // (header 0x20), so values beyond the int32 range still round-trip at the cost of extra
        // varint bytes.
        int fpoints = obj.points;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(fpoints, writer);
        long ftime = obj.time;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt64(ftime, writer);
        // Extension data collected on read is appended last, after the time field, matching the
        // order used by every other writer here.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
}
