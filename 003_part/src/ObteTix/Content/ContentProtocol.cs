/*
 * Declares the protobuf-net contracts for a content exchange: two status enums and eleven message
 * classes that carry content ids, names, version numbers, size and hash descriptors, and opaque
 * byte payloads. The classes hold no logic; the ProtoBuf serializer reads their attributes, writes
 * each property under its tag number and rebuilds instances from those tags. Messages nest by
 * reference, such as DownloadContentRequest holding a ClientInfoMsg with a GpuType, or
 * GetAvailableContentResponse holding a list of ContentDescriptorMsg, so the inner object is
 * written as a length-prefixed sub-message. Each instance owns its lists and its store for unknown
 * fields, and instances share no state.
 */
namespace ObteTix.Content
{
    /// <summary>
    /// Each member goes on the wire as its ProtoEnum Value, which here equals its C# value. The
    /// Name strings do not appear in the binary output, so renaming a member leaves stored bytes
    /// unchanged while renumbering changes them. No member has the value 0, yet default(Error) is
    /// 0, so an error field that was never set holds a number none of these names match.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Error")]
    public enum Error
    {
        [global::ProtoBuf.ProtoEnum(Name = @"InvalidRequest", Value = 1)]
        InvalidRequest = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"NotFound", Value = 2)]
        NotFound = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"NotReady", Value = 3)]
        NotReady = 3,
        [global::ProtoBuf.ProtoEnum(Name = @"ClientUpdateNeeded", Value = 4)]
        ClientUpdateNeeded = 4
    }

    /// <summary>
    /// GpuUnknown is 1, not 0, so a field left at default(GpuType) holds 0, which is a different
    /// value from GpuUnknown and names no member. Because 0 is also the DefaultValue of
    /// ClientInfoMsg.gpuType, only an explicit GpuUnknown, or any other member, is actually sent.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"GpuType")]
    public enum GpuType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"GpuUnknown", Value = 1)]
        GpuUnknown = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"GpuAdreno", Value = 2)]
        GpuAdreno = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"GpuPowerVr", Value = 3)]
        GpuPowerVr = 3,
        [global::ProtoBuf.ProtoEnum(Name = @"GpuTegra", Value = 4)]
        GpuTegra = 4
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class CCResponseContent : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// contentId is a plain varint (TwosComplement). The value 0 equals the DefaultValue and is
        /// left out, so a reader cannot tell an id of 0 from a missing one. Ids 0 to 127 take one
        /// byte after the one-byte key, 128 to 16383 take two, and a negative id is sign-extended
        /// to ten bytes.
        /// </summary>
        private int _contentId = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"contentId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int contentId
        {
            get { return _contentId; }
            set { _contentId = value; }
        }
        /// <summary>
        /// The payload is one length-delimited field: key, length, then the bytes, so a 20-byte
        /// array costs 22 bytes. A null array is left out, and an absent field leaves data null, so
        /// readers must check for null before using it.
        /// </summary>
        private byte[] _data;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] data
        {
            get { return _data; }
            set { _data = value; }
        }
        /// <summary>
        /// Starting at 0, a value no Error member has, means an unset error is not written and
        /// reads back as 0. Any of 1 to 4 is written. Nothing in the class keeps data and error
        /// exclusive, so a message may carry both.
        /// </summary>
        private ObteTix.Content.Error _error = default(ObteTix.Content.Error);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(ObteTix.Content.Error))]
        public ObteTix.Content.Error error
        {
            get { return _error; }
            set { _error = value; }
        }
        /// <summary>
        /// Holds fields whose tags this class does not declare. While reading, protobuf-net puts
        /// such fields here, and on the next serialize it writes them back out, so data from a
        /// sender with extra fields survives a read and rewrite.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The library calls this with createIfMissing true when it meets an unknown field, which
        /// allocates the store on first need, and with false when writing, which yields null if
        /// nothing was ever kept.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class CCSecureKey : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// name starts as null while its DefaultValue is "". Either value is left out on write, and
        /// an absent field reads back as null, so a name set to "" arrives at the reader as null.
        /// </summary>
        private string _name;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// request holds opaque bytes. The contract never looks inside them, so their layout is
        /// fixed only by the code that builds and reads them.
        /// </summary>
        private byte[] _request;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"request", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] request
        {
            get { return _request; }
            set { _request = value; }
        }
        /// <summary>
        /// Same Error field at the same tag 3 as in CCResponseContent, so here too 0 is the value
        /// that stands for a field that was not on the wire.
        /// </summary>
        private ObteTix.Content.Error _error = default(ObteTix.Content.Error);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(ObteTix.Content.Error))]
        public ObteTix.Content.Error error
        {
            get { return _error; }
            set { _error = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class CCVersion : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// version is a varint at tag 1 that is left out at 0. A CCVersion with version 0 and four
        /// empty lists therefore serializes to zero bytes and still deserializes to an instance
        /// with version 0 and empty lists.
        /// </summary>
        private int _version = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int version
        {
            get { return _version; }
            set { _version = value; }
        }
        /// <summary>
        /// Repeated fields use a getter-only property over a readonly list. The serializer adds
        /// each decoded element to this existing list instead of assigning a new one, so the
        /// property is never null. Deserializing into an instance that already has items appends to
        /// them rather than replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _newContentIds = new global::System.Collections.Generic.List<int>();
        /// <summary>
        /// Not packed: each id is written with its own tag 2 key. Three ids below 128 therefore
        /// cost six bytes, one key and one value byte each.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"newContentIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> newContentIds
        {
            get { return _newContentIds; }
        }
        /// <summary>
        /// Descriptors here are plain strings, unlike the ContentDescriptorMsg objects in
        /// GetAvailableContentResponse. Nothing in the class ties the i-th descriptor to the i-th
        /// id or size, and no check keeps the four lists the same length.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _newContentDescriptors = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(3, Name = @"newContentDescriptors", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> newContentDescriptors
        {
            get { return _newContentDescriptors; }
        }
        /// <summary>
        /// Uses the same unpacked int encoding as newContentIds. An id present in both lists is
        /// carried as is, since the contract does no de-duplication or cross-check.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _removedContentIds = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(4, Name = @"removedContentIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> removedContentIds
        {
            get { return _removedContentIds; }
        }
        /// <summary>
        /// Sizes are 32-bit ints, so a size above 2,147,483,647 cannot be expressed in this field,
        /// and a negative value is not rejected here.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _newContentSizes = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(5, Name = @"newContentSizes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> newContentSizes
        {
            get { return _newContentSizes; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class ClientInfoMsg : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// version here is a string, while CCVersion and CSVersion carry an int version. These are
        /// separate fields of separate messages, and nothing converts one into the other.
        /// </summary>
        private string _version;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"version", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string version
        {
            get { return _version; }
            set { _version = value; }
        }
        /// <summary>
        /// Left at its default of 0, the GPU type is not written. Set to GpuUnknown (1), it costs
        /// two bytes: one key byte for tag 2 and one value byte.
        /// </summary>
        private ObteTix.Content.GpuType _gpuType = default(ObteTix.Content.GpuType);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"gpuType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(ObteTix.Content.GpuType))]
        public ObteTix.Content.GpuType gpuType
        {
            get { return _gpuType; }
            set { _gpuType = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class ContentDescriptorMsg : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Describes one content item as name, size and hash. The three fields are independent and
        /// any of them may be absent, in which case name and hash stay null and size stays 0.
        /// </summary>
        private string _name;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// size is a signed 32-bit varint. The type admits negative values and nothing here rules
        /// them out, and a size of 0 is not sent.
        /// </summary>
        private int _size = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int size
        {
            get { return _size; }
            set { _size = value; }
        }
        /// <summary>
        /// hash travels as text, not bytes, so whatever text form the producer chose is carried
        /// unchanged, and any comparison of hashes is a string comparison.
        /// </summary>
        private string _hash;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"hash", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string hash
        {
            get { return _hash; }
            set { _hash = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class CSRequestContent : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// contentId at tag 1 and name at tag 2 are both optional, so a message can carry both, one
        /// of them, or neither. This class does not check which is present.
        /// </summary>
        private int _contentId = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"contentId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int contentId
        {
            get { return _contentId; }
            set { _contentId = value; }
        }
        private string _name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// response holds opaque bytes in the same length-delimited form as CCResponseContent.data.
        /// A null array is not sent and reads back as null.
        /// </summary>
        private byte[] _response;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"response", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] response
        {
            get { return _response; }
            set { _response = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class CSRequestKeyForName : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The only declared field uses tag 2, and tag 1 is not declared. A field 1 in incoming
        /// data is kept in the extension store rather than mapped to a property.
        /// </summary>
        private string _name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class CSVersion : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A single varint version. With version 0, the whole message encodes to an empty byte
        /// array, which still deserializes to an instance with version 0.
        /// </summary>
        private int _version = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int version
        {
            get { return _version; }
            set { _version = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class DownloadContentRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// clientInfo is written as a nested, length-prefixed ClientInfoMsg. Left null, it is not
        /// sent and reads back as null. An empty but non-null ClientInfoMsg is sent as a
        /// zero-length sub-message and reads back as a non-null instance.
        /// </summary>
        private ObteTix.Content.ClientInfoMsg _clientInfo;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"clientInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ObteTix.Content.ClientInfoMsg clientInfo
        {
            get { return _clientInfo; }
            set { _clientInfo = value; }
        }
        /// <summary>
        /// requestNumber sits at tag 2 here but at tag 1 in GetPublicKeyResponse. Code that relates
        /// the two messages has to match them by property, not by tag.
        /// </summary>
        private int _requestNumber = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"requestNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int requestNumber
        {
            get { return _requestNumber; }
            set { _requestNumber = value; }
        }
        /// <summary>
        /// secretKey is raw bytes that the contract neither sizes nor inspects. A null key is
        /// omitted, and a reader that receives no key sees null.
        /// </summary>
        private byte[] _secretKey;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"secretKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] secretKey
        {
            get { return _secretKey; }
            set { _secretKey = value; }
        }
        /// <summary>
        /// contentName carries a name as text at tag 4. As with the other string fields here, ""
        /// and null are both left out, and an absent name reads back as null.
        /// </summary>
        private string _contentName;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"contentName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string contentName
        {
            get { return _contentName; }
            set { _contentName = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class GetAvailableContentResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The only field is a repeated list of nested ContentDescriptorMsg, each written as its
        /// own length-prefixed tag 1 entry in list order. An empty list writes nothing, so an empty
        /// response is zero bytes.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ObteTix.Content.ContentDescriptorMsg> _contentFiles = new global::System.Collections.Generic.List<ObteTix.Content.ContentDescriptorMsg>();
        [global::ProtoBuf.ProtoMember(1, Name = @"contentFiles", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ObteTix.Content.ContentDescriptorMsg> contentFiles
        {
            get { return _contentFiles; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class GetPublicKeyResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// requestNumber is at tag 1 and publicKey at tag 2. The key bytes are opaque to this
        /// contract, and a null key is not written.
        /// </summary>
        private int _requestNumber = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"requestNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int requestNumber
        {
            get { return _requestNumber; }
            set { _requestNumber = value; }
        }
        private byte[] _publicKey;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"publicKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] publicKey
        {
            get { return _publicKey; }
            set { _publicKey = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
