/*
 * Defines protobuf-net message contracts: a response that carries a status code, and a signature
 * that identifies a player, a device and a client version. Members are matched on the wire by
 * their tag numbers, not their names, so the tags must stay stable. Each class keeps fields it
 * does not recognise in an extension object, so those fields survive being read and written back.
 */
using System;
using ProtoBuf;

namespace Elsarex.Common.Protocol
{
    [ProtoContract(Name = @"OperationResponse")]
    [Serializable]
    public class OperationResponse : IExtensible
    {
        private Elsarex.Common.Protocol.ResponseCode _responseCode;
        /// <summary>
        /// IsRequired makes this field be written even when it holds its default value.
        /// TwosComplement means a plain varint, so any negative value takes the full width.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"responseCode", DataFormat = DataFormat.TwosComplement)]
        public Elsarex.Common.Protocol.ResponseCode responseCode
        {
            get { return _responseCode; }
            set { _responseCode = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// The extension store is created lazily, only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [ProtoContract(Name = @"Signature")]
    [Serializable]
    public class Signature : IExtensible
    {
        private long _playerId;
        [ProtoMember(1, IsRequired = true, Name = @"playerId", DataFormat = DataFormat.TwosComplement)]
        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        private byte[] _deviceSecureId;
        /// <summary>
        /// The raw bytes are written length-prefixed.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"deviceSecureId", DataFormat = DataFormat.Default)]
        public byte[] deviceSecureId
        {
            get { return _deviceSecureId; }
            set { _deviceSecureId = value; }
        }
        private string _clientVersion;
        [ProtoMember(3, IsRequired = true, Name = @"clientVersion", DataFormat = DataFormat.Default)]
        public string clientVersion
        {
            get { return _clientVersion; }
            set { _clientVersion = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [ProtoContract(Name = @"ResponseCode")]
    public enum ResponseCode
    {
        /// <summary>
        /// Only the numeric Value goes on the wire, and Name labels it in schemas, so the C# member
        /// names can differ without changing the encoding.
        /// </summary>
        [ProtoEnum(Value = 200, Name = @"RC_OK")]
        RESPONSE_OK = 200,
        [ProtoEnum(Value = 400, Name = @"RC_BAD_REQUEST")]
        INVALID_PARAMETER = 400,
        [ProtoEnum(Value = 401, Name = @"RC_UNAUTHORIZED")]
        ACCESS_DENIED = 401,
        [ProtoEnum(Value = 500, Name = @"RC_INTERNAL_SERVER_ERROR")]
        SERVER_ERROR = 500
    }

}
