/*
 * Converts thirteen content-exchange types to and from the protobuf wire format, using one
 * explicit static routine per type. The constructor fixes an index for each type. The library
 * calls GetKeyImpl to turn a Type into that index, and Serialize or Deserialize then switches on
 * the index to reach the matching Write or Read overload. Each message Write emits its fields in
 * field-number order, followed by any retained unknown fields. Each Read loops over field headers,
 * creates the instance lazily and keeps unknown fields so they can be written back. Nested
 * messages reuse the same overloads inside length-prefixed sub-items, and the two enums map their
 * members to fixed wire numbers in both directions.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using ObteTix.Content;
/// <summary>
/// Type model whose key space is the position of each type in knownTypes. Adding a type means
/// extending the array and both dispatch switches at the same index.
/// </summary>
public sealed class PrecompiledSerializerContent : TypeModel {
    /// <summary>
    /// Lookup table for GetKeyImpl: a type's array index is its key, so reordering this array
    /// without reordering the Serialize and Deserialize cases sends values to the wrong routine.
    /// </summary>
    private readonly Type[] knownTypes;
    public PrecompiledSerializerContent() {
        // The order here defines the keys 0 to 12. For example, CCResponseContent is key 0,
        // CSVersion is key 7 and GpuType is key 12.
        knownTypes = new Type[] {
            typeof (ObteTix.Content.CCResponseContent),
            typeof (ObteTix.Content.CCSecureKey),
            typeof (ObteTix.Content.CCVersion),
            typeof (ObteTix.Content.ClientInfoMsg),
            typeof (ObteTix.Content.ContentDescriptorMsg),
            typeof (ObteTix.Content.CSRequestContent),
            typeof (ObteTix.Content.CSRequestKeyForName),
            typeof (ObteTix.Content.CSVersion),
            typeof (ObteTix.Content.DownloadContentRequest),
            typeof (ObteTix.Content.Error),
            typeof (ObteTix.Content.GetAvailableContentResponse),
            typeof (ObteTix.Content.GetPublicKeyResponse),
            typeof (ObteTix.Content.GpuType)
        };
    }
    /// <summary>
    /// Writes contentId as field 1, data as field 2 and error as field 3, then appends unknown
    /// fields captured by an earlier read. Example: contentId 5, no data, error NotReady encode as
    /// 0x08 0x05 0x18 0x03.
    /// </summary>
    private static void Write(CCResponseContent value, ProtoWriter writer) {
        // Only the exact type is accepted; a derived instance throws instead of being written with
        // the base layout.
        if (value.GetType() != typeof (CCResponseContent)) TypeModel.ThrowUnexpectedSubtype(typeof (CCResponseContent), value.GetType());
        int contentId = value.contentId;
        // Zero is skipped, so a reader sees an absent field 1 and leaves contentId at the type's
        // own initial value.
        if (contentId != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(contentId, writer);
        }
        byte[] data = value.data;
        // A null array writes nothing, while an empty array still writes a header with length
        // zero.
        if (data != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteBytes(data, writer);
        }
        Error error = value.error;
        // The error field is written unconditionally, even when it holds its default member.
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        // Wire numbers are explicit rather than the enum's own values. InvalidRequest is 1,
        // NotFound 2, NotReady 3 and ClientUpdateNeeded 4. A member outside these four throws.
        switch (error) {
        case global::ObteTix.Content.Error.InvalidRequest:
            ProtoWriter.WriteInt32(1, writer);
            break;
        case global::ObteTix.Content.Error.NotFound:
            ProtoWriter.WriteInt32(2, writer);
            break;
        case global::ObteTix.Content.Error.ClientUpdateNeeded:
            ProtoWriter.WriteInt32(4, writer);
            break;
        case global::ObteTix.Content.Error.NotReady:
            ProtoWriter.WriteInt32(3, writer);
            break;
        default:
            ProtoWriter.ThrowEnumException(writer, error);
            break;
        }
        // Re-emits fields this message did not recognise when it was read, so unknown data
        // survives a read-write round trip.
        ProtoWriter.AppendExtensionData((IExtensible) value, writer);
    }
    /// <summary>
    /// Reads fields until the header reader returns zero at the end of the message or sub-item.
    /// Fields may come in any order, and a field that repeats overwrites the earlier value, except
    /// bytes, which are appended. If value is passed in, the fields are merged into it.
    /// </summary>
    private static CCResponseContent Read(CCResponseContent value, ProtoReader reader) {
        // Declared outside the loop, so a second field 3 starts from the previously mapped member.
        // Every wire number is either mapped or throws, so the value is always reassigned.
        Error error = default (Error);
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
        case 1:
            // The instance is created only when a field actually arrives, and it is registered
            // with the reader right away so the reader can track the object being built.
            if (value == null) {
                value = new CCResponseContent();
                ProtoReader.NoteObject(value, reader);
            }
            value.contentId = reader.ReadInt32();
            break;
        case 2:
            if (value == null) {
                value = new CCResponseContent();
                ProtoReader.NoteObject(value, reader);
            }
            CCResponseContent dataTarget = value;
            // AppendBytes adds to any existing array. A repeated field 2 therefore concatenates,
            // for example [1,2] then [3] gives [1,2,3].
            byte[] data = ProtoReader.AppendBytes(value.data, reader);
            if (data != null) dataTarget.data = data;
            break;
        case 3:
            if (value == null) {
                value = new CCResponseContent();
                ProtoReader.NoteObject(value, reader);
            }
            CCResponseContent errorTarget = value;
            // Maps wire numbers back to members using the same table as the writer. Any other
            // number, including 0, throws through the reader.
            int rawError = reader.ReadInt32();
            switch (rawError) {
            case 1:
                error = global::ObteTix.Content.Error.InvalidRequest;
                break;
            case 2:
                error = global::ObteTix.Content.Error.NotFound;
                break;
            case 4:
                error = global::ObteTix.Content.Error.ClientUpdateNeeded;
                break;
            case 3:
                error = global::ObteTix.Content.Error.NotReady;
                break;
            default:
                reader.ThrowEnumException(typeof (global::ObteTix.Content.Error), rawError);
                break;
            }
            errorTarget.error = error;
            break;
        // Unrecognised field numbers are kept in the object's extension store rather than skipped,
        // so the Write overload can emit them again.
        default:
            if (value == null) {
                value = new CCResponseContent();
                ProtoReader.NoteObject(value, reader);
            }
            reader.AppendExtensionData(value);
            break;
        }
        // An empty message, with no fields before the end, still yields a new registered instance
        // rather than null.
        if (value == null) {
            value = new CCResponseContent();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }
    /// <summary>
    /// Same layout and rules as the CCResponseContent writer, with name as field 1, request bytes
    /// as field 2 and error as field 3.
    /// </summary>
    private static void Write(CCSecureKey value, ProtoWriter writer) {
        if (value.GetType() != typeof (CCSecureKey)) TypeModel.ThrowUnexpectedSubtype(typeof (CCSecureKey), value.GetType());
        string name = value.name;
        // Unlike the other string fields here, an empty name is treated like null and omitted. A
        // round trip therefore turns "" into whatever the reader's instance starts with.
        if (name != null && name != "") {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(name, writer);
        }
        byte[] request = value.request;
        if (request != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteBytes(request, writer);
        }
        // As in CCResponseContent, the error is always written as field 3 with the same 1 to 4
        // mapping.
        Error error = value.error;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        switch (error) {
        case global::ObteTix.Content.Error.InvalidRequest:
            ProtoWriter.WriteInt32(1, writer);
            break;
        case global::ObteTix.Content.Error.NotFound:
            ProtoWriter.WriteInt32(2, writer);
            break;
        case global::ObteTix.Content.Error.ClientUpdateNeeded:
            ProtoWriter.WriteInt32(4, writer);
            break;
        case global::ObteTix.Content.Error.NotReady:
            ProtoWriter.WriteInt32(3, writer);
            break;
        default:
            ProtoWriter.ThrowEnumException(writer, error);
            break;
        }
        ProtoWriter.AppendExtensionData((IExtensible) value, writer);
    }
    /// <summary>
    /// Reads CCSecureKey fields in any order, merging into value when one is supplied and creating
    /// an instance on the first field otherwise.
    /// </summary>
    private static CCSecureKey Read(CCSecureKey value, ProtoReader reader) {
        Error error = default (Error);
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
        case 1:
            if (value == null) {
                value = new CCSecureKey();
                ProtoReader.NoteObject(value, reader);
            }
            CCSecureKey nameTarget = value;
            string name = reader.ReadString();
            // A null string from the reader leaves the existing name untouched instead of clearing
            // it.
            if (name != null) nameTarget.name = name;
            break;
        case 2:
            if (value == null) {
                value = new CCSecureKey();
                ProtoReader.NoteObject(value, reader);
            }
            CCSecureKey requestTarget = value;
            // Request bytes accumulate across repeated field 2 entries, in the same way as the
            // data field above.
            byte[] request = ProtoReader.AppendBytes(value.request, reader);
            if (request != null) requestTarget.request = request;
            break;
        case 3:
            if (value == null) {
                value = new CCSecureKey();
                ProtoReader.NoteObject(value, reader);
            }
            CCSecureKey errorTarget = value;
            int rawError = reader.ReadInt32();
            switch (rawError) {
            case 1:
                error = global::ObteTix.Content.Error.InvalidRequest;
                break;
            case 2:
                error = global::ObteTix.Content.Error.NotFound;
                break;
            case 4:
                error = global::ObteTix.Content.Error.ClientUpdateNeeded;
                break;
            case 3:
                error = global::ObteTix.Content.Error.NotReady;
                break;
            default:
                reader.ThrowEnumException(typeof (global::ObteTix.Content.Error), rawError);
                break;
            }
            errorTarget.error = error;
            break;
        default:
            if (value == null) {
                value = new CCSecureKey();
                ProtoReader.NoteObject(value, reader);
            }
            reader.AppendExtensionData(value);
            break;
        }
        // A message with no fields still returns a fresh instance, so callers never get null.
        if (value == null) {
            value = new CCSecureKey();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }
    /// <summary>
    /// Writes version as field 1 every time, even when it is zero, then each list element as its
    /// own field entry in list order. Example: newContentIds [5,7] becomes 0x10 0x05 0x10 0x07
    /// after the version bytes.
    /// </summary>
    private static void Write(CCVersion value, ProtoWriter writer) {
        if (value.GetType() != typeof (CCVersion)) TypeModel.ThrowUnexpectedSubtype(typeof (CCVersion), value.GetType());
        int version = value.version;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(version, writer);
        // A null list writes nothing, and an empty list also writes nothing, so the reader cannot
        // tell the two apart.
        List<int> newContentIds = value.newContentIds;
        if (newContentIds != null) {
            List<int> ids = newContentIds;
            int idCount = ids.Count;
            for  (int index = 0; index < idCount; index++) {
                int id = ids[index];
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(id, writer);
            }
        }
        // Each descriptor string gets its own field-3 header, and element order is preserved on
        // the wire.
        List<string> newContentDescriptors = value.newContentDescriptors;
        if (newContentDescriptors != null) {
            List<string> descriptors = newContentDescriptors;
            int descriptorCount = descriptors.Count;
            for  (int index = 0; index < descriptorCount; index++) {
                string descriptor = descriptors[index];
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(descriptor, writer);
            }
        }
        List<int> removedContentIds = value.removedContentIds;
        if (removedContentIds != null) {
            List<int> removed = removedContentIds;
            int removedCount = removed.Count;
            for  (int index = 0; index < removedCount; index++) {
                int id = removed[index];
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoWriter.WriteInt32(id, writer);
            }
        }
        // Sizes are written as a separate field 5 list. Nothing here ties their count or order to
        // the descriptors or ids.
        List<int> newContentSizes = value.newContentSizes;
        if (newContentSizes != null) {
            List<int> sizes = newContentSizes;
            int sizeCount = sizes.Count;
            for  (int index = 0; index < sizeCount; index++) {
                int size = sizes[index];
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                ProtoWriter.WriteInt32(size, writer);
            }
        }
        ProtoWriter.AppendExtensionData((IExtensible) value, writer);
    }
    /// <summary>
    /// Accepts each integer list in either of two encodings: a run of individual field entries or a
    /// single length-prefixed packed block. The writer above only produces the first, but both are
    /// read.
    /// </summary>
    private static CCVersion Read(CCVersion value, ProtoReader reader) {
        int field;
        // For each list field, a missing list is created before elements are added to it.
        while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
        case 1:
            if (value == null) {
                value = new CCVersion();
                ProtoReader.NoteObject(value, reader);
            }
            value.version = reader.ReadInt32();
            break;
        case 2:
            if (value == null) {
                value = new CCVersion();
                ProtoReader.NoteObject(value, reader);
            }
            List<int> ids = value.newContentIds;
            if (ids == null) ids = new List<int>();
            // A non-length-delimited wire type means one value per header, so values are read
            // while the next header has the same field number. Example: 0x10 0x05 0x10 0x07 yields
            // 5 and 7.
            if (reader.WireType != WireType.String) {
                int idField = reader.FieldNumber;
                do ids.Add(reader.ReadInt32()); while (reader.TryReadFieldHeader(idField));
            } else {
                // Packed form: a length prefix followed by back-to-back varints. Example: 0x12
                // 0x02 0x05 0x07 also yields 5 and 7.
                SubItemToken idToken = ProtoReader.StartSubItem(reader);
                while (ProtoReader.HasSubValue(WireType.Variant, reader)) ids.Add(reader.ReadInt32());
                ProtoReader.EndSubItem(idToken, reader);
            }
            break;
        case 3:
            if (value == null) {
                value = new CCVersion();
                ProtoReader.NoteObject(value, reader);
            }
            // Strings are always length-delimited, so there is no packed branch. Consecutive
            // field-3 entries are gathered in one pass.
            List<string> descriptors = value.newContentDescriptors;
            if (descriptors == null) descriptors = new List<string>();
            int descriptorField = reader.FieldNumber;
            do descriptors.Add(reader.ReadString()); while (reader.TryReadFieldHeader(descriptorField));
            break;
        case 4:
            if (value == null) {
                value = new CCVersion();
                ProtoReader.NoteObject(value, reader);
            }
            List<int> removed = value.removedContentIds;
            if (removed == null) removed = new List<int>();
            // Same dual handling for the removed-id list: consecutive entries or one packed block.
            if (reader.WireType != WireType.String) {
                int removedField = reader.FieldNumber;
                do removed.Add(reader.ReadInt32()); while (reader.TryReadFieldHeader(removedField));
            } else {
                SubItemToken removedToken = ProtoReader.StartSubItem(reader);
                while (ProtoReader.HasSubValue(WireType.Variant, reader)) removed.Add(reader.ReadInt32());
                ProtoReader.EndSubItem(removedToken, reader);
            }
            break;
        case 5:
            if (value == null) {
                value = new CCVersion();
                ProtoReader.NoteObject(value, reader);
            }
            List<int> sizes = value.newContentSizes;
            if (sizes == null) sizes = new List<int>();
            // Same dual handling for the sizes list.
            if (reader.WireType != WireType.String) {
                int sizeField = reader.FieldNumber;
                do sizes.Add(reader.ReadInt32()); while (reader.TryReadFieldHeader(sizeField));
            } else {
                SubItemToken sizeToken = ProtoReader.StartSubItem(reader);
                while (ProtoReader.HasSubValue(WireType.Variant, reader)) sizes.Add(reader.ReadInt32());
                ProtoReader.EndSubItem(sizeToken, reader);
            }
            break;
        default:
            if (value == null) {
                value = new CCVersion();
                ProtoReader.NoteObject(value, reader);
            }
            reader.AppendExtensionData(value);
            break;
        }
        // Returns a new empty CCVersion when the input holds no fields.
        if (value == null) {
            value = new CCVersion();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }
    /// <summary>
    /// Writes the version string as field 1 when non-null and the GPU kind as field 2, which is
    /// always written, then any retained unknown fields.
    /// </summary>
    private static void Write(ClientInfoMsg value, ProtoWriter writer) {
        if (value.GetType() != typeof (ClientInfoMsg)) TypeModel.ThrowUnexpectedSubtype(typeof (ClientInfoMsg), value.GetType());
        string version = value.version;
        if (version != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(version, writer);
        }
        GpuType gpuType = value.gpuType;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        // GpuUnknown maps to 1, GpuAdreno to 2, GpuPowerVr to 3 and GpuTegra to 4. Any other
        // member throws.
        switch (gpuType) {
        case global::ObteTix.Content.GpuType.GpuUnknown:
            ProtoWriter.WriteInt32(1, writer);
            break;
        case global::ObteTix.Content.GpuType.GpuAdreno:
            ProtoWriter.WriteInt32(2, writer);
            break;
        case global::ObteTix.Content.GpuType.GpuPowerVr:
            ProtoWriter.WriteInt32(3, writer);
            break;
        case global::ObteTix.Content.GpuType.GpuTegra:
            ProtoWriter.WriteInt32(4, writer);
            break;
        default:
            ProtoWriter.ThrowEnumException(writer, gpuType);
            break;
        }
        ProtoWriter.AppendExtensionData((IExtensible) value, writer);
    }
    /// <summary>
    /// Reads ClientInfoMsg either at top level or inside the sub-item opened by the
    /// DownloadContentRequest reader, which passes in any existing instance so the fields merge
    /// into it.
    /// </summary>
    private static ClientInfoMsg Read(ClientInfoMsg value, ProtoReader reader) {
        // Kept across loop iterations like the error local in the other readers. Every wire number
        // 1 to 4 reassigns it, and anything else throws.
        GpuType gpuType = default (GpuType);
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
        case 1:
            if (value == null) {
                value = new ClientInfoMsg();
                ProtoReader.NoteObject(value, reader);
            }
            ClientInfoMsg versionTarget = value;
            string version = reader.ReadString();
            // A null result does not overwrite an existing version.
            if (version != null) versionTarget.version = version;
            break;
        case 2:
            if (value == null) {
                value = new ClientInfoMsg();
                ProtoReader.NoteObject(value, reader);
            }
            ClientInfoMsg gpuTarget = value;
            // Reverses the write mapping, so 2 becomes GpuAdreno. An unmapped number such as 0 or
            // 5 throws.
            int rawGpuType = reader.ReadInt32();
            switch (rawGpuType) {
            case 1:
                gpuType = global::ObteTix.Content.GpuType.GpuUnknown;
                break;
            case 2:
                gpuType = global::ObteTix.Content.GpuType.GpuAdreno;
                break;
            case 3:
                gpuType = global::ObteTix.Content.GpuType.GpuPowerVr;
                break;
            case 4:
                gpuType = global::ObteTix.Content.GpuType.GpuTegra;
                break;
            default:
                reader.ThrowEnumException(typeof (global::ObteTix.Content.GpuType), rawGpuType);
                break;
            }
            gpuTarget.gpuType = gpuType;
            break;
        default:
            if (value == null) {
                value = new ClientInfoMsg();
                ProtoReader.NoteObject(value, reader);
            }
            reader.AppendExtensionData(value);
            break;
        }
        if (value == null) {
            value = new ClientInfoMsg();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }
    /// <summary>
    /// Writes name (field 1) and hash (field 3) only when non-null, while size (field 2) is always
    /// written, including zero.
    /// </summary>
    private static void Write(ContentDescriptorMsg value, ProtoWriter writer) {
        if (value.GetType() != typeof (ContentDescriptorMsg)) TypeModel.ThrowUnexpectedSubtype(typeof (ContentDescriptorMsg), value.GetType());
        string name = value.name;
        if (name != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(name, writer);
        }
        int size = value.size;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(size, writer);
        string hash = value.hash;
        if (hash != null) {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(hash, writer);
        }
        ProtoWriter.AppendExtensionData((IExtensible) value, writer);
    }
    /// <summary>
    /// Used both for standalone descriptors and for each element of the GetAvailableContentResponse
    /// list, where it always starts from null.
    /// </summary>
    private static ContentDescriptorMsg Read(ContentDescriptorMsg value, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
        case 1:
            if (value == null) {
                value = new ContentDescriptorMsg();
                ProtoReader.NoteObject(value, reader);
            }
            ContentDescriptorMsg nameTarget = value;
            string name = reader.ReadString();
            if (name != null) nameTarget.name = name;
            break;
        case 2:
            if (value == null) {
                value = new ContentDescriptorMsg();
                ProtoReader.NoteObject(value, reader);
            }
            // A repeated field 2 keeps the last size read.
            value.size = reader.ReadInt32();
            break;
        case 3:
            if (value == null) {
                value = new ContentDescriptorMsg();
                ProtoReader.NoteObject(value, reader);
            }
            ContentDescriptorMsg hashTarget = value;
            string hash = reader.ReadString();
            // A null hash from the reader leaves the existing hash in place.
            if (hash != null) hashTarget.hash = hash;
            break;
        default:
            if (value == null) {
                value = new ContentDescriptorMsg();
                ProtoReader.NoteObject(value, reader);
            }
            reader.AppendExtensionData(value);
            break;
        }
        if (value == null) {
            value = new ContentDescriptorMsg();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }
    /// <summary>
    /// Writes contentId as field 1 even when zero, which differs from CCResponseContent, where zero
    /// is omitted. Name and response are written only when non-null.
    /// </summary>
    private static void Write(CSRequestContent value, ProtoWriter writer) {
        if (value.GetType() != typeof (CSRequestContent)) TypeModel.ThrowUnexpectedSubtype(typeof (CSRequestContent), value.GetType());
        int contentId = value.contentId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(contentId, writer);
        string name = value.name;
        if (name != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(name, writer);
        }
        byte[] response = value.response;
        if (response != null) {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteBytes(response, writer);
        }
        ProtoWriter.AppendExtensionData((IExtensible) value, writer);
    }
    /// <summary>
    /// Reads contentId, name and response in any order, appending response bytes across repeated
    /// field 3 entries.
    /// </summary>
    private static CSRequestContent Read(CSRequestContent value, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
        case 1:
            if (value == null) {
                value = new CSRequestContent();
                ProtoReader.NoteObject(value, reader);
            }
            value.contentId = reader.ReadInt32();
            break;
        case 2:
            if (value == null) {
                value = new CSRequestContent();
                ProtoReader.NoteObject(value, reader);
            }
            CSRequestContent nameTarget = value;
            string name = reader.ReadString();
            if (name != null) nameTarget.name = name;
            break;
        case 3:
            if (value == null) {
                value = new CSRequestContent();
                ProtoReader.NoteObject(value, reader);
            }
            CSRequestContent responseTarget = value;
            byte[] response = ProtoReader.AppendBytes(value.response, reader);
            if (response != null) responseTarget.response = response;
            break;
        default:
            if (value == null) {
                value = new CSRequestContent();
                ProtoReader.NoteObject(value, reader);
            }
            reader.AppendExtensionData(value);
            break;
        }
        if (value == null) {
            value = new CSRequestContent();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }
    /// <summary>
    /// Writes the name under field number 2. There is no field 1, and the reader expects the same
    /// number.
    /// </summary>
    private static void Write(CSRequestKeyForName value, ProtoWriter writer) {
        if (value.GetType() != typeof (CSRequestKeyForName)) TypeModel.ThrowUnexpectedSubtype(typeof (CSRequestKeyForName), value.GetType());
        string name = value.name;
        if (name != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(name, writer);
        }
        ProtoWriter.AppendExtensionData((IExtensible) value, writer);
    }
    /// <summary>
    /// Only field 2 is mapped. A field 1 or any other number goes to the extension store and is
    /// written back after the name.
    /// </summary>
    private static CSRequestKeyForName Read(CSRequestKeyForName value, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
        case 2:
            if (value == null) {
                value = new CSRequestKeyForName();
                ProtoReader.NoteObject(value, reader);
            }
            CSRequestKeyForName nameTarget = value;
            string name = reader.ReadString();
            if (name != null) nameTarget.name = name;
            break;
        default:
            if (value == null) {
                value = new CSRequestKeyForName();
                ProtoReader.NoteObject(value, reader);
            }
            reader.AppendExtensionData(value);
            break;
        }
        if (value == null) {
            value = new CSRequestKeyForName();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }
    /// <summary>
    /// Writes just the version, always as field 1, followed by retained unknown fields.
    /// </summary>
    private static void Write(CSVersion value, ProtoWriter writer) {
        if (value.GetType() != typeof (CSVersion)) TypeModel.ThrowUnexpectedSubtype(typeof (CSVersion), value.GetType());
        int version = value.version;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(version, writer);
        ProtoWriter.AppendExtensionData((IExtensible) value, writer);
    }
    /// <summary>
    /// Reads the version, keeping the last value if field 1 repeats.
    /// </summary>
    private static CSVersion Read(CSVersion value, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
        case 1:
            if (value == null) {
                value = new CSVersion();
                ProtoReader.NoteObject(value, reader);
            }
            value.version = reader.ReadInt32();
            break;
        default:
            if (value == null) {
                value = new CSVersion();
                ProtoReader.NoteObject(value, reader);
            }
            reader.AppendExtensionData(value);
            break;
        }
        if (value == null) {
            value = new CSVersion();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }
    /// <summary>
    /// Writes clientInfo as a nested message, requestNumber (always written), secretKey bytes and
    /// contentName. The nested message is fully written before the outer one continues.
    /// </summary>
    private static void Write(DownloadContentRequest value, ProtoWriter writer) {
        if (value.GetType() != typeof (DownloadContentRequest)) TypeModel.ThrowUnexpectedSubtype(typeof (DownloadContentRequest), value.GetType());
        ClientInfoMsg clientInfo = value.clientInfo;
        if (clientInfo != null) {
            // Nested messages travel as length-delimited data: the header announces wire type
            // String and the sub-item token later fills in the byte length of what the inner Write
            // produced.
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(clientInfo, writer);
            Write(clientInfo, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        // Written even when zero, so the reader always sees field 2.
        int requestNumber = value.requestNumber;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(requestNumber, writer);
        byte[] secretKey = value.secretKey;
        if (secretKey != null) {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteBytes(secretKey, writer);
        }
        string contentName = value.contentName;
        if (contentName != null) {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(contentName, writer);
        }
        ProtoWriter.AppendExtensionData((IExtensible) value, writer);
    }
    /// <summary>
    /// Reads a DownloadContentRequest. Field 1 is decoded by the ClientInfoMsg reader inside a
    /// bounded sub-item.
    /// </summary>
    private static DownloadContentRequest Read(DownloadContentRequest value, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
        case 1:
            if (value == null) {
                value = new DownloadContentRequest();
                ProtoReader.NoteObject(value, reader);
            }
            DownloadContentRequest clientInfoTarget = value;
            // Passing the current clientInfo makes a second field-1 entry merge into the first
            // instead of replacing it.
            ClientInfoMsg existing = value.clientInfo;
            SubItemToken token = ProtoReader.StartSubItem(reader);
            // Starting the sub-item limits the inner reader to the nested bytes, so its loop stops
            // at the end of clientInfo rather than the end of the outer message.
            ClientInfoMsg clientInfo = Read(existing, reader);
            ProtoReader.EndSubItem(token, reader);
            // The nested reader always returns an instance, so this assignment takes effect even
            // for an empty sub-message.
            if (clientInfo != null) clientInfoTarget.clientInfo = clientInfo;
            break;
        case 2:
            if (value == null) {
                value = new DownloadContentRequest();
                ProtoReader.NoteObject(value, reader);
            }
            value.requestNumber = reader.ReadInt32();
            break;
        case 3:
            if (value == null) {
                value = new DownloadContentRequest();
                ProtoReader.NoteObject(value, reader);
            }
            DownloadContentRequest keyTarget = value;
            // Secret key bytes concatenate if field 3 repeats.
            byte[] secretKey = ProtoReader.AppendBytes(value.secretKey, reader);
            if (secretKey != null) keyTarget.secretKey = secretKey;
            break;
        case 4:
            if (value == null) {
                value = new DownloadContentRequest();
                ProtoReader.NoteObject(value, reader);
            }
            DownloadContentRequest nameTarget = value;
            string contentName = reader.ReadString();
            if (contentName != null) nameTarget.contentName = contentName;
            break;
        default:
            if (value == null) {
                value = new DownloadContentRequest();
                ProtoReader.NoteObject(value, reader);
            }
            reader.AppendExtensionData(value);
            break;
        }
        if (value == null) {
            value = new DownloadContentRequest();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }
    /// <summary>
    /// Writes a bare Error as a one-field message, field 1 as a varint, using the same 1 to 4
    /// mapping as the error fields inside messages.
    /// </summary>
    private static void Write(Error value, ProtoWriter writer) {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        switch (value) {
        case global::ObteTix.Content.Error.InvalidRequest:
            ProtoWriter.WriteInt32(1, writer);
            break;
        case global::ObteTix.Content.Error.NotFound:
            ProtoWriter.WriteInt32(2, writer);
            break;
        case global::ObteTix.Content.Error.ClientUpdateNeeded:
            ProtoWriter.WriteInt32(4, writer);
            break;
        case global::ObteTix.Content.Error.NotReady:
            ProtoWriter.WriteInt32(3, writer);
            break;
        default:
            ProtoWriter.ThrowEnumException(writer, value);
            break;
        }
    }
    /// <summary>
    /// Reads a single varint and maps it to an Error member. The result does not depend on the
    /// passed value, and an unmapped number throws.
    /// </summary>
    private static Error Read(Error value, ProtoReader reader) {
        Error result = default (Error);
        int rawValue = reader.ReadInt32();
        switch (rawValue) {
        case 1:
            result = global::ObteTix.Content.Error.InvalidRequest;
            break;
        case 2:
            result = global::ObteTix.Content.Error.NotFound;
            break;
        case 4:
            result = global::ObteTix.Content.Error.ClientUpdateNeeded;
            break;
        case 3:
            result = global::ObteTix.Content.Error.NotReady;
            break;
        default:
            reader.ThrowEnumException(typeof (global::ObteTix.Content.Error), rawValue);
            break;
        }
        return result;
    }
    /// <summary>
    /// Writes each descriptor as a separate length-prefixed field-1 entry in list order, then
    /// retained unknown fields. A null list writes no entries.
    /// </summary>
    private static void Write(GetAvailableContentResponse value, ProtoWriter writer) {
        if (value.GetType() != typeof (GetAvailableContentResponse)) TypeModel.ThrowUnexpectedSubtype(typeof (GetAvailableContentResponse), value.GetType());
        List<ContentDescriptorMsg> contentFiles = value.contentFiles;
        if (contentFiles != null) {
            List<ContentDescriptorMsg> files = contentFiles;
            int fileCount = files.Count;
            for  (int index = 0; index < fileCount; index++) {
                ContentDescriptorMsg file = files[index];
                // Each list element is its own nested message, so two descriptors produce two
                // field-1 headers, each with its own length.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(file, writer);
                Write(file, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoWriter.AppendExtensionData((IExtensible) value, writer);
    }
    /// <summary>
    /// Reads the descriptor list, decoding each consecutive field-1 entry through the
    /// ContentDescriptorMsg reader.
    /// </summary>
    private static GetAvailableContentResponse Read(GetAvailableContentResponse value, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
        case 1:
            if (value == null) {
                value = new GetAvailableContentResponse();
                ProtoReader.NoteObject(value, reader);
            }
            List<ContentDescriptorMsg> files = value.contentFiles;
            if (files == null) files = new List<ContentDescriptorMsg>();
            // Remembers the field number so the loop keeps going while the next header repeats it
            // and stops at any other field or the end.
            int fileField = reader.FieldNumber;
            do {
                List<ContentDescriptorMsg> target = files;
                SubItemToken token = ProtoReader.StartSubItem(reader);
                // Each element starts from null, so every list entry is a new descriptor rather
                // than a merge into an earlier one.
                ContentDescriptorMsg file = Read((ContentDescriptorMsg) null, reader);
                ProtoReader.EndSubItem(token, reader);
                target.Add(file);
            } while (reader.TryReadFieldHeader(fileField));
            break;
        default:
            if (value == null) {
                value = new GetAvailableContentResponse();
                ProtoReader.NoteObject(value, reader);
            }
            reader.AppendExtensionData(value);
            break;
        }
        if (value == null) {
            value = new GetAvailableContentResponse();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }
    /// <summary>
    /// Writes requestNumber as field 1 every time and the public key bytes as field 2 when
    /// non-null.
    /// </summary>
    private static void Write(GetPublicKeyResponse value, ProtoWriter writer) {
        if (value.GetType() != typeof (GetPublicKeyResponse)) TypeModel.ThrowUnexpectedSubtype(typeof (GetPublicKeyResponse), value.GetType());
        int requestNumber = value.requestNumber;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(requestNumber, writer);
        byte[] publicKey = value.publicKey;
        if (publicKey != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteBytes(publicKey, writer);
        }
        ProtoWriter.AppendExtensionData((IExtensible) value, writer);
    }
    /// <summary>
    /// Reads requestNumber and public key bytes in any order. Repeated key entries are appended.
    /// </summary>
    private static GetPublicKeyResponse Read(GetPublicKeyResponse value, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
        case 1:
            if (value == null) {
                value = new GetPublicKeyResponse();
                ProtoReader.NoteObject(value, reader);
            }
            value.requestNumber = reader.ReadInt32();
            break;
        case 2:
            if (value == null) {
                value = new GetPublicKeyResponse();
                ProtoReader.NoteObject(value, reader);
            }
            GetPublicKeyResponse keyTarget = value;
            byte[] publicKey = ProtoReader.AppendBytes(value.publicKey, reader);
            if (publicKey != null) keyTarget.publicKey = publicKey;
            break;
        default:
            if (value == null) {
                value = new GetPublicKeyResponse();
                ProtoReader.NoteObject(value, reader);
            }
            reader.AppendExtensionData(value);
            break;
        }
        if (value == null) {
            value = new GetPublicKeyResponse();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }
    /// <summary>
    /// Writes a bare GpuType as field 1 with the 1 to 4 mapping used inside ClientInfoMsg.
    /// </summary>
    private static void Write(GpuType value, ProtoWriter writer) {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        switch (value) {
        case global::ObteTix.Content.GpuType.GpuUnknown:
            ProtoWriter.WriteInt32(1, writer);
            break;
        case global::ObteTix.Content.GpuType.GpuAdreno:
            ProtoWriter.WriteInt32(2, writer);
            break;
        case global::ObteTix.Content.GpuType.GpuPowerVr:
            ProtoWriter.WriteInt32(3, writer);
            break;
        case global::ObteTix.Content.GpuType.GpuTegra:
            ProtoWriter.WriteInt32(4, writer);
            break;
        default:
            ProtoWriter.ThrowEnumException(writer, value);
            break;
        }
    }
    /// <summary>
    /// Maps one varint to a GpuType member. The passed value has no effect on the result, and an
    /// unknown number throws.
    /// </summary>
    private static GpuType Read(GpuType value, ProtoReader reader) {
        GpuType result = default (GpuType);
        int rawValue = reader.ReadInt32();
        switch (rawValue) {
        case 1:
            result = global::ObteTix.Content.GpuType.GpuUnknown;
            break;
        case 2:
            result = global::ObteTix.Content.GpuType.GpuAdreno;
            break;
        case 3:
            result = global::ObteTix.Content.GpuType.GpuPowerVr;
            break;
        case 4:
            result = global::ObteTix.Content.GpuType.GpuTegra;
            break;
        default:
            reader.ThrowEnumException(typeof (global::ObteTix.Content.GpuType), rawValue);
            break;
        }
        return result;
    }
    /// <summary>
    /// Returns the type's position in knownTypes, or -1 when the type is not listed. Example:
    /// typeof(CSVersion) gives 7.
    /// </summary>
    protected override int GetKeyImpl(Type type) {
        return Array.IndexOf(knownTypes, type);
    }
    /// <summary>
    /// Dispatches by key to the matching Write overload. The cast must agree with the array order.
    /// A key outside 0 to 12 writes nothing.
    /// </summary>
    protected override void Serialize(int key, object value, ProtoWriter writer) {
        switch (key) {
        case 0:
            Write((CCResponseContent) value, writer);
            break;
        case 1:
            Write((CCSecureKey) value, writer);
            break;
        case 2:
            Write((CCVersion) value, writer);
            break;
        case 3:
            Write((ClientInfoMsg) value, writer);
            break;
        case 4:
            Write((ContentDescriptorMsg) value, writer);
            break;
        case 5:
            Write((CSRequestContent) value, writer);
            break;
        case 6:
            Write((CSRequestKeyForName) value, writer);
            break;
        case 7:
            Write((CSVersion) value, writer);
            break;
        case 8:
            Write((DownloadContentRequest) value, writer);
            break;
        case 9:
            // Unboxes the enum. This works only because the key came from the Error entry, so the
            // boxed value is an Error.
            Write((Error) value, writer);
            break;
        case 10:
            Write((GetAvailableContentResponse) value, writer);
            break;
        case 11:
            Write((GetPublicKeyResponse) value, writer);
            break;
        case 12:
            Write((GpuType) value, writer);
            break;
        }
    }
    /// <summary>
    /// Dispatches by key to the matching Read overload and returns the boxed result. The existing
    /// value is cast so message readers can merge into it.
    /// </summary>
    protected override object Deserialize(int key, object value, ProtoReader reader) {
        switch (key) {
        case 0:
            return Read((CCResponseContent) value, reader);
        case 1:
            return Read((CCSecureKey) value, reader);
        case 2:
            return Read((CCVersion) value, reader);
        case 3:
            return Read((ClientInfoMsg) value, reader);
        case 4:
            return Read((ContentDescriptorMsg) value, reader);
        case 5:
            return Read((CSRequestContent) value, reader);
        case 6:
            return Read((CSRequestKeyForName) value, reader);
        case 7:
            return Read((CSVersion) value, reader);
        case 8:
            return Read((DownloadContentRequest) value, reader);
        case 9:
            // Enum keys go through helpers because a null value cannot be cast straight to an
            // enum.
            return ReadError(value, reader);
        case 10:
            return Read((GetAvailableContentResponse) value, reader);
        case 11:
            return Read((GetPublicKeyResponse) value, reader);
        case 12:
            return ReadGpuType(value, reader);
        }
        // A key outside 0 to 12 yields null instead of an object.
        return null;
    }
    /// <summary>
    /// Unboxes the value only when one is present. Casting a null object to an enum would throw, so
    /// the default member is used instead.
    /// </summary>
    internal static object ReadError(object value, ProtoReader reader) {
        if (value != null) return Read((Error) value, reader);
        return Read(default (Error), reader);
    }
    /// <summary>
    /// Same null-safe unboxing for GpuType before calling its reader.
    /// </summary>
    internal static object ReadGpuType(object value, ProtoReader reader) {
        if (value != null) return Read((GpuType) value, reader);
        return Read(default (GpuType), reader);
    }
}
