/*
 * Serialization routines for several protocol message and enum types, built on the ProtoReader and
 * ProtoWriter primitives of protobuf-net. Each message Read loops over field headers until the
 * reader reports zero. It creates the target object only when it first needs one, dispatches on
 * the field number, and stores unrecognized fields as extension data. Each message Write rejects
 * subclasses, writes known fields in ascending field order (skipping some default values), and
 * then appends any stored extension data. Enum overloads convert between enum members and integers
 * through an explicit whitelist that throws on unknown values. Nested messages are bracketed by
 * StartSubItem/EndSubItem tokens around the matching overload, which C# picks by the static type
 * of the first argument.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class PrecompiledSerializer : TypeModel
{
    /// <summary>
    /// Builds or merges into a GetNotAcceptedPrizesResponse from the current message scope. The
    /// caller passes an existing object to merge into, or null to get a new one. Field 1 carries
    /// the response code and field 2 carries repeated AssignedPrizeMsg items; any other field
    /// number falls through to extension data.
    /// </summary>
    private static EvreRio.Net.Protocol.GetNotAcceptedPrizesResponse Read(EvreRio.Net.Protocol.GetNotAcceptedPrizesResponse instance, ProtoReader source)
    {
        // Accumulator for the decoded code, declared outside the loop. Its starting value of 0
        // never comes from the wire, because a received 0 is not among the accepted cases and is
        // rejected below.
        EvreRio.Net.Protocol.ResponseCodes value = ((EvreRio.Net.Protocol.ResponseCodes) 0);
        int num;
        // ReadFieldHeader returns 0 at the end of the current scope, so the loop ends both at end
        // of stream and at the end of an enclosing sub-item.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
            {
                // The object is created only once a field actually arrives, and NoteObject records
                // it with the reader right after creation. This same pair of steps repeats before
                // every assignment in all the Read methods here.
                if (instance == null)
                {
                    instance = new EvreRio.Net.Protocol.GetNotAcceptedPrizesResponse();
                    ProtoReader.NoteObject(instance, source);
                }
                EvreRio.Net.Protocol.GetNotAcceptedPrizesResponse response = instance;
                // Only wire values 1 through 13 are mapped one-to-one onto ResponseCodes; for
                // example, a wire value of 14 or 0 reaches the default branch and
                // ThrowEnumException is called with that code.
                int code = source.ReadInt32();
                switch (code)
                {
                case 1:
                    value = ((EvreRio.Net.Protocol.ResponseCodes) 1);
                    break;
                case 2:
                    value = ((EvreRio.Net.Protocol.ResponseCodes) 2);
                    break;
                case 3:
                    value = ((EvreRio.Net.Protocol.ResponseCodes) 3);
                    break;
                case 4:
                    value = ((EvreRio.Net.Protocol.ResponseCodes) 4);
                    break;
                case 5:
                    value = ((EvreRio.Net.Protocol.ResponseCodes) 5);
                    break;
                case 6:
                    value = ((EvreRio.Net.Protocol.ResponseCodes) 6);
                    break;
                case 7:
                    value = ((EvreRio.Net.Protocol.ResponseCodes) 7);
                    break;
                case 8:
                    value = ((EvreRio.Net.Protocol.ResponseCodes) 8);
                    break;
                case 9:
                    value = ((EvreRio.Net.Protocol.ResponseCodes) 9);
                    break;
                case 10:
                    value = ((EvreRio.Net.Protocol.ResponseCodes) 10);
                    break;
                case 11:
                    value = ((EvreRio.Net.Protocol.ResponseCodes) 11);
                    break;
                case 12:
                    value = ((EvreRio.Net.Protocol.ResponseCodes) 12);
                    break;
                case 13:
                    value = ((EvreRio.Net.Protocol.ResponseCodes) 13);
                    break;
                default:
                    source.ThrowEnumException(typeof(EvreRio.Net.Protocol.ResponseCodes), code);
                    break;
                }
                // If the same field appears twice in one message, the later value overwrites the
                // earlier one.
                response.responseCode = value;
                continue;
            }
            case 2:
            {
                if (instance == null)
                {
                    instance = new EvreRio.Net.Protocol.GetNotAcceptedPrizesResponse();
                    ProtoReader.NoteObject(instance, source);
                }
                List<EvreRio.Net.Protocol.AssignedPrizeMsg> prizes = instance.prizes;
                if (prizes == null)
                {
                    prizes = new List<EvreRio.Net.Protocol.AssignedPrizeMsg>();
                }
                // The field number of the first item is remembered, so that every following item
                // with that same number can be consumed in this inner loop without returning to
                // the outer switch.
                int fieldNumber = source.FieldNumber;
                do
                {
                    // Each prize is a length-delimited sub-message. StartSubItem limits the reader
                    // to that item's bytes, Read with a null instance always produces a fresh
                    // AssignedPrizeMsg, and EndSubItem restores the outer scope before the next
                    // header is tried.
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    EvreRio.Net.Protocol.AssignedPrizeMsg prize = Read((EvreRio.Net.Protocol.AssignedPrizeMsg) null, source);
                    ProtoReader.EndSubItem(token, source);
                    prizes.Add(prize);
                }
                while (source.TryReadFieldHeader(fieldNumber));
                continue;
            }
            }
            // Only field numbers that no case handled reach here. The raw field is kept on the
            // object through AppendExtensionData instead of being skipped, so it can be written
            // back out later.
            if (instance == null)
            {
                instance = new EvreRio.Net.Protocol.GetNotAcceptedPrizesResponse();
                ProtoReader.NoteObject(instance, source);
            }
            source.AppendExtensionData(instance);
        }
        // A message with no fields at all still returns a new, noted object rather than null, so
        // callers always receive a non-null result.
        if (instance == null)
        {
            instance = new EvreRio.Net.Protocol.GetNotAcceptedPrizesResponse();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    /// <summary>
    /// Writes a standalone InAppPurchaseVerificationCodes as field 1 with varint wire type, which
    /// encodes as header byte (1&lt;&lt;3)|0 = 8. Members 0 through 3 are written as their numeric
    /// value, for example 2 becomes the bytes 8, 2. Any other value is passed to
    /// ThrowEnumException.
    /// </summary>
    private static void Write(EvreRio.Net.Protocol.InAppPurchaseVerificationCodes value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        switch (value)
        {
        case (EvreRio.Net.Protocol.InAppPurchaseVerificationCodes) 0:
            ProtoWriter.WriteInt32(0, dest);
            return;
        case (EvreRio.Net.Protocol.InAppPurchaseVerificationCodes) 1:
            ProtoWriter.WriteInt32(1, dest);
            return;
        case (EvreRio.Net.Protocol.InAppPurchaseVerificationCodes) 2:
            ProtoWriter.WriteInt32(2, dest);
            return;
        case (EvreRio.Net.Protocol.InAppPurchaseVerificationCodes) 3:
            ProtoWriter.WriteInt32(3, dest);
            return;
        default:
            ProtoWriter.ThrowEnumException(dest, value);
            return;
        }
    }
    /// <summary>
    /// Reverse of the Write above. Unlike ResponseCodes and Location, a wire value of 0 is accepted
    /// here and maps to member 0. A code outside 0–3 goes to ThrowEnumException.
    /// </summary>
    private static EvreRio.Net.Protocol.InAppPurchaseVerificationCodes Read(EvreRio.Net.Protocol.InAppPurchaseVerificationCodes value, ProtoReader source)
    {
        int code = source.ReadInt32();
        switch (code)
        {
        case 0:
            value = (EvreRio.Net.Protocol.InAppPurchaseVerificationCodes) 0;
            break;
        case 1:
            value = (EvreRio.Net.Protocol.InAppPurchaseVerificationCodes) 1;
            break;
        case 2:
            value = (EvreRio.Net.Protocol.InAppPurchaseVerificationCodes) 2;
            break;
        case 3:
            value = (EvreRio.Net.Protocol.InAppPurchaseVerificationCodes) 3;
            break;
        default:
            source.ThrowEnumException(typeof(EvreRio.Net.Protocol.InAppPurchaseVerificationCodes), code);
            break;
        }
        return value;
    }
    /// <summary>
    /// Writes LeaderboardRecord fields 1 to 11 in field-number order, followed by its extension
    /// data.
    /// </summary>
    private static void Write(EvreRio.Net.Protocol.LeaderboardRecord instance, ProtoWriter dest)
    {
        // Only the exact type is written. A subclass instance is reported through
        // ThrowUnexpectedSubtype, because these methods have no way to encode subtype information.
        if (instance.GetType() != typeof(EvreRio.Net.Protocol.LeaderboardRecord))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(EvreRio.Net.Protocol.LeaderboardRecord), instance.GetType());
        }
        string name = instance.name;
        // The string fields 1, 5, 6, 7 and 9 are all omitted when null or empty. A reader that
        // receives no such field leaves the target's value unchanged, so null and "" are
        // indistinguishable on the wire.
        if (name != null && !(name == ""))
        {
            // String wire type gives the header (1<<3)|2 = 10, followed by a length prefix and the
            // UTF-8 bytes.
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(name, dest);
        }
        int score = instance.score;
        // Score (field 2) and weekTime (field 3) are skipped when zero, just like prizeCoins
        // (field 11) further down.
        if (score != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(score, dest);
        }
        long weekTime = instance.weekTime;
        if (weekTime != 0L)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt64(weekTime, dest);
        }
        int id = instance.id;
        // Unlike score, id is written even when it is 0. The same holds for lifeTime (field 8) and
        // position (field 10), so these three fields are always present in the output.
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
        ProtoWriter.WriteInt32(id, dest);
        string facebookId = instance.facebookId;
        if (facebookId != null && !(facebookId == ""))
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
            ProtoWriter.WriteString(facebookId, dest);
        }
        string gamecenterId = instance.gamecenterId;
        if (gamecenterId != null && !(gamecenterId == ""))
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
            ProtoWriter.WriteString(gamecenterId, dest);
        }
        string googleId = instance.googleId;
        if (googleId != null && !(googleId == ""))
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
            ProtoWriter.WriteString(googleId, dest);
        }
        long lifeTime = instance.lifeTime;
        ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
        ProtoWriter.WriteInt64(lifeTime, dest);
        string activeOutfit = instance.activeOutfit;
        if (activeOutfit != null && !(activeOutfit == ""))
        {
            ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
            ProtoWriter.WriteString(activeOutfit, dest);
        }
        int position = instance.position;
        ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
        ProtoWriter.WriteInt32(position, dest);
        int prizeCoins = instance.prizeCoins;
        if (prizeCoins != 0)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
            ProtoWriter.WriteInt32(prizeCoins, dest);
        }
        // Extension data captured by an earlier Read is emitted after all known fields.
        ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads LeaderboardRecord fields by number into a new or existing object. Integers and longs
    /// are read as varints to match the WriteInt32 and WriteInt64 calls in the Write above, and
    /// strings are read as length-delimited text.
    /// </summary>
    private static EvreRio.Net.Protocol.LeaderboardRecord Read(EvreRio.Net.Protocol.LeaderboardRecord instance, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
            {
                if (instance == null)
                {
                    instance = new EvreRio.Net.Protocol.LeaderboardRecord();
                    ProtoReader.NoteObject(instance, source);
                }
                EvreRio.Net.Protocol.LeaderboardRecord record = instance;
                string text = source.ReadString();
                // A null string leaves the current value in place. Both branches continue the
                // outer loop, so there is no fall-through to extension data.
                if (text != null)
                {
                    record.name = text;
                    continue;
                }
                continue;
            }
            case 2:
                if (instance == null)
                {
                    instance = new EvreRio.Net.Protocol.LeaderboardRecord();
                    ProtoReader.NoteObject(instance, source);
                }
                // Score, weekTime, id, lifeTime, position and prizeCoins are assigned directly
                // with no default check, so an explicit 0 on the wire does overwrite a nonzero
                // existing value.
                instance.score = source.ReadInt32();
                continue;
            case 3:
                if (instance == null)
                {
                    instance = new EvreRio.Net.Protocol.LeaderboardRecord();
                    ProtoReader.NoteObject(instance, source);
                }
                instance.weekTime = source.ReadInt64();
                continue;
            case 4:
                if (instance == null)
                {
                    instance = new EvreRio.Net.Protocol.LeaderboardRecord();
                    ProtoReader.NoteObject(instance, source);
                }
                instance.id = source.ReadInt32();
                continue;
            case 5:
            {
                if (instance == null)
                {
                    instance = new EvreRio.Net.Protocol.LeaderboardRecord();
                    ProtoReader.NoteObject(instance, source);
                }
                EvreRio.Net.Protocol.LeaderboardRecord record = instance;
                string text2 = source.ReadString();
                if (text2 != null)
                {
                    record.facebookId = text2;
                    continue;
                }
                continue;
            }
            case 6:
            {
                if (instance == null)
                {
                    instance = new EvreRio.Net.Protocol.LeaderboardRecord();
                    ProtoReader.NoteObject(instance, source);
                }
                EvreRio.Net.Protocol.LeaderboardRecord record = instance;
                string text3 = source.ReadString();
                if (text3 != null)
                {
                    record.gamecenterId = text3;
                    continue;
                }
                continue;
            }
            case 7:
            {
                if (instance == null)
                {
                    instance = new EvreRio.Net.Protocol.LeaderboardRecord();
                    ProtoReader.NoteObject(instance, source);
                }
                EvreRio.Net.Protocol.LeaderboardRecord record = instance;
                string text4 = source.ReadString();
                if (text4 != null)
                {
                    record.googleId = text4;
                    continue;
                }
                continue;
            }
            case 8:
                if (instance == null)
                {
                    instance = new EvreRio.Net.Protocol.LeaderboardRecord();
                    ProtoReader.NoteObject(instance, source);
                }
                instance.lifeTime = source.ReadInt64();
                continue;
            case 9:
            {
                if (instance == null)
                {
                    instance = new EvreRio.Net.Protocol.LeaderboardRecord();
                    ProtoReader.NoteObject(instance, source);
                }
                EvreRio.Net.Protocol.LeaderboardRecord record = instance;
                string text5 = source.ReadString();
                if (text5 != null)
                {
                    record.activeOutfit = text5;
                    continue;
                }
                continue;
            }
            case 10:
                if (instance == null)
                {
                    instance = new EvreRio.Net.Protocol.LeaderboardRecord();
                    ProtoReader.NoteObject(instance, source);
                }
                instance.position = source.ReadInt32();
                continue;
            case 11:
                if (instance == null)
                {
                    instance = new EvreRio.Net.Protocol.LeaderboardRecord();
                    ProtoReader.NoteObject(instance, source);
                }
                instance.prizeCoins = source.ReadInt32();
                continue;
            }
            // Reached only for field numbers other than 1 to 11. The field is kept as extension
            // data so the Write above can emit it again.
            if (instance == null)
            {
                instance = new EvreRio.Net.Protocol.LeaderboardRecord();
                ProtoReader.NoteObject(instance, source);
            }
            source.AppendExtensionData(instance);
        }
        // An empty input still yields a fresh, noted LeaderboardRecord.
        if (instance == null)
        {
            instance = new EvreRio.Net.Protocol.LeaderboardRecord();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    /// <summary>
    /// Only members 1 and 2 are valid. Member 0, or any other value, goes to ThrowEnumException,
    /// and the field-1 header has already been written by then.
    /// </summary>
    private static void Write(EvreRio.Net.Protocol.LeaderboardType value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        switch (value)
        {
        case (EvreRio.Net.Protocol.LeaderboardType) 1:
            ProtoWriter.WriteInt32(1, dest);
            return;
        case (EvreRio.Net.Protocol.LeaderboardType) 2:
            ProtoWriter.WriteInt32(2, dest);
            return;
        default:
            ProtoWriter.ThrowEnumException(dest, value);
            return;
        }
    }
    /// <summary>
    /// Accepts only wire values 1 and 2. A 0 on the wire is treated as unknown and rejected,
    /// matching the Write above.
    /// </summary>
    private static EvreRio.Net.Protocol.LeaderboardType Read(EvreRio.Net.Protocol.LeaderboardType value, ProtoReader source)
    {
        int code = source.ReadInt32();
        switch (code)
        {
        case 1:
            value = (EvreRio.Net.Protocol.LeaderboardType) 1;
            break;
        case 2:
            value = (EvreRio.Net.Protocol.LeaderboardType) 2;
            break;
        default:
            source.ThrowEnumException(typeof(EvreRio.Net.Protocol.LeaderboardType), code);
            break;
        }
        return value;
    }
    /// <summary>
    /// Location members 1 to 6 are written as their numeric value under a field-1 varint header.
    /// Every other value, including 0, is rejected.
    /// </summary>
    private static void Write(EvreRio.Net.Protocol.Location value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        switch (value)
        {
        case (EvreRio.Net.Protocol.Location) 1:
            ProtoWriter.WriteInt32(1, dest);
            return;
        case (EvreRio.Net.Protocol.Location) 2:
            ProtoWriter.WriteInt32(2, dest);
            return;
        case (EvreRio.Net.Protocol.Location) 3:
            ProtoWriter.WriteInt32(3, dest);
            return;
        case (EvreRio.Net.Protocol.Location) 4:
            ProtoWriter.WriteInt32(4, dest);
            return;
        case (EvreRio.Net.Protocol.Location) 5:
            ProtoWriter.WriteInt32(5, dest);
            return;
        case (EvreRio.Net.Protocol.Location) 6:
            ProtoWriter.WriteInt32(6, dest);
            return;
        default:
            ProtoWriter.ThrowEnumException(dest, value);
            return;
        }
    }
    /// <summary>
    /// Mirrors the Location Write: codes 1 to 6 are accepted, and all others, including 0, go to
    /// ThrowEnumException.
    /// </summary>
    private static EvreRio.Net.Protocol.Location Read(EvreRio.Net.Protocol.Location value, ProtoReader source)
    {
        int code = source.ReadInt32();
        switch (code)
        {
        case 1:
            value = (EvreRio.Net.Protocol.Location) 1;
            break;
        case 2:
            value = (EvreRio.Net.Protocol.Location) 2;
            break;
        case 3:
            value = (EvreRio.Net.Protocol.Location) 3;
            break;
        case 4:
            value = (EvreRio.Net.Protocol.Location) 4;
            break;
        case 5:
            value = (EvreRio.Net.Protocol.Location) 5;
            break;
        case 6:
            value = (EvreRio.Net.Protocol.Location) 6;
            break;
        default:
            source.ThrowEnumException(typeof(EvreRio.Net.Protocol.Location), code);
            break;
        }
        return value;
    }
    /// <summary>
    /// Writes LocationProgress with the location enum inlined as field 1 rather than as a nested
    /// message, followed by four numeric fields that are skipped when zero.
    /// </summary>
    private static void Write(EvreRio.Net.Protocol.LocationProgress instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(EvreRio.Net.Protocol.LocationProgress))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(EvreRio.Net.Protocol.LocationProgress), instance.GetType());
        }
        EvreRio.Net.Protocol.Location location = instance.location;
        // Location 6 is treated as this field's default and is not written. A reader therefore
        // gets no field 1 for it and keeps whatever location its object already held. Any value
        // other than 1 to 6 reaches ThrowEnumException.
        if (location != (EvreRio.Net.Protocol.Location) 6)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            switch (location)
            {
            case (EvreRio.Net.Protocol.Location) 1:
                ProtoWriter.WriteInt32(1, dest);
                break;
            case (EvreRio.Net.Protocol.Location) 2:
                ProtoWriter.WriteInt32(2, dest);
                break;
            case (EvreRio.Net.Protocol.Location) 3:
                ProtoWriter.WriteInt32(3, dest);
                break;
            case (EvreRio.Net.Protocol.Location) 4:
                ProtoWriter.WriteInt32(4, dest);
                break;
            case (EvreRio.Net.Protocol.Location) 5:
                ProtoWriter.WriteInt32(5, dest);
                break;
            case (EvreRio.Net.Protocol.Location) 6:
                ProtoWriter.WriteInt32(6, dest);
                break;
            default:
                ProtoWriter.ThrowEnumException(dest, location);
                break;
            }
        }
        // Fields 2 and 3 are 64-bit varints and fields 4 and 5 are 32-bit varints. A value of zero
        // produces no bytes at all for that field.
        long runtimeLifetime = instance.runtimeLifetime;
        if (runtimeLifetime != 0L)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt64(runtimeLifetime, dest);
        }
        long runtimeWeekly = instance.runtimeWeekly;
        if (runtimeWeekly != 0L)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt64(runtimeWeekly, dest);
        }
        int highscoreLifetime = instance.highscoreLifetime;
        if (highscoreLifetime != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(highscoreLifetime, dest);
        }
        int highscoreWeekly = instance.highscoreWeekly;
        if (highscoreWeekly != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt32(highscoreWeekly, dest);
        }
        // Unknown fields previously read into this object are re-emitted last.
        ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads LocationProgress, decoding the inlined location enum with the same 1-to-6 whitelist
    /// used by the standalone Location Read.
    /// </summary>
    private static EvreRio.Net.Protocol.LocationProgress Read(EvreRio.Net.Protocol.LocationProgress instance, ProtoReader source)
    {
        // Accumulator for the decoded location. It is only assigned into the object after a valid
        // code has been read, so its starting value of 0 is never stored from this path.
        EvreRio.Net.Protocol.Location value = (EvreRio.Net.Protocol.Location) 0;
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
            {
                if (instance == null)
                {
                    instance = new EvreRio.Net.Protocol.LocationProgress();
                    ProtoReader.NoteObject(instance, source);
                }
                EvreRio.Net.Protocol.LocationProgress progress = instance;
                int code = source.ReadInt32();
                switch (code)
                {
                case 1:
                    value = (EvreRio.Net.Protocol.Location) 1;
                    break;
                case 2:
                    value = (EvreRio.Net.Protocol.Location) 2;
                    break;
                case 3:
                    value = (EvreRio.Net.Protocol.Location) 3;
                    break;
                case 4:
                    value = (EvreRio.Net.Protocol.Location) 4;
                    break;
                case 5:
                    value = (EvreRio.Net.Protocol.Location) 5;
                    break;
                case 6:
                    value = (EvreRio.Net.Protocol.Location) 6;
                    break;
                default:
                    source.ThrowEnumException(typeof(EvreRio.Net.Protocol.Location), code);
                    break;
                }
                progress.location = value;
                continue;
            }
            case 2:
                if (instance == null)
                {
                    instance = new EvreRio.Net.Protocol.LocationProgress();
                    ProtoReader.NoteObject(instance, source);
                }
                // The runtime fields are read as 64-bit and the highscores as 32-bit, matching the
                // writer's WriteInt64 and WriteInt32 calls. Reading one with the other width would
                // misinterpret values outside the 32-bit range.
                instance.runtimeLifetime = source.ReadInt64();
                continue;
            case 3:
                if (instance == null)
                {
                    instance = new EvreRio.Net.Protocol.LocationProgress();
                    ProtoReader.NoteObject(instance, source);
                }
                instance.runtimeWeekly = source.ReadInt64();
                continue;
            case 4:
                if (instance == null)
                {
                    instance = new EvreRio.Net.Protocol.LocationProgress();
                    ProtoReader.NoteObject(instance, source);
                }
                instance.highscoreLifetime = source.ReadInt32();
                continue;
            case 5:
                if (instance == null)
                {
                    instance = new EvreRio.Net.Protocol.LocationProgress();
                    ProtoReader.NoteObject(instance, source);
                }
                instance.highscoreWeekly = source.ReadInt32();
                continue;
            }
            // Field numbers other than 1 to 5 are preserved as extension data on the object.
            if (instance == null)
            {
                instance = new EvreRio.Net.Protocol.LocationProgress();
                ProtoReader.NoteObject(instance, source);
            }
            source.AppendExtensionData(instance);
        }
        if (instance == null)
        {
            instance = new EvreRio.Net.Protocol.LocationProgress();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    /// <summary>
    /// Writes OpenLocationRequest: an optional nested Signature as field 1, then locationId as
    /// field 2.
    /// </summary>
    private static void Write(EvreRio.Net.Protocol.OpenLocationRequest instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(EvreRio.Net.Protocol.OpenLocationRequest))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(EvreRio.Net.Protocol.OpenLocationRequest), instance.GetType());
        }
        EvreRio.Net.Protocol.Signature signature = instance.signature;
        // A null signature is omitted entirely. Otherwise the header uses String wire type because
        // a nested message is length-delimited. StartSubItem and EndSubItem wrap the nested Write
        // so that its byte length can be emitted as the prefix.
        if (signature != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(signature, dest);
            Write(signature, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        int locationId = instance.locationId;
        // locationId is written even when 0, so field 2 is always present.
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(locationId, dest);
        ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Same loop as the other Read methods, with nested if/else on the field number in place of a
    /// switch. Field 1 is the Signature, field 2 is locationId, and anything else goes to extension
    /// data.
    /// </summary>
    private static EvreRio.Net.Protocol.OpenLocationRequest Read(EvreRio.Net.Protocol.OpenLocationRequest instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if (fieldNumber != 1)
            {
                if (fieldNumber != 2)
                {
                    if (instance == null)
                    {
                        instance = new EvreRio.Net.Protocol.OpenLocationRequest();
                        ProtoReader.NoteObject(instance, source);
                    }
                    source.AppendExtensionData(instance);
                }
                else
                {
                    if (instance == null)
                    {
                        instance = new EvreRio.Net.Protocol.OpenLocationRequest();
                        ProtoReader.NoteObject(instance, source);
                    }
                    instance.locationId = source.ReadInt32();
                }
            }
            else
            {
                if (instance == null)
                {
                    instance = new EvreRio.Net.Protocol.OpenLocationRequest();
                    ProtoReader.NoteObject(instance, source);
                }
                EvreRio.Net.Protocol.OpenLocationRequest request = instance;
                // The existing signature is passed in so the nested fields merge into it rather
                // than replace it. If it is null, the nested Read creates a new Signature.
                EvreRio.Net.Protocol.Signature existing = instance.signature;
                SubItemToken token = ProtoReader.StartSubItem(source);
                EvreRio.Net.Protocol.Signature signature = Read(existing, source);
                ProtoReader.EndSubItem(token, source);
                // The result is assigned back, which covers the case where Read created a new
                // Signature because none existed yet.
                if (signature != null)
                {
                    request.signature = signature;
                }
            }
        }
        // With no fields in the input, a new, noted request is still returned.
        if (instance == null)
        {
            instance = new EvreRio.Net.Protocol.OpenLocationRequest();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    /// <summary>
    /// Writes PlayerObjectiveMsg. Field 1 is the objective code string, field 2 is a 32-bit float
    /// and field 3 is a boolean varint, followed by extension data.
    /// </summary>
    private static void Write(EvreRio.Net.Protocol.PlayerObjectiveMsg instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(EvreRio.Net.Protocol.PlayerObjectiveMsg))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(EvreRio.Net.Protocol.PlayerObjectiveMsg), instance.GetType());
        }
        string objectiveCode = instance.objectiveCode;
        // Unlike the LeaderboardRecord strings, only null is skipped here. An empty objectiveCode
        // is still written, as header 10 followed by a length of 0.
        if (objectiveCode != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(objectiveCode, dest);
        }
        float progress = instance.progress;
        // Progress is always written, even at 0, as Fixed32. Its header is (2<<3)|5 = 21, followed
        // by the four bytes of the single-precision value, regardless of magnitude.
        ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, dest);
        ProtoWriter.WriteSingle(progress, dest);
        bool active = instance.active;
        // The active flag is always written. For example, true becomes header (3<<3)|0 = 24
        // followed by the varint 1, and false becomes 24 followed by 0.
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
        ProtoWriter.WriteBoolean(active, dest);
        ProtoWriter.AppendExtensionData(instance, dest);
    }
}
