/*
 * Converts five response messages and one time message between objects and the protobuf wire
 * format, through protobuf-net's ProtoWriter and ProtoReader. Each message type has a Write
 * overload that emits field 1 and then any extension data stored on the object. The Read overloads
 * loop over field headers until the message ends, filling an instance that they create only when
 * they need one. The response messages each carry one ResponseCodes value, which Write maps to the
 * numbers 1 to 13 and Read maps back by matching each member's numeric value. Fields that Read
 * does not know are kept on the object, so a later Write sends them on again.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using ProtoBuf.Serializers;
using EvreRio.Net.Protocol;

public sealed partial class PrecompiledSerializer : TypeModel
{
    /// <summary>
    /// Emits a CSetCoins as field 1 holding a varint response number, followed by any unknown
    /// fields captured when it was read. For ResponseCodes.NotFound the bytes are 0x08, which is
    /// field 1 with wire type 0, and then 0x06.
    /// </summary>
    private static void Write(CSetCoins obj, ProtoWriter writer)
    {
        // The exact-type comparison makes an instance of a derived type throw here instead of
        // being written as a plain CSetCoins.
        if (obj.GetType() != typeof(CSetCoins)) TypeModel.ThrowUnexpectedSubtype(typeof(CSetCoins), obj.GetType());
        ResponseCodes response = obj.response;
        // The header is written unconditionally, so field 1 is on the wire even when response
        // holds the enum's default value, and a reader always sees it.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        // Each member maps to a fixed number from 1 to 13. The Read method maps these back by
        // matching the cast value of each member, so a round trip returns the same member only
        // while these numbers equal those values.
        switch (response)
        {
            case ResponseCodes.Ok:
            {
                ProtoWriter.WriteInt32(1, writer);
                break;
            }

            case ResponseCodes.InvalidRequest:
            {
                ProtoWriter.WriteInt32(2, writer);
                break;
            }

            case ResponseCodes.UpdateRequired:
            {
                ProtoWriter.WriteInt32(3, writer);
                break;
            }

            case ResponseCodes.GenericError:
            {
                ProtoWriter.WriteInt32(4, writer);
                break;
            }

            case ResponseCodes.AuthError:
            {
                ProtoWriter.WriteInt32(5, writer);
                break;
            }

            case ResponseCodes.NotFound:
            {
                ProtoWriter.WriteInt32(6, writer);
                break;
            }

            case ResponseCodes.NoResults:
            {
                ProtoWriter.WriteInt32(7, writer);
                break;
            }

            case ResponseCodes.AlreadyExists:
            {
                ProtoWriter.WriteInt32(8, writer);
                break;
            }

            case ResponseCodes.MaintenanceMode:
            {
                ProtoWriter.WriteInt32(9, writer);
                break;
            }

            case ResponseCodes.SessionInvalid:
            {
                ProtoWriter.WriteInt32(10, writer);
                break;
            }

            case ResponseCodes.Blocked:
            {
                ProtoWriter.WriteInt32(11, writer);
                break;
            }

            case ResponseCodes.RateLimit:
            {
                ProtoWriter.WriteInt32(12, writer);
                break;
            }

            case ResponseCodes.AgeNotVerified:
            {
                ProtoWriter.WriteInt32(13, writer);
                break;
            }

            default:
            {
                // A ResponseCodes value outside the thirteen listed members has no wire number and
                // is rejected here. The field header has already been written by then.
                ProtoWriter.ThrowEnumException(writer, response);
                break;
            }
        }

        // Runs after the known field, so the unknown fields that Read saved are written back at
        // the end of the message.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Fills obj, or a new CSetCoins when obj is null, from the reader's current message and
    /// returns it. Field 1 sets response, and every other field number is stored as extension data.
    /// </summary>
    private static CSetCoins Read(CSetCoins obj, ProtoReader reader)
    {
        // Holds the decoded code between the inner switch and the assignment. It reaches obj only
        // when field 1 is present, so an absent field leaves obj.response as it was on entry.
        ResponseCodes response = default(ResponseCodes);
        int FIELD;
        // ReadFieldHeader returns zero at the end of the message, which ends the loop. Each
        // positive value is a field number whose payload has not yet been read.
        while ((FIELD = reader.ReadFieldHeader()) > 0)
        {
            switch (FIELD)
            {
                case 1:
                {
                    // Creates the instance lazily and registers it with the reader through
                    // NoteObject before any value is stored. The same guard stands on every path
                    // because any of them may be reached first.
                    if (obj == null) ProtoReader.NoteObject(obj = new CSetCoins(), reader);
                    // The payload is read as a plain Int32 and then matched, so the wire number
                    // must equal one of the listed member values.
                    int value = reader.ReadInt32();
                    switch (value)
                    {
                        case (int) ResponseCodes.Ok:
                        {
                            response = ResponseCodes.Ok;
                            break;
                        }

                        case (int) ResponseCodes.InvalidRequest:
                        {
                            response = ResponseCodes.InvalidRequest;
                            break;
                        }

                        case (int) ResponseCodes.UpdateRequired:
                        {
                            response = ResponseCodes.UpdateRequired;
                            break;
                        }

                        case (int) ResponseCodes.GenericError:
                        {
                            response = ResponseCodes.GenericError;
                            break;
                        }

                        case (int) ResponseCodes.AuthError:
                        {
                            response = ResponseCodes.AuthError;
                            break;
                        }

                        case (int) ResponseCodes.NotFound:
                        {
                            response = ResponseCodes.NotFound;
                            break;
                        }

                        case (int) ResponseCodes.NoResults:
                        {
                            response = ResponseCodes.NoResults;
                            break;
                        }

                        case (int) ResponseCodes.AlreadyExists:
                        {
                            response = ResponseCodes.AlreadyExists;
                            break;
                        }

                        case (int) ResponseCodes.MaintenanceMode:
                        {
                            response = ResponseCodes.MaintenanceMode;
                            break;
                        }

                        case (int) ResponseCodes.SessionInvalid:
                        {
                            response = ResponseCodes.SessionInvalid;
                            break;
                        }

                        case (int) ResponseCodes.Blocked:
                        {
                            response = ResponseCodes.Blocked;
                            break;
                        }

                        case (int) ResponseCodes.RateLimit:
                        {
                            response = ResponseCodes.RateLimit;
                            break;
                        }

                        case (int) ResponseCodes.AgeNotVerified:
                        {
                            response = ResponseCodes.AgeNotVerified;
                            break;
                        }

                        default:
                        {
                            // Unknown numbers throw instead of being cast, so a message carrying a
                            // code that this side does not define fails to read.
                            reader.ThrowEnumException(typeof (ResponseCodes), value);
                            break;
                        }
                    }

                    // If field 1 occurs twice in one message, each occurrence overwrites the value
                    // and the last one wins.
                    obj.response = response;
                    // Skips the extension-data step below, which is meant only for fields that the
                    // switch did not handle.
                    continue;
                }
            }

            // Reached for any field number other than 1. A field 2, for example, lands here and
            // creates the instance if it is the first field in the message.
            if (obj == null) ProtoReader.NoteObject(obj = new CSetCoins(), reader);
            // Consumes the unrecognised field and keeps its raw bytes on obj, where the matching
            // Write appends them again.
            reader.AppendExtensionData(obj);
        }

        // An empty message with no fields at all still returns a fresh, registered instance rather
        // than null.
        if (obj == null) ProtoReader.NoteObject(obj = new CSetCoins(), reader);
        return obj;
    }

    /// <summary>
    /// Uses the same layout as the CSetCoins writer: field 1 carries the response code as a varint,
    /// and any extension data follows.
    /// </summary>
    private static void Write(CSubmitResults obj, ProtoWriter writer)
    {
        // Rejects derived types, as in the other writers; only an exact CSubmitResults is
        // accepted.
        if (obj.GetType() != typeof(CSubmitResults)) TypeModel.ThrowUnexpectedSubtype(typeof(CSubmitResults), obj.GetType());
        ResponseCodes response = obj.response;
        // Always written, including for the default code, so the receiving side never falls back
        // to its own default for this field.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        switch (response)
        {
            // The numbers below are the same 1-to-13 table used by every response writer in this
            // class. A change to one table needs the same change in the matching reader's cases.
            case ResponseCodes.Ok:
            {
                ProtoWriter.WriteInt32(1, writer);
                break;
            }

            case ResponseCodes.InvalidRequest:
            {
                ProtoWriter.WriteInt32(2, writer);
                break;
            }

            case ResponseCodes.UpdateRequired:
            {
                ProtoWriter.WriteInt32(3, writer);
                break;
            }

            case ResponseCodes.GenericError:
            {
                ProtoWriter.WriteInt32(4, writer);
                break;
            }

            case ResponseCodes.AuthError:
            {
                ProtoWriter.WriteInt32(5, writer);
                break;
            }

            case ResponseCodes.NotFound:
            {
                ProtoWriter.WriteInt32(6, writer);
                break;
            }

            case ResponseCodes.NoResults:
            {
                ProtoWriter.WriteInt32(7, writer);
                break;
            }

            case ResponseCodes.AlreadyExists:
            {
                ProtoWriter.WriteInt32(8, writer);
                break;
            }

            case ResponseCodes.MaintenanceMode:
            {
                ProtoWriter.WriteInt32(9, writer);
                break;
            }

            case ResponseCodes.SessionInvalid:
            {
                ProtoWriter.WriteInt32(10, writer);
                break;
            }

            case ResponseCodes.Blocked:
            {
                ProtoWriter.WriteInt32(11, writer);
                break;
            }

            case ResponseCodes.RateLimit:
            {
                ProtoWriter.WriteInt32(12, writer);
                break;
            }

            case ResponseCodes.AgeNotVerified:
            {
                ProtoWriter.WriteInt32(13, writer);
                break;
            }

            default:
            {
                // Throws for a value with no case, so no bytes after the header are written for
                // it.
                ProtoWriter.ThrowEnumException(writer, response);
                break;
            }
        }

        // Re-emits fields that an earlier read did not recognise; for a freshly constructed object
        // there is normally nothing to add.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads a CSubmitResults in the same field loop as the CSetCoins reader. If obj is passed in,
    /// it is updated in place and returned rather than replaced.
    /// </summary>
    private static CSubmitResults Read(CSubmitResults obj, ProtoReader reader)
    {
        // Starts at the enum default, but that default is only stored if field 1 actually arrives
        // and matches a case.
        ResponseCodes response = default(ResponseCodes);
        int FIELD;
        while ((FIELD = reader.ReadFieldHeader()) > 0)
        {
            switch (FIELD)
            {
                // A wire value of 3, for example, matches the UpdateRequired case below only if
                // UpdateRequired's numeric value is 3, the number its writer emits.
                case 1:
                {
                    if (obj == null) ProtoReader.NoteObject(obj = new CSubmitResults(), reader);
                    int value = reader.ReadInt32();
                    switch (value)
                    {
                        case (int) ResponseCodes.Ok:
                        {
                            response = ResponseCodes.Ok;
                            break;
                        }

                        case (int) ResponseCodes.InvalidRequest:
                        {
                            response = ResponseCodes.InvalidRequest;
                            break;
                        }

                        case (int) ResponseCodes.UpdateRequired:
                        {
                            response = ResponseCodes.UpdateRequired;
                            break;
                        }

                        case (int) ResponseCodes.GenericError:
                        {
                            response = ResponseCodes.GenericError;
                            break;
                        }

                        case (int) ResponseCodes.AuthError:
                        {
                            response = ResponseCodes.AuthError;
                            break;
                        }

                        case (int) ResponseCodes.NotFound:
                        {
                            response = ResponseCodes.NotFound;
                            break;
                        }

                        case (int) ResponseCodes.NoResults:
                        {
                            response = ResponseCodes.NoResults;
                            break;
                        }

                        case (int) ResponseCodes.AlreadyExists:
                        {
                            response = ResponseCodes.AlreadyExists;
                            break;
                        }

                        case (int) ResponseCodes.MaintenanceMode:
                        {
                            response = ResponseCodes.MaintenanceMode;
                            break;
                        }

                        case (int) ResponseCodes.SessionInvalid:
                        {
                            response = ResponseCodes.SessionInvalid;
                            break;
                        }

                        case (int) ResponseCodes.Blocked:
                        {
                            response = ResponseCodes.Blocked;
                            break;
                        }

                        case (int) ResponseCodes.RateLimit:
                        {
                            response = ResponseCodes.RateLimit;
                            break;
                        }

                        case (int) ResponseCodes.AgeNotVerified:
                        {
                            response = ResponseCodes.AgeNotVerified;
                            break;
                        }

                        default:
                        {
                            // Stops the read on an unlisted number; obj.response keeps whatever it
                            // held before this field.
                            reader.ThrowEnumException(typeof (ResponseCodes), value);
                            break;
                        }
                    }

                    // Written once per occurrence of field 1 rather than after the loop, so the
                    // object is updated as the fields arrive.
                    obj.response = response;
                    continue;
                }
            }

            // Other field numbers are not errors; they are kept so that a Write of the same object
            // passes them on.
            if (obj == null) ProtoReader.NoteObject(obj = new CSubmitResults(), reader);
            reader.AppendExtensionData(obj);
        }

        // Covers the case where the loop never ran because the message was empty.
        if (obj == null) ProtoReader.NoteObject(obj = new CSubmitResults(), reader);
        return obj;
    }

    /// <summary>
    /// Writes the single long field unixTime as field 1, encoded as a varint. A value of 300
    /// becomes 0x08, 0xAC, 0x02; a negative value takes the full ten varint bytes because it is not
    /// zigzag-encoded.
    /// </summary>
    private static void Write(CTime obj, ProtoWriter writer)
    {
        // Same exact-type rule as the response writers: a subclass of CTime throws.
        if (obj.GetType() != typeof(CTime)) TypeModel.ThrowUnexpectedSubtype(typeof(CTime), obj.GetType());
        long unixTime = obj.unixTime;
        // Written even when unixTime is 0, so a zero time still sends two bytes, 0x08 and 0x00.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        // WriteInt64 keeps the full 64-bit range. The matching reader uses ReadInt64, so values
        // beyond the Int32 range survive the round trip.
        ProtoWriter.WriteInt64(unixTime, writer);
        // Appends any unknown fields read earlier into this CTime, after field 1.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads a CTime. It has no enum table, so any Int64 payload in field 1 is accepted as it
    /// stands.
    /// </summary>
    private static CTime Read(CTime obj, ProtoReader reader)
    {
        int FIELD;
        while ((FIELD = reader.ReadFieldHeader()) > 0)
        {
            switch (FIELD)
            {
                // Each occurrence of field 1 overwrites unixTime directly, so the last value in
                // the message wins.
                case 1:
                {
                    if (obj == null) ProtoReader.NoteObject(obj = new CTime(), reader);
                    // The value is assigned straight onto the object; no local is needed because
                    // there is nothing to validate.
                    obj.unixTime = reader.ReadInt64();
                    continue;
                }
            }

            // Unknown fields create the instance if needed and are stored as extension data, as in
            // the response readers.
            if (obj == null) ProtoReader.NoteObject(obj = new CTime(), reader);
            reader.AppendExtensionData(obj);
        }

        // With no field 1, the returned object keeps unixTime as set by the constructor or by the
        // caller's passed-in instance.
        if (obj == null) ProtoReader.NoteObject(obj = new CTime(), reader);
        return obj;
    }

    /// <summary>
    /// Writes a CUpdateActiveOutfit: the response code as field 1 from the shared 1-to-13 table,
    /// then extension data.
    /// </summary>
    private static void Write(CUpdateActiveOutfit obj, ProtoWriter writer)
    {
        // Only an exact CUpdateActiveOutfit passes; any derived type throws before anything is
        // written.
        if (obj.GetType() != typeof(CUpdateActiveOutfit)) TypeModel.ThrowUnexpectedSubtype(typeof(CUpdateActiveOutfit), obj.GetType());
        ResponseCodes response = obj.response;
        // Tag byte 0x08 is always emitted here, before the switch decides which number follows it.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        switch (response)
        {
            case ResponseCodes.Ok:
            {
                ProtoWriter.WriteInt32(1, writer);
                break;
            }

            case ResponseCodes.InvalidRequest:
            {
                ProtoWriter.WriteInt32(2, writer);
                break;
            }

            case ResponseCodes.UpdateRequired:
            {
                ProtoWriter.WriteInt32(3, writer);
                break;
            }

            case ResponseCodes.GenericError:
            {
                ProtoWriter.WriteInt32(4, writer);
                break;
            }

            case ResponseCodes.AuthError:
            {
                ProtoWriter.WriteInt32(5, writer);
                break;
            }

            case ResponseCodes.NotFound:
            {
                ProtoWriter.WriteInt32(6, writer);
                break;
            }

            case ResponseCodes.NoResults:
            {
                ProtoWriter.WriteInt32(7, writer);
                break;
            }

            case ResponseCodes.AlreadyExists:
            {
                ProtoWriter.WriteInt32(8, writer);
                break;
            }

            case ResponseCodes.MaintenanceMode:
            {
                ProtoWriter.WriteInt32(9, writer);
                break;
            }

            case ResponseCodes.SessionInvalid:
            {
                ProtoWriter.WriteInt32(10, writer);
                break;
            }

            case ResponseCodes.Blocked:
            {
                ProtoWriter.WriteInt32(11, writer);
                break;
            }

            case ResponseCodes.RateLimit:
            {
                ProtoWriter.WriteInt32(12, writer);
                break;
            }

            case ResponseCodes.AgeNotVerified:
            {
                ProtoWriter.WriteInt32(13, writer);
                break;
            }

            default:
            {
                // Throws for unlisted values, the same as the other response writers.
                ProtoWriter.ThrowEnumException(writer, response);
                break;
            }
        }

        // Passes on unknown fields that were captured on this object during an earlier Read.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads a CUpdateActiveOutfit using the same field loop, lazy creation and enum matching as
    /// the other response readers.
    /// </summary>
    private static CUpdateActiveOutfit Read(CUpdateActiveOutfit obj, ProtoReader reader)
    {
        // Local staging value; if field 1 never appears, this default is discarded rather than
        // stored on obj.
        ResponseCodes response = default(ResponseCodes);
        int FIELD;
        while ((FIELD = reader.ReadFieldHeader()) > 0)
        {
            switch (FIELD)
            {
                // The only recognised field; its payload must be a varint holding one of the
                // listed member values.
                case 1:
                {
                    if (obj == null) ProtoReader.NoteObject(obj = new CUpdateActiveOutfit(), reader);
                    int value = reader.ReadInt32();
                    switch (value)
                    {
                        case (int) ResponseCodes.Ok:
                        {
                            response = ResponseCodes.Ok;
                            break;
                        }

                        case (int) ResponseCodes.InvalidRequest:
                        {
                            response = ResponseCodes.InvalidRequest;
                            break;
                        }

                        case (int) ResponseCodes.UpdateRequired:
                        {
                            response = ResponseCodes.UpdateRequired;
                            break;
                        }

                        case (int) ResponseCodes.GenericError:
                        {
                            response = ResponseCodes.GenericError;
                            break;
                        }

                        case (int) ResponseCodes.AuthError:
                        {
                            response = ResponseCodes.AuthError;
                            break;
                        }

                        case (int) ResponseCodes.NotFound:
                        {
                            response = ResponseCodes.NotFound;
                            break;
                        }

                        case (int) ResponseCodes.NoResults:
                        {
                            response = ResponseCodes.NoResults;
                            break;
                        }

                        case (int) ResponseCodes.AlreadyExists:
                        {
                            response = ResponseCodes.AlreadyExists;
                            break;
                        }

                        case (int) ResponseCodes.MaintenanceMode:
                        {
                            response = ResponseCodes.MaintenanceMode;
                            break;
                        }

                        case (int) ResponseCodes.SessionInvalid:
                        {
                            response = ResponseCodes.SessionInvalid;
                            break;
                        }

                        case (int) ResponseCodes.Blocked:
                        {
                            response = ResponseCodes.Blocked;
                            break;
                        }

                        case (int) ResponseCodes.RateLimit:
                        {
                            response = ResponseCodes.RateLimit;
                            break;
                        }

                        case (int) ResponseCodes.AgeNotVerified:
                        {
                            response = ResponseCodes.AgeNotVerified;
                            break;
                        }

                        default:
                        {
                            // Rejects any number that has no matching member, ending the read with
                            // an exception.
                            reader.ThrowEnumException(typeof (ResponseCodes), value);
                            break;
                        }
                    }

                    // Copies the matched code onto the object; a repeated field 1 overwrites the
                    // earlier copy.
                    obj.response = response;
                    continue;
                }
            }

            // Every field other than 1 falls through to here and is stored on the object.
            if (obj == null) ProtoReader.NoteObject(obj = new CUpdateActiveOutfit(), reader);
            reader.AppendExtensionData(obj);
        }

        // Guarantees that a non-null, registered instance is returned even for a zero-length
        // message.
        if (obj == null) ProtoReader.NoteObject(obj = new CUpdateActiveOutfit(), reader);
        return obj;
    }

    /// <summary>
    /// Writes a CUpdateOutfits in the same shape as the other response messages: field 1 with the
    /// code, then extension data.
    /// </summary>
    private static void Write(CUpdateOutfits obj, ProtoWriter writer)
    {
        // The exact-type check applies here as in the other writers; a subclass instance throws.
        if (obj.GetType() != typeof(CUpdateOutfits)) TypeModel.ThrowUnexpectedSubtype(typeof(CUpdateOutfits), obj.GetType());
        ResponseCodes response = obj.response;
        // Field 1 is sent for every code, including the default, so the receiver can always tell
        // which code was set.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        switch (response)
        {
            case ResponseCodes.Ok:
            {
                ProtoWriter.WriteInt32(1, writer);
                break;
            }

            case ResponseCodes.InvalidRequest:
            {
                ProtoWriter.WriteInt32(2, writer);
                break;
            }

            case ResponseCodes.UpdateRequired:
            {
                ProtoWriter.WriteInt32(3, writer);
                break;
            }

            case ResponseCodes.GenericError:
            {
                ProtoWriter.WriteInt32(4, writer);
                break;
            }

            case ResponseCodes.AuthError:
            {
                ProtoWriter.WriteInt32(5, writer);
                break;
            }

            case ResponseCodes.NotFound:
            {
                ProtoWriter.WriteInt32(6, writer);
                break;
            }

            case ResponseCodes.NoResults:
            {
                ProtoWriter.WriteInt32(7, writer);
                break;
            }

            case ResponseCodes.AlreadyExists:
            {
                ProtoWriter.WriteInt32(8, writer);
                break;
            }

            case ResponseCodes.MaintenanceMode:
            {
                ProtoWriter.WriteInt32(9, writer);
                break;
            }

            case ResponseCodes.SessionInvalid:
            {
                ProtoWriter.WriteInt32(10, writer);
                break;
            }

            case ResponseCodes.Blocked:
            {
                ProtoWriter.WriteInt32(11, writer);
                break;
            }

            case ResponseCodes.RateLimit:
            {
                ProtoWriter.WriteInt32(12, writer);
                break;
            }

            case ResponseCodes.AgeNotVerified:
            {
                ProtoWriter.WriteInt32(13, writer);
                break;
            }

            default:
            {
                // Unlisted values throw after the header has been written to the writer.
                ProtoWriter.ThrowEnumException(writer, response);
                break;
            }
        }

        // Writes back unknown fields kept from a previous read of this object.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads a CUpdateOutfits. Passing a non-null obj merges the message into it, and fields absent
    /// from the message keep their earlier values.
    /// </summary>
    private static CUpdateOutfits Read(CUpdateOutfits obj, ProtoReader reader)
    {
        ResponseCodes response = default(ResponseCodes);
        int FIELD;
        // The loop ends when ReadFieldHeader returns zero, which marks the end of this message.
        while ((FIELD = reader.ReadFieldHeader()) > 0)
        {
            switch (FIELD)
            {
                case 1:
                {
                    // Registration through NoteObject happens before the payload is read, so the
                    // reader knows the instance as soon as it exists.
                    if (obj == null) ProtoReader.NoteObject(obj = new CUpdateOutfits(), reader);
                    int value = reader.ReadInt32();
                    switch (value)
                    {
                        case (int) ResponseCodes.Ok:
                        {
                            response = ResponseCodes.Ok;
                            break;
                        }

                        case (int) ResponseCodes.InvalidRequest:
                        {
                            response = ResponseCodes.InvalidRequest;
                            break;
                        }

                        case (int) ResponseCodes.UpdateRequired:
                        {
                            response = ResponseCodes.UpdateRequired;
                            break;
                        }

                        case (int) ResponseCodes.GenericError:
                        {
                            response = ResponseCodes.GenericError;
                            break;
                        }

                        case (int) ResponseCodes.AuthError:
                        {
                            response = ResponseCodes.AuthError;
                            break;
                        }

                        case (int) ResponseCodes.NotFound:
                        {
                            response = ResponseCodes.NotFound;
                            break;
                        }

                        case (int) ResponseCodes.NoResults:
                        {
                            response = ResponseCodes.NoResults;
                            break;
                        }

                        case (int) ResponseCodes.AlreadyExists:
                        {
                            response = ResponseCodes.AlreadyExists;
                            break;
                        }

                        case (int) ResponseCodes.MaintenanceMode:
                        {
                            response = ResponseCodes.MaintenanceMode;
                            break;
                        }

                        case (int) ResponseCodes.SessionInvalid:
                        {
                            response = ResponseCodes.SessionInvalid;
                            break;
                        }

                        case (int) ResponseCodes.Blocked:
                        {
                            response = ResponseCodes.Blocked;
                            break;
                        }

                        case (int) ResponseCodes.RateLimit:
                        {
                            response = ResponseCodes.RateLimit;
                            break;
                        }

                        case (int) ResponseCodes.AgeNotVerified:
                        {
                            response = ResponseCodes.AgeNotVerified;
                            break;
                        }

                        default:
                        {
                            // Throws for a code this side does not list, so the object is never
                            // given an undefined enum value.
                            reader.ThrowEnumException(typeof (ResponseCodes), value);
                            break;
                        }
                    }

                    // For a wire value of 1, for example, this stores ResponseCodes.Ok, provided
                    // Ok's numeric value is 1, the number the writer uses for it.
                    obj.response = response;
                    continue;
                }
            }

            // Any other field number leads here, so unknown fields are kept instead of dropped.
            if (obj == null) ProtoReader.NoteObject(obj = new CUpdateOutfits(), reader);
            reader.AppendExtensionData(obj);
        }

        // An empty message still yields a new instance, so callers never receive null.
        if (obj == null) ProtoReader.NoteObject(obj = new CUpdateOutfits(), reader);
        return obj;
    }

    /// <summary>
    /// Writes a CUpdatePowerup: field 1 carries the response code as a varint, and extension data
    /// follows it.
    /// </summary>
    private static void Write(CUpdatePowerup obj, ProtoWriter writer)
    {
        // Derived types throw here, as in every writer in this class.
        if (obj.GetType() != typeof(CUpdatePowerup)) TypeModel.ThrowUnexpectedSubtype(typeof(CUpdatePowerup), obj.GetType());
        ResponseCodes response = obj.response;
        // The header precedes the switch and is emitted for every code, so the default code is
        // written too.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        switch (response)
        {
            case ResponseCodes.Ok:
            {
                ProtoWriter.WriteInt32(1, writer);
                break;
            }

            case ResponseCodes.InvalidRequest:
            {
                ProtoWriter.WriteInt32(2, writer);
                break;
            }

            case ResponseCodes.UpdateRequired:
            {
                ProtoWriter.WriteInt32(3, writer);
                break;
            }

            case ResponseCodes.GenericError:
            {
                ProtoWriter.WriteInt32(4, writer);
                break;
            }

            case ResponseCodes.AuthError:
            {
                ProtoWriter.WriteInt32(5, writer);
                break;
            }

            case ResponseCodes.NotFound:
            {
                ProtoWriter.WriteInt32(6, writer);
                break;
            }

            case ResponseCodes.NoResults:
            {
                ProtoWriter.WriteInt32(7, writer);
                break;
            }

            case ResponseCodes.AlreadyExists:
            {
                ProtoWriter.WriteInt32(8, writer);
                break;
            }

            case ResponseCodes.MaintenanceMode:
            {
                ProtoWriter.WriteInt32(9, writer);
                break;
            }

            case ResponseCodes.SessionInvalid:
            {
                ProtoWriter.WriteInt32(10, writer);
                break;
            }

            case ResponseCodes.Blocked:
            {
                ProtoWriter.WriteInt32(11, writer);
                break;
            }

            case ResponseCodes.RateLimit:
            {
                ProtoWriter.WriteInt32(12, writer);
                break;
            }

            case ResponseCodes.AgeNotVerified:
            {
                ProtoWriter.WriteInt32(13, writer);
                break;
            }

            default:
            {
                // No case matches, so the value is rejected with an exception and nothing follows
                // the header.
                ProtoWriter.ThrowEnumException(writer, response);
                break;
            }
        }

        // Unknown fields saved by an earlier read of this object are written after field 1.
        ProtoWriter.AppendExtensionData(obj, writer);
    }
}
