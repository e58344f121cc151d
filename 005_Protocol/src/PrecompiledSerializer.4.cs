/*
 * Precompiled protobuf-net read and write routines for five protocol messages.
 * CompleteStatusResponse, CRegister, CResponseCode and CSelectProfile each get a Write and a Read;
 * CompleteStatusRequest gets a Read here. Each Write emits fields in ascending field-number order,
 * skips unset optional values and writes nested messages between StartSubItem and EndSubItem by
 * calling the matching overload. Each Read loops over field headers and creates the target object
 * only when it first needs it, registering it with the reader. Unrecognised fields are kept as
 * extension data, which the Write methods append again. Enum fields accept only values 1 to 13 in
 * both directions.
 */
using System.Collections.Generic;
using EvreRio.Net.Protocol;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class PrecompiledSerializer : TypeModel {
    /// <summary>
    /// Fills the given message, or a new one if it is null, from the reader's current message or
    /// sub-item.
    /// </summary>
    private static CompleteStatusRequest Read(CompleteStatusRequest message, ProtoReader reader) {
        int field;
        // ReadFieldHeader returns zero at the end of the current message or sub-item, which ends
        // the loop.
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (field == 1) {
                // The instance is created on first use and recorded with the reader by NoteObject
                // before any nested read runs.
                if (message == null) {
                    message = new CompleteStatusRequest();
                    ProtoReader.NoteObject(message, reader);
                }
                SubItemToken token = ProtoReader.StartSubItem(reader);
                // The existing signature is passed in, so a repeated field 1 merges into the same
                // object instead of replacing it.
                Signature signature = Read(message.signature, reader);
                ProtoReader.EndSubItem(token, reader);
                // The signature is assigned only when the nested read returns something, so a
                // present value is not cleared by a null result.
                if (signature != null) {
                    message.signature = signature;
                }
                continue;
            }
            if (field == 2) {
                if (message == null) {
                    message = new CompleteStatusRequest();
                    ProtoReader.NoteObject(message, reader);
                }
                // A repeated field 2 simply overwrites the value, so the last occurrence on the
                // wire wins.
                message.maxLeaderboardSize = reader.ReadInt32();
                continue;
            }
            if (message == null) {
                message = new CompleteStatusRequest();
                ProtoReader.NoteObject(message, reader);
            }
            // Any other field number is stored as extension data on the message rather than
            // skipped.
            reader.AppendExtensionData(message);
        }
        // Empty input still yields a fresh instance, so callers never get null back.
        if (message == null) {
            message = new CompleteStatusRequest();
            ProtoReader.NoteObject(message, reader);
        }
        return message;
    }
    /// <summary>
    /// The exact-type check rejects subclasses, because this routine knows only the fields of
    /// CompleteStatusResponse itself.
    /// </summary>
    private static void Write(CompleteStatusResponse message, ProtoWriter writer) {
        if (message.GetType() != typeof(CompleteStatusResponse)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(CompleteStatusResponse), message.GetType());
        }
        // Field 1 is always written, even when it holds the enum's default value.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        int responseCode = (int)message.responseCode;
        // Only codes 1 to 13 are valid on the wire; a responseCode of 0, for example, fails this
        // test and throws through ThrowEnumException.
        if (responseCode >= 1 && responseCode <= 13) {
            ProtoWriter.WriteInt32(responseCode, writer);
        } else {
            ProtoWriter.ThrowEnumException(writer, message.responseCode);
        }
        SubItemToken token;
        UserProfileMsg userProfile = message.userProfile;
        // A null profile is left out entirely, and the sub-item token frames the nested message so
        // its length can be written.
        if (userProfile != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            token = ProtoWriter.StartSubItem(userProfile, writer);
            Write(userProfile, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        long serverTime = message.serverTime;
        // A serverTime of 0 is not written, so a reader sees the field as absent and keeps its own
        // default.
        if (serverTime != 0L) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt64(serverTime, writer);
        }
        string serverVersion = message.serverVersion;
        // Both null and empty versions are omitted, so an empty string does not reach the reader
        // as a value.
        if (!string.IsNullOrEmpty(serverVersion)) {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(serverVersion, writer);
        }
        List<CLeaderboard> friendsLeaderboards = message.friendsLeaderboards;
        if (friendsLeaderboards != null) {
            // Each leaderboard gets its own field-5 header and length-prefixed sub-item, which is
            // the non-packed layout for repeated messages.
            foreach (CLeaderboard leaderboard in friendsLeaderboards) {
                ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                token = ProtoWriter.StartSubItem(leaderboard, writer);
                Write(leaderboard, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        List<CLeaderboard> globalLeaderboards = message.globalLeaderboards;
        if (globalLeaderboards != null) {
            foreach (CLeaderboard leaderboard in globalLeaderboards) {
                ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
                token = ProtoWriter.StartSubItem(leaderboard, writer);
                Write(leaderboard, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Unknown fields captured by an earlier Read are re-emitted after the known ones.
        ProtoWriter.AppendExtensionData(message, writer);
    }
    /// <summary>
    /// Mirrors the Write above; fields may arrive in any order and each branch handles one field
    /// number.
    /// </summary>
    private static CompleteStatusResponse Read(CompleteStatusResponse message, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (field == 1) {
                if (message == null) {
                    message = new CompleteStatusResponse();
                    ProtoReader.NoteObject(message, reader);
                }
                int value = reader.ReadInt32();
                // The same 1 to 13 range the writer enforces is checked here, so an out-of-range
                // code throws instead of being cast to ResponseCodes.
                if (value < 1 || value > 13) {
                    reader.ThrowEnumException(typeof(ResponseCodes), value);
                }
                message.responseCode = (ResponseCodes)value;
                continue;
            }
            if (field == 2) {
                if (message == null) {
                    message = new CompleteStatusResponse();
                    ProtoReader.NoteObject(message, reader);
                }
                SubItemToken token = ProtoReader.StartSubItem(reader);
                // As with signatures, the current profile is passed in so repeated occurrences
                // merge.
                UserProfileMsg userProfile = Read(message.userProfile, reader);
                ProtoReader.EndSubItem(token, reader);
                if (userProfile != null) {
                    message.userProfile = userProfile;
                }
                continue;
            }
            if (field == 3) {
                if (message == null) {
                    message = new CompleteStatusResponse();
                    ProtoReader.NoteObject(message, reader);
                }
                message.serverTime = reader.ReadInt64();
                continue;
            }
            if (field == 4) {
                if (message == null) {
                    message = new CompleteStatusResponse();
                    ProtoReader.NoteObject(message, reader);
                }
                string serverVersion = reader.ReadString();
                // A null result leaves any existing serverVersion untouched.
                if (serverVersion != null) {
                    message.serverVersion = serverVersion;
                }
                continue;
            }
            if (field == 5) {
                if (message == null) {
                    message = new CompleteStatusResponse();
                    ProtoReader.NoteObject(message, reader);
                }
                List<CLeaderboard> friendsLeaderboards = message.friendsLeaderboards;
                if (friendsLeaderboards == null) {
                    friendsLeaderboards = new List<CLeaderboard>();
                }
                // The field number is captured so the loop below can consume a run of consecutive
                // entries with the same number in one pass.
                int fieldNumber = reader.FieldNumber;
                do {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // The cast selects the CLeaderboard overload, and passing null makes every
                    // element a new instance.
                    CLeaderboard leaderboard = Read((CLeaderboard)null, reader);
                    ProtoReader.EndSubItem(token, reader);
                    friendsLeaderboards.Add(leaderboard);
                } while (reader.TryReadFieldHeader(fieldNumber));
                continue;
            }
            if (field == 6) {
                if (message == null) {
                    message = new CompleteStatusResponse();
                    ProtoReader.NoteObject(message, reader);
                }
                List<CLeaderboard> globalLeaderboards = message.globalLeaderboards;
                if (globalLeaderboards == null) {
                    globalLeaderboards = new List<CLeaderboard>();
                }
                // Same consecutive-run reading as field 5, applied to field 6 and
                // globalLeaderboards.
                int fieldNumber = reader.FieldNumber;
                do {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    CLeaderboard leaderboard = Read((CLeaderboard)null, reader);
                    ProtoReader.EndSubItem(token, reader);
                    globalLeaderboards.Add(leaderboard);
                } while (reader.TryReadFieldHeader(fieldNumber));
                continue;
            }
            if (message == null) {
                message = new CompleteStatusResponse();
                ProtoReader.NoteObject(message, reader);
            }
            reader.AppendExtensionData(message);
        }
        if (message == null) {
            message = new CompleteStatusResponse();
            ProtoReader.NoteObject(message, reader);
        }
        return message;
    }
    /// <summary>
    /// Writes only the optional signature at field 1, followed by any extension data.
    /// </summary>
    private static void Write(CRegister message, ProtoWriter writer) {
        if (message.GetType() != typeof(CRegister)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(CRegister), message.GetType());
        }
        Signature signature = message.signature;
        if (signature != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(signature, writer);
            Write(signature, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        ProtoWriter.AppendExtensionData(message, writer);
    }
    /// <summary>
    /// A single known field; the signature read merges into any existing value, as in the request
    /// above.
    /// </summary>
    private static CRegister Read(CRegister message, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (field == 1) {
                if (message == null) {
                    message = new CRegister();
                    ProtoReader.NoteObject(message, reader);
                }
                SubItemToken token = ProtoReader.StartSubItem(reader);
                Signature signature = Read(message.signature, reader);
                ProtoReader.EndSubItem(token, reader);
                if (signature != null) {
                    message.signature = signature;
                }
                continue;
            }
            if (message == null) {
                message = new CRegister();
                ProtoReader.NoteObject(message, reader);
            }
            reader.AppendExtensionData(message);
        }
        if (message == null) {
            message = new CRegister();
            ProtoReader.NoteObject(message, reader);
        }
        return message;
    }
    /// <summary>
    /// The response code is always written and must lie between 1 and 13, or ThrowEnumException is
    /// raised.
    /// </summary>
    private static void Write(CResponseCode message, ProtoWriter writer) {
        if (message.GetType() != typeof(CResponseCode)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(CResponseCode), message.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        int response = (int)message.response;
        if (response >= 1 && response <= 13) {
            ProtoWriter.WriteInt32(response, writer);
        } else {
            ProtoWriter.ThrowEnumException(writer, message.response);
        }
        ProtoWriter.AppendExtensionData(message, writer);
    }
    /// <summary>
    /// A missing field 1 leaves response at whatever default a new CResponseCode holds, since
    /// nothing sets it here.
    /// </summary>
    private static CResponseCode Read(CResponseCode message, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (field == 1) {
                if (message == null) {
                    message = new CResponseCode();
                    ProtoReader.NoteObject(message, reader);
                }
                int value = reader.ReadInt32();
                // Values outside 1 to 13 throw before the cast to ResponseCodes.
                if (value < 1 || value > 13) {
                    reader.ThrowEnumException(typeof(ResponseCodes), value);
                }
                message.response = (ResponseCodes)value;
                continue;
            }
            if (message == null) {
                message = new CResponseCode();
                ProtoReader.NoteObject(message, reader);
            }
            reader.AppendExtensionData(message);
        }
        if (message == null) {
            message = new CResponseCode();
            ProtoReader.NoteObject(message, reader);
        }
        return message;
    }
    /// <summary>
    /// Same layout as CResponseCode: a mandatory enum at field 1 followed by extension data.
    /// </summary>
    private static void Write(CSelectProfile message, ProtoWriter writer) {
        if (message.GetType() != typeof(CSelectProfile)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(CSelectProfile), message.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        int response = (int)message.response;
        if (response >= 1 && response <= 13) {
            ProtoWriter.WriteInt32(response, writer);
        } else {
            ProtoWriter.ThrowEnumException(writer, message.response);
        }
        ProtoWriter.AppendExtensionData(message, writer);
    }
    /// <summary>
    /// The range check and extension-data handling match the CResponseCode reader, with
    /// CSelectProfile as the created type.
    /// </summary>
    private static CSelectProfile Read(CSelectProfile message, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (field == 1) {
                if (message == null) {
                    message = new CSelectProfile();
                    ProtoReader.NoteObject(message, reader);
                }
                int value = reader.ReadInt32();
                if (value < 1 || value > 13) {
                    reader.ThrowEnumException(typeof(ResponseCodes), value);
                }
                message.response = (ResponseCodes)value;
                continue;
            }
            if (message == null) {
                message = new CSelectProfile();
                ProtoReader.NoteObject(message, reader);
            }
            reader.AppendExtensionData(message);
        }
        if (message == null) {
            message = new CSelectProfile();
            ProtoReader.NoteObject(message, reader);
        }
        return message;
    }
}
