/*
 * Defines a protobuf-net message with three required fields (signature, a friend's social id and a
 * Socialization value) and keeps fields it does not map through the IExtensible extension slot.
 */
using System;
using ProtoBuf;

namespace EvreRio.Net.Protocol {
  [Serializable, ProtoContract(Name=@"SIHaveInvitedFriend")]
  public class SIHaveInvitedFriend : IExtensible
  {
    private Signature _signature;
    private string _friendSocialId;
    private Socialization _friendType;
    [ProtoMember(1, IsRequired = true, Name=@"signature", DataFormat = DataFormat.Default)]
    public Signature signature
    {
      get { return _signature; }
      set { _signature = value; }
    }
    [ProtoMember(2, IsRequired = true, Name=@"friendSocialId", DataFormat = DataFormat.Default)]
    public string friendSocialId
    {
      get { return _friendSocialId; }
      set { _friendSocialId = value; }
    }
    /// <summary>
    /// TwosComplement encodes the enum as a plain varint of its numeric value.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name=@"friendType", DataFormat = DataFormat.TwosComplement)]
    public Socialization friendType
    {
      get { return _friendType; }
      set { _friendType = value; }
    }
    private IExtension extensionObject;
    /// <summary>
    /// Extensible creates the backing store only when createIfMissing is true; it then holds any
    /// unmapped fields.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
