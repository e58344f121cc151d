/*
 * Declares the protocol's message classes for protobuf-net. Each property's ProtoMember attribute
 * sets its field number and name on the wire. Five request types pair a Signature at field 1 with
 * one payload at field 2. SSubmitResults adds location, points and time after its signature, STime
 * holds a single flag, Time holds five integer parts, and TimeZone holds one integer. Every class
 * implements IExtensible, so fields the contract does not list are kept when read and can be
 * written back out. The classes hold no logic; PrecompiledSerializer reads and writes them field
 * by field.
 */
using ProtoBuf;
using System;

namespace EvreRio.Net.Protocol
{
    [global::ProtoBuf.ProtoContract()]
    public partial class SSubmitResults : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Field 1 of SSubmitResults stays null until a reader sees field 1, and DefaultValue(null)
        /// agrees with that starting value.
        /// </summary>
        private EvreRio.Net.Protocol.Signature _signature;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"signature", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public EvreRio.Net.Protocol.Signature signature
        {
            get { return _signature; }
            set { _signature = value; }
        }
        /// <summary>
        /// The reader in PrecompiledSerializer maps the wire number for this field through an
        /// explicit six-entry switch rather than a cast. Any wire number outside that table goes to
        /// ThrowEnumException.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"location", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(EvreRio.Net.Protocol.Location.NONE)]
        public EvreRio.Net.Protocol.Location location { get; set; }

        /// <summary>
        /// Plain varint int at field 3. The reader stores whatever integer arrives, so no range is
        /// enforced on points.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"points", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int points { get; set; }

        /// <summary>
        /// 64-bit value at field 4, read with ReadInt64. This class fixes no unit or epoch for it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long time { get; set; }

        /// <summary>
        /// Holds fields the contract does not list. GetExtensionObject creates the store lazily
        /// when createIfMissing is true, and the serializer's AppendExtensionData calls fill it on
        /// read and replay it on write.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class STime : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Sole field of STime, starting false. Its serializer writes it even when false, unlike
        /// the reference-typed members elsewhere, which are skipped when null.
        /// </summary>
        private bool _timeitneedstimetowinbackyourloveagain = default(bool);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"timeitneedstimetowinbackyourloveagain", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool timeitneedstimetowinbackyourloveagain
        {
            get { return _timeitneedstimetowinbackyourloveagain; }
            set { _timeitneedstimetowinbackyourloveagain = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class SUpdateActiveOutfit : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// activeOutfit is field 2 although it is declared before the signature at field 1. Wire
        /// order follows field numbers, not member order, and the writer emits field 1 first. The
        /// field starts null, and the writer omits null but still sends an empty string.
        /// </summary>
        private string _activeOutfit;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"activeOutfit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string activeOutfit
        {
            get { return _activeOutfit; }
            set { _activeOutfit = value; }
        }

        private EvreRio.Net.Protocol.Signature _signature;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"signature", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public EvreRio.Net.Protocol.Signature signature
        {
            get { return _signature; }
            set { _signature = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class SUpdateOutfits : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A string at field 2 that the class keeps exactly as read, with no parsing or checks on
        /// its content.
        /// </summary>
        private string _outfits;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"outfits", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string outfits
        {
            get { return _outfits; }
            set { _outfits = value; }
        }

        /// <summary>
        /// Same signature slot at field 1 as the other request types, written before the outfits
        /// string.
        /// </summary>
        private EvreRio.Net.Protocol.Signature _signature;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"signature", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public EvreRio.Net.Protocol.Signature signature
        {
            get { return _signature; }
            set { _signature = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class SUpdatePowerup : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A nested Powerup message at field 2, written and read as a length-delimited sub-item.
        /// Null means the field is left out of the output.
        /// </summary>
        private EvreRio.Net.Protocol.Powerup _powerup;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"powerup", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public EvreRio.Net.Protocol.Powerup powerup
        {
            get { return _powerup; }
            set { _powerup = value; }
        }

        private EvreRio.Net.Protocol.Signature _signature;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"signature", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public EvreRio.Net.Protocol.Signature signature
        {
            get { return _signature; }
            set { _signature = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class SUpdateProfile : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A nested UpdateInfo message at field 2. A read that carries no field 2 leaves any
        /// existing value in place.
        /// </summary>
        private EvreRio.Net.Protocol.UpdateInfo _updateInfo;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"updateInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public EvreRio.Net.Protocol.UpdateInfo updateInfo
        {
            get { return _updateInfo; }
            set { _updateInfo = value; }
        }

        private EvreRio.Net.Protocol.Signature _signature;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"signature", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public EvreRio.Net.Protocol.Signature signature
        {
            get { return _signature; }
            set { _signature = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class Time : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The Time parts use TwosComplement, the plain varint encoding. Small positive values such
        /// as month 3 take one byte, while any negative value is sign-extended to ten bytes on the
        /// wire.
        /// </summary>
        private int _year = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"year", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int year
        {
            get { return _year; }
            set { _year = value; }
        }
        private int _month = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"month", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int month
        {
            get { return _month; }
            set { _month = value; }
        }
        private int _day = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int day
        {
            get { return _day; }
            set { _day = value; }
        }
        /// <summary>
        /// No range checks apply: an hour of 25 or a minute of -1 is stored and written as given.
        /// </summary>
        private int _hour = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"hour", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int hour
        {
            get { return _hour; }
            set { _hour = value; }
        }
        private int _minute = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"minute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int minute
        {
            get { return _minute; }
            set { _minute = value; }
        }
        /// <summary>
        /// Same extension store as the other classes. Unknown fields in a Time message are appended
        /// after minute when the message is written again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class TimeZone : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A single signed integer at field 1 with the same TwosComplement encoding as Time. This
        /// class defines no unit for it.
        /// </summary>
        private int _value = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int value
        {
            get { return _value; }
            set { _value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class UpdateDailyRewardInfoRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A nested DailyRewardInfoMsg at field 2 beside the usual signature at field 1. A read
        /// that carries no field 2 leaves it untouched.
        /// </summary>
        private EvreRio.Net.Protocol.DailyRewardInfoMsg _info;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public EvreRio.Net.Protocol.DailyRewardInfoMsg info
        {
            get { return _info; }
            set { _info = value; }
        }

        private EvreRio.Net.Protocol.Signature _signature;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"signature", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public EvreRio.Net.Protocol.Signature signature
        {
            get { return _signature; }
            set { _signature = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
