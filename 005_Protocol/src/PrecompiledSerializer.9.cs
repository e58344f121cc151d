#pragma warning disable 1591, 0612
using System;
using EvreRio.Net.Protocol;

public sealed partial class PrecompiledSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Reads SAddFriends fields into obj, or into a new instance when obj is null, so a non-null
    /// obj is merged into rather than replaced. Field 1 is the nested Signature, field 2 is the
    /// repeated ids strings, field 3 is the friendType enum, and any other number is stored as
    /// extension data.
    /// </summary>
    static SAddFriends Read(SAddFriends obj, ProtoBuf.ProtoReader reader)
    {
        object instance = obj;
        int field;
        int enumValue;
        // ReadFieldHeader returns 0 at the end of the message, or at the end of the enclosing
        // sub-item when this Read runs nested, which ends the loop.
        while((field = reader.ReadFieldHeader()) > 0)
        {
        switch(field){
            case 1:
                // Every case creates the instance only on first need, and NoteObject registers it
                // with the reader before any of its fields are filled.
                if(instance == null)
                {
                    instance = new SAddFriends();
                    ProtoBuf.ProtoReader.NoteObject((object)instance, reader);
                }
                SAddFriends signatureTarget = (SAddFriends)instance;
                // Passing the current signature lets the nested Read merge into it. StartSubItem
                // limits the reader to the length-prefixed sub-message, so the nested loop stops
                // at its end. EndSubItem must get the same token to restore the outer position.
                Signature existingSignature = ((SAddFriends)instance).signature;
                ProtoBuf.SubItemToken token_ = ProtoBuf.ProtoReader.StartSubItem(reader);
                Signature readSignature = Read(existingSignature, reader);
                ProtoBuf.ProtoReader.EndSubItem(token_, reader);
                if(readSignature != null)
                {
                    signatureTarget.signature = readSignature;
                }
                break;
            case 2:
                if(instance == null)
                {
                    instance = new SAddFriends();
                    ProtoBuf.ProtoReader.NoteObject((object)instance, reader);
                }
                System.Collections.Generic.List<string> ids = ((SAddFriends)instance).ids;
                if (ids == null)
                {
                    ids = new System.Collections.Generic.List<string>();
                }
                // The current field number is saved so the loop keeps reading while the next
                // header has the same number. For example, ids "a" and "b" sent as two consecutive
                // field-2 records are both added in one pass. TryReadFieldHeader consumes a header
                // only when it matches, so any other header is left for the outer while loop.
                int fieldNumber = reader.FieldNumber;
                do
                    ids.Add(reader.ReadString());
                while (reader.TryReadFieldHeader(fieldNumber));
                break;
            case 3:
                if(instance == null)
                {
                    instance = new SAddFriends();
                    ProtoBuf.ProtoReader.NoteObject((object)instance, reader);
                }
                SAddFriends friendTypeTarget = (SAddFriends)instance;
                // The raw value is kept in enumValue so the exception can report it. Only 1
                // through 4 map to Socialization; 0 or 5, for example, throws instead of storing
                // an undeclared value.
                switch(enumValue = reader.ReadInt32()){
                    case 1:
                        friendTypeTarget.friendType = ((Socialization)1); break;
                    case 2:
                        friendTypeTarget.friendType = ((Socialization)2); break;
                    case 3:
                        friendTypeTarget.friendType = ((Socialization)3); break;
                    case 4:
                        friendTypeTarget.friendType = ((Socialization)4); break;
                    default:    reader.ThrowEnumException(typeof(Socialization), enumValue); break;
                }
                break;
            // An unknown field number, such as 9, is copied into the instance's extension data
            // rather than skipped, so the instance type must implement IExtensible or this cast
            // fails.
            default:
                if(instance == null)
                {
                    instance = new SAddFriends();
                    ProtoBuf.ProtoReader.NoteObject((object)instance, reader);
                }
                reader.AppendExtensionData((ProtoBuf.IExtensible)instance);
                break;
        }
        }
        // A message with no fields, or a zero-length sub-item, still produces a new registered
        // instance, so this Read returns a non-null object when called with null.
        if(instance == null)
        {
            instance = new SAddFriends();
            ProtoBuf.ProtoReader.NoteObject((object)instance, reader);
        }
        return (SAddFriends)instance;
    }
    /// <summary>
    /// Writes SBroadcastNotificationMessage as fields 1, 3, 4 and 5. Nothing is written under field
    /// number 2. Optional fields are skipped when null or equal to their default.
    /// </summary>
    static void Write(SBroadcastNotificationMessage message , global::ProtoBuf.ProtoWriter writer)
    {
        SBroadcastNotificationMessage obj = message;
        // Only the exact type is accepted. A subclass would carry fields this routine does not
        // know, so it is rejected through ThrowUnexpectedSubtype.
        if(obj.GetType() != typeof(SBroadcastNotificationMessage)){ThrowUnexpectedSubtype(typeof(SBroadcastNotificationMessage), obj.GetType());}

        Signature signature = (Signature)obj.signature;
        if(signature != null)
        {
            // Sub-messages go out length-delimited (WireType.String). StartSubItem reserves room
            // for the length and EndSubItem fills it in, so the nested Write must run between the
            // two calls.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token_ = ProtoBuf.ProtoWriter.StartSubItem(signature, writer);
            Write(signature, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token_, writer);
        }
        string text = obj.text;
        if(text != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(text, writer);
        }
        DeviceType deviceType = (DeviceType)obj.deviceType;
        // DeviceType 5 is treated as the default and omitted. For example, deviceType 5 writes
        // nothing for field 4, while deviceType 2 writes the field-4 header and then the varint 2.
        // A reader therefore sees no field 4 and leaves deviceType as the instance already has it.
        if(deviceType != ((DeviceType)5))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            switch(deviceType){
                case ((DeviceType)1):
                    ProtoBuf.ProtoWriter.WriteInt32(1, writer); break;
                case ((DeviceType)2):
                    ProtoBuf.ProtoWriter.WriteInt32(2, writer); break;
                case ((DeviceType)3):
                    ProtoBuf.ProtoWriter.WriteInt32(3, writer); break;
                case ((DeviceType)4):
                    ProtoBuf.ProtoWriter.WriteInt32(4, writer); break;
                case ((DeviceType)5):
                    ProtoBuf.ProtoWriter.WriteInt32(5, writer); break;
                case ((DeviceType)6):
                    ProtoBuf.ProtoWriter.WriteInt32(6, writer); break;
                // Any value outside 1 through 6 throws rather than putting an undeclared number on
                // the wire. The header is already written by that point.
                default:    ProtoBuf.ProtoWriter.ThrowEnumException(writer, deviceType); break;
            }
        }
        Time localTime = (Time)obj.localTime;
        if(localTime != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken timeToken = ProtoBuf.ProtoWriter.StartSubItem(localTime, writer);
            Write(localTime, writer);
            ProtoBuf.ProtoWriter.EndSubItem(timeToken, writer);
        }
        // Extension data picked up by an earlier Read is appended after all known fields.
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Mirrors the Write above for fields 1, 3, 4 and 5. Because there is no case 2, a field-2
    /// record lands in extension data.
    /// </summary>
    static SBroadcastNotificationMessage Read(SBroadcastNotificationMessage obj, ProtoBuf.ProtoReader reader)
    {
        object instance = obj;
        int field;
        int enumValue;
        while((field = reader.ReadFieldHeader()) > 0)
        {
        switch(field){
            case 1:
                if(instance == null)
                {
                    instance = new SBroadcastNotificationMessage();
                    ProtoBuf.ProtoReader.NoteObject((object)instance, reader);
                }
                SBroadcastNotificationMessage signatureTarget = (SBroadcastNotificationMessage)instance;
                Signature existingSignature = ((SBroadcastNotificationMessage)instance).signature;
                ProtoBuf.SubItemToken token_ = ProtoBuf.ProtoReader.StartSubItem(reader);
                Signature readSignature = Read(existingSignature, reader);
                ProtoBuf.ProtoReader.EndSubItem(token_, reader);
                if(readSignature != null)
                {
                    signatureTarget.signature = readSignature;
                }
                break;
            case 3:
                if(instance == null)
                {
                    instance = new SBroadcastNotificationMessage();
                    ProtoBuf.ProtoReader.NoteObject((object)instance, reader);
                }
                SBroadcastNotificationMessage textTarget = (SBroadcastNotificationMessage)instance;
                // The null check keeps an existing text value from being overwritten with null.
                string text = reader.ReadString();
                if(text != null)
                {
                    textTarget.text = text;
                }
                break;
            case 4:
                if(instance == null)
                {
                    instance = new SBroadcastNotificationMessage();
                    ProtoBuf.ProtoReader.NoteObject((object)instance, reader);
                }
                SBroadcastNotificationMessage deviceTarget = (SBroadcastNotificationMessage)instance;
                // Accepts the six DeviceType values 1 through 6 and throws on anything else,
                // including 0.
                switch(enumValue = reader.ReadInt32()){
                    case 1:
                        deviceTarget.deviceType = ((DeviceType)1); break;
                    case 2:
                        deviceTarget.deviceType = ((DeviceType)2); break;
                    case 3:
                        deviceTarget.deviceType = ((DeviceType)3); break;
                    case 4:
                        deviceTarget.deviceType = ((DeviceType)4); break;
                    case 5:
                        deviceTarget.deviceType = ((DeviceType)5); break;
                    case 6:
                        deviceTarget.deviceType = ((DeviceType)6); break;
                    default:    reader.ThrowEnumException(typeof(DeviceType), enumValue); break;
                }
                break;
            case 5:
                if(instance == null)
                {
                    instance = new SBroadcastNotificationMessage();
                    ProtoBuf.ProtoReader.NoteObject((object)instance, reader);
                }
                SBroadcastNotificationMessage timeTarget = (SBroadcastNotificationMessage)instance;
                // The existing localTime is handed to the nested Read so that incoming fields
                // merge into it, the same pattern used for signature.
                Time existingTime = ((SBroadcastNotificationMessage)instance).localTime;
                ProtoBuf.SubItemToken timeToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                Time readTime = Read(existingTime, reader);
                ProtoBuf.ProtoReader.EndSubItem(timeToken, reader);
                if(readTime != null)
                {
                    timeTarget.localTime = readTime;
                }
                break;
            default:
                if(instance == null)
                {
                    instance = new SBroadcastNotificationMessage();
                    ProtoBuf.ProtoReader.NoteObject((object)instance, reader);
                }
                reader.AppendExtensionData((ProtoBuf.IExtensible)instance);
                break;
        }
        }
        if(instance == null)
        {
            instance = new SBroadcastNotificationMessage();
            ProtoBuf.ProtoReader.NoteObject((object)instance, reader);
        }
        return (SBroadcastNotificationMessage)instance;
    }
    /// <summary>
    /// Writes SCancelPushTaskMessage: the optional signature as field 1, then taskId as field 2.
    /// </summary>
    static void Write(SCancelPushTaskMessage message , global::ProtoBuf.ProtoWriter writer)
    {
        SCancelPushTaskMessage obj = message;
        if(obj.GetType() != typeof(SCancelPushTaskMessage)){ThrowUnexpectedSubtype(typeof(SCancelPushTaskMessage), obj.GetType());}

        Signature signature = (Signature)obj.signature;
        if(signature != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token_ = ProtoBuf.ProtoWriter.StartSubItem(signature, writer);
            Write(signature, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token_, writer);
        }
        int taskId = (int)obj.taskId;
        // taskId has no default check, so field 2 is written even when it is 0. Every serialized
        // SCancelPushTaskMessage carries it.
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(taskId, writer);
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Reads field 1 as a nested Signature and field 2 as taskId. Any other number goes to
    /// extension data.
    /// </summary>
    static SCancelPushTaskMessage Read(SCancelPushTaskMessage obj, ProtoBuf.ProtoReader reader)
    {
        object instance = obj;
        int field;
        while((field = reader.ReadFieldHeader()) > 0)
        {
        switch(field){
            case 1:
                if(instance == null)
                {
                    instance = new SCancelPushTaskMessage();
                    ProtoBuf.ProtoReader.NoteObject((object)instance, reader);
                }
                SCancelPushTaskMessage signatureTarget = (SCancelPushTaskMessage)instance;
                Signature existingSignature = ((SCancelPushTaskMessage)instance).signature;
                ProtoBuf.SubItemToken token_ = ProtoBuf.ProtoReader.StartSubItem(reader);
                Signature readSignature = Read(existingSignature, reader);
                ProtoBuf.ProtoReader.EndSubItem(token_, reader);
                if(readSignature != null)
                {
                    signatureTarget.signature = readSignature;
                }
                break;
            case 2:
                if(instance == null)
                {
                    instance = new SCancelPushTaskMessage();
                    ProtoBuf.ProtoReader.NoteObject((object)instance, reader);
                }
                SCancelPushTaskMessage taskTarget = (SCancelPushTaskMessage)instance;
                // If field 2 appears more than once, the last value read wins.
                taskTarget.taskId = reader.ReadInt32();
                break;
            default:
                if(instance == null)
                {
                    instance = new SCancelPushTaskMessage();
                    ProtoBuf.ProtoReader.NoteObject((object)instance, reader);
                }
                reader.AppendExtensionData((ProtoBuf.IExtensible)instance);
                break;
        }
        }
        if(instance == null)
        {
            instance = new SCancelPushTaskMessage();
            ProtoBuf.ProtoReader.NoteObject((object)instance, reader);
        }
        return (SCancelPushTaskMessage)instance;
    }
    /// <summary>
    /// Writes SDirectNotificationMessage. receiverId, patternId and deviceType are written
    /// unconditionally as fields 2, 3 and 4. The signature (field 1) and additionalNotificationInfo
    /// (field 5) are written only when non-null.
    /// </summary>
    static void Write(SDirectNotificationMessage message , global::ProtoBuf.ProtoWriter writer)
    {
        SDirectNotificationMessage obj = message;
        if(obj.GetType() != typeof(SDirectNotificationMessage)){ThrowUnexpectedSubtype(typeof(SDirectNotificationMessage), obj.GetType());}

        Signature signature = (Signature)obj.signature;
        if(signature != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token_ = ProtoBuf.ProtoWriter.StartSubItem(signature, writer);
            Write(signature, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token_, writer);
        }
        int receiverId = (int)obj.receiverId;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(receiverId, writer);
        int patternId = (int)obj.patternId;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(patternId, writer);
        DeviceType deviceType = (DeviceType)obj.deviceType;
        // Unlike the broadcast message, deviceType here has no skipped default: 5 is written as
        // the varint 5. Any value outside 1 through 6 still throws.
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
        switch(deviceType){
            case ((DeviceType)1):
                ProtoBuf.ProtoWriter.WriteInt32(1, writer); break;
            case ((DeviceType)2):
                ProtoBuf.ProtoWriter.WriteInt32(2, writer); break;
            case ((DeviceType)3):
                ProtoBuf.ProtoWriter.WriteInt32(3, writer); break;
            case ((DeviceType)4):
                ProtoBuf.ProtoWriter.WriteInt32(4, writer); break;
            case ((DeviceType)5):
                ProtoBuf.ProtoWriter.WriteInt32(5, writer); break;
            case ((DeviceType)6):
                ProtoBuf.ProtoWriter.WriteInt32(6, writer); break;
            default:    ProtoBuf.ProtoWriter.ThrowEnumException(writer, deviceType); break;
        }
        // The nested AdditionalNotificationInfo goes through its own Write overload inside a
        // length-delimited sub-item under field 5.
        AdditionalNotificationInfo additionalInfo = (AdditionalNotificationInfo)obj.additionalNotificationInfo;
        if(additionalInfo != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken infoToken = ProtoBuf.ProtoWriter.StartSubItem(additionalInfo, writer);
            Write(additionalInfo, writer);
            ProtoBuf.ProtoWriter.EndSubItem(infoToken, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Reads fields 1 through 5 of SDirectNotificationMessage, merging nested messages into any
    /// existing ones. Unknown numbers become extension data.
    /// </summary>
    static SDirectNotificationMessage Read(SDirectNotificationMessage obj, ProtoBuf.ProtoReader reader)
    {
        object instance = obj;
        int field;
        int enumValue;
        while((field = reader.ReadFieldHeader()) > 0)
        {
        switch(field){
            case 1:
                if(instance == null)
                {
                    instance = new SDirectNotificationMessage();
                    ProtoBuf.ProtoReader.NoteObject((object)instance, reader);
                }
                SDirectNotificationMessage signatureTarget = (SDirectNotificationMessage)instance;
                Signature existingSignature = ((SDirectNotificationMessage)instance).signature;
                ProtoBuf.SubItemToken token_ = ProtoBuf.ProtoReader.StartSubItem(reader);
                Signature readSignature = Read(existingSignature, reader);
                ProtoBuf.ProtoReader.EndSubItem(token_, reader);
                if(readSignature != null)
                {
                    signatureTarget.signature = readSignature;
                }
                break;
            case 2:
                if(instance == null)
                {
                    instance = new SDirectNotificationMessage();
                    ProtoBuf.ProtoReader.NoteObject((object)instance, reader);
                }
                SDirectNotificationMessage receiverTarget = (SDirectNotificationMessage)instance;
                // receiverId and patternId are read as plain Int32 varints to match the WriteInt32
                // calls on the write side.
                receiverTarget.receiverId = reader.ReadInt32();
                break;
            case 3:
                if(instance == null)
                {
                    instance = new SDirectNotificationMessage();
                    ProtoBuf.ProtoReader.NoteObject((object)instance, reader);
                }
                SDirectNotificationMessage patternTarget = (SDirectNotificationMessage)instance;
                patternTarget.patternId = reader.ReadInt32();
                break;
            case 4:
                if(instance == null)
                {
                    instance = new SDirectNotificationMessage();
                    ProtoBuf.ProtoReader.NoteObject((object)instance, reader);
                }
                SDirectNotificationMessage deviceTarget = (SDirectNotificationMessage)instance;
                // Same DeviceType mapping as the broadcast Read: 1 through 6 are accepted, and any
                // other value throws with the raw number.
                switch(enumValue = reader.ReadInt32()){
                    case 1:
                        deviceTarget.deviceType = ((DeviceType)1); break;
                    case 2:
                        deviceTarget.deviceType = ((DeviceType)2); break;
                    case 3:
                        deviceTarget.deviceType = ((DeviceType)3); break;
                    case 4:
                        deviceTarget.deviceType = ((DeviceType)4); break;
                    case 5:
                        deviceTarget.deviceType = ((DeviceType)5); break;
                    case 6:
                        deviceTarget.deviceType = ((DeviceType)6); break;
                    default:    reader.ThrowEnumException(typeof(DeviceType), enumValue); break;
                }
                break;
            case 5:
                if(instance == null)
                {
                    instance = new SDirectNotificationMessage();
                    ProtoBuf.ProtoReader.NoteObject((object)instance, reader);
                }
                SDirectNotificationMessage infoTarget = (SDirectNotificationMessage)instance;
                // The existing additionalNotificationInfo, which may be null, is passed in so the
                // nested Read can fill it or create one.
                AdditionalNotificationInfo existingInfo = ((SDirectNotificationMessage)instance).additionalNotificationInfo;
                ProtoBuf.SubItemToken infoToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                AdditionalNotificationInfo readInfo = Read(existingInfo, reader);
                ProtoBuf.ProtoReader.EndSubItem(infoToken, reader);
                if(readInfo != null)
                {
                    infoTarget.additionalNotificationInfo = readInfo;
                }
                break;
            default:
                if(instance == null)
                {
                    instance = new SDirectNotificationMessage();
                    ProtoBuf.ProtoReader.NoteObject((object)instance, reader);
                }
                reader.AppendExtensionData((ProtoBuf.IExtensible)instance);
                break;
        }
        }
        if(instance == null)
        {
            instance = new SDirectNotificationMessage();
            ProtoBuf.ProtoReader.NoteObject((object)instance, reader);
        }
        return (SDirectNotificationMessage)instance;
    }
    /// <summary>
    /// Writes SGetProgress: the optional signature as field 1, then location as field 2. location
    /// is always written because it has no default check.
    /// </summary>
    static void Write(SGetProgress message , global::ProtoBuf.ProtoWriter writer)
    {
        SGetProgress obj = message;
        if(obj.GetType() != typeof(SGetProgress)){ThrowUnexpectedSubtype(typeof(SGetProgress), obj.GetType());}

        Signature signature = (Signature)obj.signature;
        if(signature != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token_ = ProtoBuf.ProtoWriter.StartSubItem(signature, writer);
            Write(signature, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token_, writer);
        }
        Location location = (Location)obj.location;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        // location must be one of Location values 1 through 6. Any other value, including 0,
        // throws after the field-2 header has been written.
        switch(location){
            case ((Location)1):
                ProtoBuf.ProtoWriter.WriteInt32(1, writer); break;
            case ((Location)2):
                ProtoBuf.ProtoWriter.WriteInt32(2, writer); break;
            case ((Location)3):
                ProtoBuf.ProtoWriter.WriteInt32(3, writer); break;
            case ((Location)4):
                ProtoBuf.ProtoWriter.WriteInt32(4, writer); break;
            case ((Location)5):
                ProtoBuf.ProtoWriter.WriteInt32(5, writer); break;
            case ((Location)6):
                ProtoBuf.ProtoWriter.WriteInt32(6, writer); break;
            default:    ProtoBuf.ProtoWriter.ThrowEnumException(writer, location); break;
        }
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Reads SGetProgress. Field 2 is decoded through the same six-value Location mapping, and
    /// other unknown numbers go to extension data.
    /// </summary>
    static SGetProgress Read(SGetProgress obj, ProtoBuf.ProtoReader reader)
    {
        object instance = obj;
        int field;
        int enumValue;
        while((field = reader.ReadFieldHeader()) > 0)
        {
        switch(field){
            case 1:
                if(instance == null)
                {
                    instance = new SGetProgress();
                    ProtoBuf.ProtoReader.NoteObject((object)instance, reader);
                }
                SGetProgress signatureTarget = (SGetProgress)instance;
                Signature existingSignature = ((SGetProgress)instance).signature;
                ProtoBuf.SubItemToken token_ = ProtoBuf.ProtoReader.StartSubItem(reader);
                Signature readSignature = Read(existingSignature, reader);
                ProtoBuf.ProtoReader.EndSubItem(token_, reader);
                if(readSignature != null)
                {
                    signatureTarget.signature = readSignature;
                }
                break;
            case 2:
                if(instance == null)
                {
                    instance = new SGetProgress();
                    ProtoBuf.ProtoReader.NoteObject((object)instance, reader);
                }
                SGetProgress locationTarget = (SGetProgress)instance;
                // For example, a wire value of 3 sets location to (Location)3, while 7 throws.
                switch(enumValue = reader.ReadInt32()){
                    case 1:
                        locationTarget.location = ((Location)1); break;
                    case 2:
                        locationTarget.location = ((Location)2); break;
                    case 3:
                        locationTarget.location = ((Location)3); break;
                    case 4:
                        locationTarget.location = ((Location)4); break;
                    case 5:
                        locationTarget.location = ((Location)5); break;
                    case 6:
                        locationTarget.location = ((Location)6); break;
                    default:    reader.ThrowEnumException(typeof(Location), enumValue); break;
                }
                break;
            default:
                if(instance == null)
                {
                    instance = new SGetProgress();
                    ProtoBuf.ProtoReader.NoteObject((object)instance, reader);
                }
                reader.AppendExtensionData((ProtoBuf.IExtensible)instance);
                break;
        }
        }
        if(instance == null)
        {
            instance = new SGetProgress();
            ProtoBuf.ProtoReader.NoteObject((object)instance, reader);
        }
        return (SGetProgress)instance;
    }
    /// <summary>
    /// Writes the Signature sub-message that every message above nests as its field 1. id is always
    /// written as field 1. secureId is written as field 2 only when non-null. version is written as
    /// field 3 only when set to something other than "2.1.0".
    /// </summary>
    static void Write(Signature signature , global::ProtoBuf.ProtoWriter writer)
    {
        Signature obj = signature;
        if(obj.GetType() != typeof(Signature)){ThrowUnexpectedSubtype(typeof(Signature), obj.GetType());}

        int id = (int)obj.id;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(id, writer);
        byte[] secureId = (byte[])obj.secureId;
        if(secureId != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteBytes(secureId, writer);
        }
        string version = (string)obj.version;
        // A version of "2.1.0" or null produces no field 3. For example, "2.2.0" is written, but
        // "2.1.0" is not. When reading, a missing field 3 leaves version as the instance already
        // has it.
        if(version != null && version != ("2.1.0"))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(version, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Reads Signature fields 1 through 3 and keeps any other field number as extension data. All
    /// the message Reads above call it inside a sub-item, so the loop ends at that sub-item's
    /// length.
    /// </summary>
    static Signature Read(Signature obj, ProtoBuf.ProtoReader reader)
    {
        object instance = obj;
        int field;
        while((field = reader.ReadFieldHeader()) > 0)
        {
        switch(field){
            case 1:
                if(instance == null)
                {
                    instance = new Signature();
                    ProtoBuf.ProtoReader.NoteObject((object)instance, reader);
                }
                Signature idTarget = (Signature)instance;
                idTarget.id = reader.ReadInt32();
                break;
            case 2:
                if(instance == null)
                {
                    instance = new Signature();
                    ProtoBuf.ProtoReader.NoteObject((object)instance, reader);
                }
                Signature secureIdTarget = (Signature)instance;
                // AppendBytes adds the incoming bytes to any existing secureId array. On a fresh
                // instance the array is null, so the result is just this record's bytes. Repeated
                // field-2 records are concatenated, not replaced.
                byte[] secureId = ProtoBuf.ProtoReader.AppendBytes(secureIdTarget.secureId, reader);
                if(secureId != null)
                {
                    secureIdTarget.secureId = secureId;
                }
                break;
            case 3:
                if(instance == null)
                {
                    instance = new Signature();
                    ProtoBuf.ProtoReader.NoteObject((object)instance, reader);
                }
                Signature versionTarget = (Signature)instance;
                // A null string leaves the current version in place. Only a value actually read
                // replaces it.
                string version = reader.ReadString();
                if(version != null)
                {
                    versionTarget.version = version;
                }
                break;
            default:
                if(instance == null)
                {
                    instance = new Signature();
                    ProtoBuf.ProtoReader.NoteObject((object)instance, reader);
                }
                reader.AppendExtensionData((ProtoBuf.IExtensible)instance);
                break;
        }
        }
        // As with the other Reads, an empty Signature sub-item still yields a new registered
        // instance. The merge guards in the callers therefore receive a non-null Signature.
        if(instance == null)
        {
            instance = new Signature();
            ProtoBuf.ProtoReader.NoteObject((object)instance, reader);
        }
        return (Signature)instance;
    }
}
#pragma warning restore 1591, 0612
