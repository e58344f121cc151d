/*
 * Reads and writes the protocol messages field by field with protobuf-net's ProtoReader and
 * ProtoWriter, through static Read and Write overloads chosen by parameter type. Each Read loops
 * over field headers until the reader reports none left. It creates the target object only when
 * first needed, registers it with NoteObject, and sends field numbers it does not handle to the
 * extension store. Each Write first checks the exact runtime type, then emits known fields in
 * ascending field-number order, and finally replays stored extension data. Nested messages are
 * framed by StartSubItem/EndSubItem pairs around a recursive call into the overload for the nested
 * type. Existing nested objects are passed down so that new data merges into them.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class PrecompiledSerializer : TypeModel
{
    /// <summary>
    /// Builds or fills an SSubmitResults. obj may be null or an existing instance. With an existing
    /// instance, fields present in the stream overwrite it and absent fields keep their values.
    /// </summary>
    static global::EvreRio.Net.Protocol.SSubmitResults Read(global::EvreRio.Net.Protocol.SSubmitResults obj, ProtoReader reader)
    {
        // Declared outside the loop, so a repeated field 2 simply overwrites it and the last
        // occurrence wins.
        global::EvreRio.Net.Protocol.Location _location = default(global::EvreRio.Net.Protocol.Location);
        int num;
        // ReadFieldHeader returns the next field number, and 0 at the end of the message or
        // current sub-item, which ends the loop.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        // The object is constructed only when a field actually arrives. NoteObject
                        // registers the new instance with the reader immediately after
                        // construction.
                        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.SSubmitResults(); ProtoReader.NoteObject(obj, reader); }
                        // Passing the current signature lets the nested Read merge into it instead
                        // of always building a new one.
                        var __tmpValue2 = obj.signature;
                        // StartSubItem bounds the length-delimited payload so the nested Read
                        // stops at its end. EndSubItem must follow with the same token, or the
                        // outer loop would resume at the wrong position.
                        SubItemToken __token = ProtoReader.StartSubItem(reader);
                        var __subValue = Read(__tmpValue2, reader);
                        ProtoReader.EndSubItem(__token, reader);
                        // A null result leaves the existing signature in place rather than
                        // clearing it.
                        if (__subValue != null) obj.signature = __subValue;
                    }
                    continue;
                case 2:
                    {
                        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.SSubmitResults(); ProtoReader.NoteObject(obj, reader); }
                        int value = reader.ReadInt32();
                        // Wire values 1 through 6 map to Location members through this table, not
                        // a cast, so the enum's C# numeric values need not match the wire. For
                        // example, wire 4 becomes GREED and wire 6 becomes CREDITS_EXPO.
                        switch (value)
                        {
                            case 1:
                                _location = global::EvreRio.Net.Protocol.Location.NONE;
                                break;
                            case 2:
                                _location = global::EvreRio.Net.Protocol.Location.EXPO;
                                break;
                            case 3:
                                _location = global::EvreRio.Net.Protocol.Location.ADVENTURE;
                                break;
                            case 4:
                                _location = global::EvreRio.Net.Protocol.Location.GREED;
                                break;
                            case 5:
                                _location = global::EvreRio.Net.Protocol.Location.BLARGG;
                                break;
                            case 6:
                                _location = global::EvreRio.Net.Protocol.Location.CREDITS_EXPO;
                                break;
                            default:
                                // Any wire value outside 1..6, such as 0 or 7, is passed to
                                // ThrowEnumException together with the enum type.
                                reader.ThrowEnumException(typeof(global::EvreRio.Net.Protocol.Location), value);
                                break;
                        }
                        obj.location = _location;
                    }
                    continue;
                case 3:
                    {
                        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.SSubmitResults(); ProtoReader.NoteObject(obj, reader); }
                        obj.points = reader.ReadInt32();
                    }
                    continue;
                case 4:
                    {
                        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.SSubmitResults(); ProtoReader.NoteObject(obj, reader); }
                        obj.time = reader.ReadInt64();
                    }
                    continue;
                default:
                    {
                        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.SSubmitResults(); ProtoReader.NoteObject(obj, reader); }
                        // Field numbers without a case, such as a field 9, are kept in obj's
                        // extension store rather than dropped, so a later write can replay them.
                        reader.AppendExtensionData(obj);
                    }
                    continue;
            }
        }
        // An empty message still yields a new SSubmitResults with every field at its default,
        // never null.
        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.SSubmitResults(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes STime's single field. Only the exact STime type is accepted; a subclass makes it call
    /// ThrowUnexpectedSubtype, and a null obj fails at the GetType call before anything is written.
    /// </summary>
    static void Write(global::EvreRio.Net.Protocol.STime obj, ProtoWriter writer)
    {
        var __typedObj = obj;
        if (((object)__typedObj).GetType() != typeof(global::EvreRio.Net.Protocol.STime))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::EvreRio.Net.Protocol.STime), ((object)obj).GetType());
        {
            bool value = __typedObj.timeitneedstimetowinbackyourloveagain;
            // The header for field 1 with wire type varint is the byte (1 << 3) | 0 = 8, followed
            // by the flag's varint value.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(value, writer);
        }
        // Replays any unknown fields captured by Read after the known ones, so a read-then-write
        // round trip keeps them.
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// A repeated field 1 overwrites the flag, so the last value wins. A message with no fields
    /// returns a new STime whose flag is false.
    /// </summary>
    static global::EvreRio.Net.Protocol.STime Read(global::EvreRio.Net.Protocol.STime obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.STime(); ProtoReader.NoteObject(obj, reader); }
                        obj.timeitneedstimetowinbackyourloveagain = reader.ReadBoolean();
                    }
                    continue;
                default:
                    {
                        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.STime(); ProtoReader.NoteObject(obj, reader); }
                        reader.AppendExtensionData(obj);
                    }
                    continue;
            }
        }
        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.STime(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes signature at field 1, then activeOutfit at field 2. Each is skipped entirely when
    /// null, so a reader keeps its own value for that member.
    /// </summary>
    static void Write(global::EvreRio.Net.Protocol.SUpdateActiveOutfit obj, ProtoWriter writer)
    {
        var __typedObj = obj;
        if (((object)__typedObj).GetType() != typeof(global::EvreRio.Net.Protocol.SUpdateActiveOutfit))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::EvreRio.Net.Protocol.SUpdateActiveOutfit), ((object)obj).GetType());
        {
            var value = __typedObj.signature;
            if (value != null)
            {
                // Field 1 with wire type String (length-delimited) produces the header byte (1 <<
                // 3) | 2 = 10.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                // StartSubItem and EndSubItem frame the nested Signature so it receives its length
                // prefix. The two calls must stay paired around the recursive Write with the same
                // token.
                SubItemToken __token = ProtoWriter.StartSubItem(value, writer);
                Write(value, writer);
                ProtoWriter.EndSubItem(__token, writer);
            }
        }
        {
            string value = __typedObj.activeOutfit;
            // An empty string is not null, so it is still written as field 2 with a zero length.
            // Only null is omitted.
            if (value != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                ProtoWriter.WriteString(value, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Merges into obj when one is given. A field 2 in the stream replaces activeOutfit, and a
    /// stream without it leaves the old value.
    /// </summary>
    static global::EvreRio.Net.Protocol.SUpdateActiveOutfit Read(global::EvreRio.Net.Protocol.SUpdateActiveOutfit obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.SUpdateActiveOutfit(); ProtoReader.NoteObject(obj, reader); }
                        var __tmpValue2 = obj.signature;
                        SubItemToken __token = ProtoReader.StartSubItem(reader);
                        var __subValue = Read(__tmpValue2, reader);
                        ProtoReader.EndSubItem(__token, reader);
                        if (__subValue != null) obj.signature = __subValue;
                    }
                    continue;
                case 2:
                    {
                        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.SUpdateActiveOutfit(); ProtoReader.NoteObject(obj, reader); }
                        string value = reader.ReadString();
                        // The value is assigned only when the reader returns a non-null string, so
                        // an existing activeOutfit is never cleared to null here.
                        if (value != null) obj.activeOutfit = value;
                    }
                    continue;
                default:
                    {
                        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.SUpdateActiveOutfit(); ProtoReader.NoteObject(obj, reader); }
                        reader.AppendExtensionData(obj);
                    }
                    continue;
            }
        }
        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.SUpdateActiveOutfit(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Uses the same layout as the SUpdateActiveOutfit writer, with the outfits string at field 2
    /// after the signature.
    /// </summary>
    static void Write(global::EvreRio.Net.Protocol.SUpdateOutfits obj, ProtoWriter writer)
    {
        var __typedObj = obj;
        if (((object)__typedObj).GetType() != typeof(global::EvreRio.Net.Protocol.SUpdateOutfits))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::EvreRio.Net.Protocol.SUpdateOutfits), ((object)obj).GetType());
        {
            var value = __typedObj.signature;
            if (value != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                SubItemToken __token = ProtoWriter.StartSubItem(value, writer);
                Write(value, writer);
                ProtoWriter.EndSubItem(__token, writer);
            }
        }
        {
            string value = __typedObj.outfits;
            if (value != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                ProtoWriter.WriteString(value, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Mirrors the SUpdateActiveOutfit reader. The outfits string is stored exactly as read, with
    /// no parsing.
    /// </summary>
    static global::EvreRio.Net.Protocol.SUpdateOutfits Read(global::EvreRio.Net.Protocol.SUpdateOutfits obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.SUpdateOutfits(); ProtoReader.NoteObject(obj, reader); }
                        var __tmpValue2 = obj.signature;
                        SubItemToken __token = ProtoReader.StartSubItem(reader);
                        var __subValue = Read(__tmpValue2, reader);
                        ProtoReader.EndSubItem(__token, reader);
                        if (__subValue != null) obj.signature = __subValue;
                    }
                    continue;
                case 2:
                    {
                        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.SUpdateOutfits(); ProtoReader.NoteObject(obj, reader); }
                        string value = reader.ReadString();
                        if (value != null) obj.outfits = value;
                    }
                    continue;
                default:
                    {
                        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.SUpdateOutfits(); ProtoReader.NoteObject(obj, reader); }
                        reader.AppendExtensionData(obj);
                    }
                    continue;
            }
        }
        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.SUpdateOutfits(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Both members are nested messages, each written as its own length-delimited sub-item.
    /// signature at field 1 uses header byte 10, and powerup at field 2 uses header byte (2
    /// &lt;&lt; 3) | 2 = 18.
    /// </summary>
    static void Write(global::EvreRio.Net.Protocol.SUpdatePowerup obj, ProtoWriter writer)
    {
        var __typedObj = obj;
        if (((object)__typedObj).GetType() != typeof(global::EvreRio.Net.Protocol.SUpdatePowerup))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::EvreRio.Net.Protocol.SUpdatePowerup), ((object)obj).GetType());
        {
            var value = __typedObj.signature;
            if (value != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                SubItemToken __token = ProtoWriter.StartSubItem(value, writer);
                Write(value, writer);
                ProtoWriter.EndSubItem(__token, writer);
            }
        }
        {
            var value = __typedObj.powerup;
            if (value != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                SubItemToken __token = ProtoWriter.StartSubItem(value, writer);
                // Overload resolution on the Powerup type selects the Powerup writer, so this call
                // does not recurse back into this method.
                Write(value, writer);
                ProtoWriter.EndSubItem(__token, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Both nested fields merge into existing instances. The current value is passed to its Read,
    /// and the property is replaced only by a non-null result.
    /// </summary>
    static global::EvreRio.Net.Protocol.SUpdatePowerup Read(global::EvreRio.Net.Protocol.SUpdatePowerup obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.SUpdatePowerup(); ProtoReader.NoteObject(obj, reader); }
                        var __tmpValue2 = obj.signature;
                        SubItemToken __token = ProtoReader.StartSubItem(reader);
                        var __subValue = Read(__tmpValue2, reader);
                        ProtoReader.EndSubItem(__token, reader);
                        if (__subValue != null) obj.signature = __subValue;
                    }
                    continue;
                case 2:
                    {
                        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.SUpdatePowerup(); ProtoReader.NoteObject(obj, reader); }
                        var __tmpValue4 = obj.powerup;
                        SubItemToken __token = ProtoReader.StartSubItem(reader);
                        var __subValue = Read(__tmpValue4, reader);
                        ProtoReader.EndSubItem(__token, reader);
                        if (__subValue != null) obj.powerup = __subValue;
                    }
                    continue;
                default:
                    {
                        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.SUpdatePowerup(); ProtoReader.NoteObject(obj, reader); }
                        reader.AppendExtensionData(obj);
                    }
                    continue;
            }
        }
        // A stream with neither field returns a new SUpdatePowerup whose signature and powerup are
        // both null.
        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.SUpdatePowerup(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Uses the same two-sub-item layout as SUpdatePowerup, with UpdateInfo at field 2. A null
    /// updateInfo adds nothing to the output.
    /// </summary>
    static void Write(global::EvreRio.Net.Protocol.SUpdateProfile obj, ProtoWriter writer)
    {
        var __typedObj = obj;
        if (((object)__typedObj).GetType() != typeof(global::EvreRio.Net.Protocol.SUpdateProfile))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::EvreRio.Net.Protocol.SUpdateProfile), ((object)obj).GetType());
        {
            var value = __typedObj.signature;
            if (value != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                SubItemToken __token = ProtoWriter.StartSubItem(value, writer);
                Write(value, writer);
                ProtoWriter.EndSubItem(__token, writer);
            }
        }
        {
            var value = __typedObj.updateInfo;
            if (value != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                SubItemToken __token = ProtoWriter.StartSubItem(value, writer);
                Write(value, writer);
                ProtoWriter.EndSubItem(__token, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Each case block scopes its own __token and __subValue, so the two nested reads can reuse
    /// those names without clashing.
    /// </summary>
    static global::EvreRio.Net.Protocol.SUpdateProfile Read(global::EvreRio.Net.Protocol.SUpdateProfile obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.SUpdateProfile(); ProtoReader.NoteObject(obj, reader); }
                        var __tmpValue2 = obj.signature;
                        var __token = ProtoReader.StartSubItem(reader);
                        var __subValue = Read(__tmpValue2, reader);
                        ProtoReader.EndSubItem(__token, reader);
                        if (__subValue != null) obj.signature = __subValue;
                    }
                    continue;
                case 2:
                    {
                        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.SUpdateProfile(); ProtoReader.NoteObject(obj, reader); }
                        var __tmpValue4 = obj.updateInfo;
                        var __token = ProtoReader.StartSubItem(reader);
                        var __subValue = Read(__tmpValue4, reader);
                        ProtoReader.EndSubItem(__token, reader);
                        // Only a non-null result replaces updateInfo. An existing UpdateInfo
                        // passed in through obj survives a stream that lacks field 2.
                        if (__subValue != null) obj.updateInfo = __subValue;
                    }
                    continue;
                default:
                    {
                        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.SUpdateProfile(); ProtoReader.NoteObject(obj, reader); }
                        reader.AppendExtensionData(obj);
                    }
                    continue;
            }
        }
        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.SUpdateProfile(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes all five parts unconditionally, zeros included. A default Time therefore costs ten
    /// bytes: five one-byte headers (8, 16, 24, 32, 40) and five one-byte zero values, plus any
    /// extension data.
    /// </summary>
    static void Write(global::EvreRio.Net.Protocol.Time obj, ProtoWriter writer)
    {
        var __typedObj = obj;
        if (((object)__typedObj).GetType() != typeof(global::EvreRio.Net.Protocol.Time))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::EvreRio.Net.Protocol.Time), ((object)obj).GetType());
        {
            int value = __typedObj.year;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            // Varint size grows with the value: 300 takes two bytes, 0xAC 0x02, and a negative
            // value takes ten.
            ProtoWriter.WriteInt32(value, writer);
        }
        {
            int value = __typedObj.month;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt32(value, writer);
        }
        {
            int value = __typedObj.day;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt32(value, writer);
        }
        {
            int value = __typedObj.hour;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt32(value, writer);
        }
        {
            int value = __typedObj.minute;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt32(value, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Fields may arrive in any order or repeat, and each case overwrites its own part. Parts
    /// absent from the stream keep obj's earlier values, or zero on a new Time.
    /// </summary>
    static global::EvreRio.Net.Protocol.Time Read(global::EvreRio.Net.Protocol.Time obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.Time(); ProtoReader.NoteObject(obj, reader); }
                        obj.year = reader.ReadInt32();
                    }
                    continue;
                case 2:
                    {
                        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.Time(); ProtoReader.NoteObject(obj, reader); }
                        obj.month = reader.ReadInt32();
                    }
                    continue;
                case 3:
                    {
                        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.Time(); ProtoReader.NoteObject(obj, reader); }
                        obj.day = reader.ReadInt32();
                    }
                    continue;
                case 4:
                    {
                        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.Time(); ProtoReader.NoteObject(obj, reader); }
                        obj.hour = reader.ReadInt32();
                    }
                    continue;
                case 5:
                    {
                        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.Time(); ProtoReader.NoteObject(obj, reader); }
                        obj.minute = reader.ReadInt32();
                    }
                    continue;
                default:
                    {
                        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.Time(); ProtoReader.NoteObject(obj, reader); }
                        reader.AppendExtensionData(obj);
                    }
                    continue;
            }
        }
        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.Time(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes value at field 1 even when it is 0. After a read, a sent zero and an absent field
    /// both leave value at 0.
    /// </summary>
    static void Write(global::EvreRio.Net.Protocol.TimeZone obj, ProtoWriter writer)
    {
        var __typedObj = obj;
        if (((object)__typedObj).GetType() != typeof(global::EvreRio.Net.Protocol.TimeZone))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::EvreRio.Net.Protocol.TimeZone), ((object)obj).GetType());
        {
            int value = __typedObj.value;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt32(value, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// An empty message returns a new TimeZone with value 0. A repeated field 1 keeps the last
    /// value.
    /// </summary>
    static global::EvreRio.Net.Protocol.TimeZone Read(global::EvreRio.Net.Protocol.TimeZone obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.TimeZone(); ProtoReader.NoteObject(obj, reader); }
                        obj.value = reader.ReadInt32();
                    }
                    continue;
                default:
                    {
                        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.TimeZone(); ProtoReader.NoteObject(obj, reader); }
                        reader.AppendExtensionData(obj);
                    }
                    continue;
            }
        }
        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.TimeZone(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes signature at field 1, then info at field 2. Each is omitted when null and otherwise
    /// framed as a nested message between StartSubItem and EndSubItem.
    /// </summary>
    static void Write(global::EvreRio.Net.Protocol.UpdateDailyRewardInfoRequest obj, ProtoWriter writer)
    {
        var __typedObj = obj;
        if (((object)__typedObj).GetType() != typeof(global::EvreRio.Net.Protocol.UpdateDailyRewardInfoRequest))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::EvreRio.Net.Protocol.UpdateDailyRewardInfoRequest), ((object)obj).GetType());
        {
            var value = __typedObj.signature;
            if (value != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                SubItemToken __token = ProtoWriter.StartSubItem(value, writer);
                Write(value, writer);
                ProtoWriter.EndSubItem(__token, writer);
            }
        }
        {
            var value = __typedObj.info;
            if (value != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                SubItemToken __token = ProtoWriter.StartSubItem(value, writer);
                Write(value, writer);
                ProtoWriter.EndSubItem(__token, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// As in the other readers, unhandled field numbers go to the extension store, and an empty
    /// stream still returns a fresh UpdateDailyRewardInfoRequest.
    /// </summary>
    static global::EvreRio.Net.Protocol.UpdateDailyRewardInfoRequest Read(global::EvreRio.Net.Protocol.UpdateDailyRewardInfoRequest obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.UpdateDailyRewardInfoRequest(); ProtoReader.NoteObject(obj, reader); }
                        var __tmpValue2 = obj.signature;
                        SubItemToken __token = ProtoReader.StartSubItem(reader);
                        var __subValue = Read(__tmpValue2, reader);
                        ProtoReader.EndSubItem(__token, reader);
                        if (__subValue != null) obj.signature = __subValue;
                    }
                    continue;
                case 2:
                    {
                        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.UpdateDailyRewardInfoRequest(); ProtoReader.NoteObject(obj, reader); }
                        // The existing info, possibly null, is handed to the nested Read, so
                        // repeated field 2 entries fill one DailyRewardInfoMsg instead of
                        // replacing it each time.
                        var __tmpValue4 = obj.info;
                        SubItemToken __token = ProtoReader.StartSubItem(reader);
                        var __subValue = Read(__tmpValue4, reader);
                        ProtoReader.EndSubItem(__token, reader);
                        if (__subValue != null) obj.info = __subValue;
                    }
                    continue;
                default:
                    {
                        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.UpdateDailyRewardInfoRequest(); ProtoReader.NoteObject(obj, reader); }
                        reader.AppendExtensionData(obj);
                    }
                    continue;
            }
        }
        if ((object)obj == null) { obj = new global::EvreRio.Net.Protocol.UpdateDailyRewardInfoRequest(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
}
