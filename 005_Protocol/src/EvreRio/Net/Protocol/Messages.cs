/*
 * Declares the protobuf-net contracts for status, device, leaderboard, location and profile enums
 * and for messages covering registration, profiles, leaderboards, progress, prizes, objectives,
 * notifications, coins and purchase checks. The classes hold no logic; the ProtoBuf serializer
 * writes each property under its tag and rebuilds instances from those tags. Many requests carry a
 * nested Signature at tag 1 and many replies a ResponseCodes at tag 1. Larger replies nest:
 * RegisterResponse holds a CompleteStatusResponse, which holds a UserProfileMsg and CLeaderboard
 * lists of LeaderboardRecord. Each instance owns its lists and unknown-field store.
 */
namespace EvreRio.Net.Protocol
{
    /// <summary>
    /// Values start at 1, so default(CollisionCodes) is 0 and names no member.
    /// UpdateProfileResponse avoids that by starting its field at NoCollision (5), which is
    /// therefore the value left off the wire there.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CollisionCodes")]
    public enum CollisionCodes
    {
        [global::ProtoBuf.ProtoEnum(Name = @"NeedsUserCollisionSelection", Value = 1)]
        NeedsUserCollisionSelection = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"UserRemainsAsIs", Value = 2)]
        UserRemainsAsIs = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"UserProfileMerge", Value = 3)]
        UserProfileMerge = 3,
        [global::ProtoBuf.ProtoEnum(Name = @"FacebookOverlay", Value = 4)]
        FacebookOverlay = 4,
        [global::ProtoBuf.ProtoEnum(Name = @"NoCollision", Value = 5)]
        NoCollision = 5
    }

    /// <summary>
    /// Web to Vk are 1 to 6 because several readers cast the wire number straight to DeviceType or
    /// match it against these values. NoDevice is UpdateInfo's unset value and is never sent there.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"DeviceType")]
    public enum DeviceType
    {
        /// <summary>
        /// NoDevice is the zero value, so it is what default(DeviceType) yields in DeviceInfoMsg,
        /// SDirectNotificationMessage and VerifyPurchaseRequest. In those three messages it is also
        /// the value left off the wire.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"NoDevice", Value = 0)]
        NoDevice = 0,
        [global::ProtoBuf.ProtoEnum(Name = @"Web", Value = 1)]
        Web = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"IPhone", Value = 2)]
        IPhone = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"Android", Value = 3)]
        Android = 3,
        [global::ProtoBuf.ProtoEnum(Name = @"Windows_Phone", Value = 4)]
        Windows_Phone = 4,
        [global::ProtoBuf.ProtoEnum(Name = @"Facebook", Value = 5)]
        Facebook = 5,
        [global::ProtoBuf.ProtoEnum(Name = @"Vk", Value = 6)]
        Vk = 6,
        /// <summary>
        /// Members 7 to 10 extend the list past 6. A DeviceType field sends any of them as a
        /// one-byte varint, just like the lower values.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"Mac", Value = 7)]
        Mac = 7,
        [global::ProtoBuf.ProtoEnum(Name = @"PC", Value = 8)]
        PC = 8,
        [global::ProtoBuf.ProtoEnum(Name = @"OSX", Value = 9)]
        OSX = 9,
        [global::ProtoBuf.ProtoEnum(Name = @"IOS", Value = 10)]
        IOS = 10
    }

    /// <summary>
    /// Error is 0 and therefore the default. A VerifyPurchaseResponse that never sets
    /// verificationResult sends nothing for it, and a reader sees Error, not OK, when the field is
    /// missing.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"InAppPurchaseVerificationCodes")]
    public enum InAppPurchaseVerificationCodes
    {
        [global::ProtoBuf.ProtoEnum(Name = @"Error", Value = 0)]
        Error = 0,
        [global::ProtoBuf.ProtoEnum(Name = @"OK", Value = 1)]
        OK = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"Retry", Value = 2)]
        Retry = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"Invalid", Value = 3)]
        Invalid = 3
    }

    /// <summary>
    /// PLANET and COINS are the only values on the wire; FRIENDS is used by the client alone.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"LeaderboardType")]
    public enum LeaderboardType
    {
        /// <summary>
        /// Starting at 1 leaves 0 without a name. SLeaderboard.type starts at 0 while
        /// CLeaderboard.type starts at COINS (2), so the two messages read a missing type as
        /// different values.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"PLANET", Value = 1)]
        PLANET = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"COINS", Value = 2)]
        COINS = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"FRIENDS", Value = 3)]
        FRIENDS = 3
    }

    /// <summary>
    /// The serializers name wire numbers 1 to 6 in two ways: GLOBAL to COMET_LOCAL (SLeaderboard and the
    /// SSubmitResults writer) and NONE to CREDITS_EXPO (the SSubmitResults reader). Each pair shares its
    /// wire number as value, so a location written under one name reads back equal under the other.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Location")]
    public enum Location
    {
        /// <summary>
        /// Because pairs share values, GLOBAL == NONE is true, and the two cannot both be case
        /// labels in one switch, since the compiler rejects duplicate constants. ToString on such a
        /// value may return either name, so comparing values gives a dependable result where
        /// comparing names does not.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"GLOBAL", Value = 1)]
        GLOBAL = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"FRIEND", Value = 2)]
        FRIEND = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"LOCAL", Value = 3)]
        LOCAL = 3,
        [global::ProtoBuf.ProtoEnum(Name = @"COMET_FRIEND", Value = 4)]
        COMET_FRIEND = 4,
        [global::ProtoBuf.ProtoEnum(Name = @"COMET_GLOBAL", Value = 5)]
        COMET_GLOBAL = 5,
        [global::ProtoBuf.ProtoEnum(Name = @"COMET_LOCAL", Value = 6)]
        COMET_LOCAL = 6,
        /// <summary>
        /// NONE starts the second naming of 1 to 6 in the same order as the first, so each member
        /// from here on equals the member six places earlier: NONE == GLOBAL, EXPO == FRIEND,
        /// CREDITS_EXPO == COMET_LOCAL.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"NONE", Value = 1)]
        NONE = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"EXPO", Value = 2)]
        EXPO = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"ADVENTURE", Value = 3)]
        ADVENTURE = 3,
        [global::ProtoBuf.ProtoEnum(Name = @"GREED", Value = 4)]
        GREED = 4,
        [global::ProtoBuf.ProtoEnum(Name = @"BLARGG", Value = 5)]
        BLARGG = 5,
        [global::ProtoBuf.ProtoEnum(Name = @"CREDITS_EXPO", Value = 6)]
        CREDITS_EXPO = 6
    }

    /// <summary>
    /// Values 1 to 6 with no zero member. SSelectProfile.choice starts at default 0, so a request
    /// built without setting choice sends no choice field, and its reader gets 0, which matches
    /// none of these names.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ProfileSelection")]
    public enum ProfileSelection
    {
        [global::ProtoBuf.ProtoEnum(Name = @"RESTORE", Value = 1)]
        RESTORE = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"MERGE", Value = 2)]
        MERGE = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"CREATE_NEW", Value = 3)]
        CREATE_NEW = 3,
        [global::ProtoBuf.ProtoEnum(Name = @"REFRESH", Value = 4)]
        REFRESH = 4,
        [global::ProtoBuf.ProtoEnum(Name = @"COMPLETE", Value = 5)]
        COMPLETE = 5,
        [global::ProtoBuf.ProtoEnum(Name = @"CUSTOM", Value = 6)]
        CUSTOM = 6
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class AcceptAssignedPrizeRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// signature is a nested message at tag 1, as in many requests in this file. A null
        /// signature is not sent and reads back as null, so a receiver has to check it before use.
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
        /// assigned_prize_id is a 64-bit varint, the same width as AssignedPrizeMsg.id, so any
        /// prize id fits without truncation. 0 is not written.
        /// </summary>
        private long _assigned_prize_id = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"assigned_prize_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long assigned_prize_id
        {
            get { return _assigned_prize_id; }
            set { _assigned_prize_id = value; }
        }
        /// <summary>
        /// Like every class in this file, this one keeps unknown tags in its own lazily created
        /// extension store, so a field it does not declare survives a read and rewrite.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class ActiveObjectiveMsg : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tags 1 and 2 carry the same types as in PlayerObjectiveMsg, so the bytes of one decode
        /// as the other. An ActiveObjectiveMsg read as a PlayerObjectiveMsg gives active = false.
        /// Read the other way, the active field at tag 3 ends up only in the extension store.
        /// </summary>
        private string _objectiveCode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"objectiveCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string objectiveCode
        {
            get { return _objectiveCode; }
            set { _objectiveCode = value; }
        }
        /// <summary>
        /// FixedSize is how protobuf encodes a float: always four bytes plus the key. 0 equals the
        /// default and is not sent, so a progress of 0 and a missing progress read the same.
        /// </summary>
        private float _progress = default(float);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"progress", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float progress
        {
            get { return _progress; }
            set { _progress = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class AdditionalNotificationInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// locationId is a plain int, not the Location enum, so any number passes through without
        /// mapping or range check, and 0 is left out.
        /// </summary>
        private int _locationId = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"locationId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int locationId
        {
            get { return _locationId; }
            set { _locationId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class AssignedPrizeMsg : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// id and the two date fields are 64-bit varints, while player_id, location, position and
        /// prize_coins are 32-bit. Each is left out when 0, so a prize whose acceptance_date is 0
        /// looks the same to a reader as one whose date was never set.
        /// </summary>
        private long _id = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _player_id = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }
        /// <summary>
        /// The contract stores the date as a bare long. Its unit and epoch come from the producer;
        /// nothing here converts or checks it.
        /// </summary>
        private long _assignment_date = default(long);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"assignment_date", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long assignment_date
        {
            get { return _assignment_date; }
            set { _assignment_date = value; }
        }
        /// <summary>
        /// location is an int rather than Location, so a value such as 3 is carried as 3 with no
        /// enum mapping, and numbers Location does not name also pass through.
        /// </summary>
        private int _location = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"location", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int location
        {
            get { return _location; }
            set { _location = value; }
        }
        private int _position = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int position
        {
            get { return _position; }
            set { _position = value; }
        }
        /// <summary>
        /// prize_coins is 32-bit, like LeaderboardRecord.prizeCoins and UserProfileMsg.coins, so
        /// amounts above 2,147,483,647 cannot be carried.
        /// </summary>
        private int _prize_coins = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"prize_coins", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int prize_coins
        {
            get { return _prize_coins; }
            set { _prize_coins = value; }
        }
        private long _acceptance_date = default(long);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"acceptance_date", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long acceptance_date
        {
            get { return _acceptance_date; }
            set { _acceptance_date = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class CAddFriend : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The reply holds only a ResponseCodes at tag 1. Because the zero default is omitted, a
        /// reply holding default(ResponseCodes) encodes to zero bytes and reads back with that same
        /// value.
        /// </summary>
        private EvreRio.Net.Protocol.ResponseCodes _response = default(EvreRio.Net.Protocol.ResponseCodes);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"response", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(EvreRio.Net.Protocol.ResponseCodes))]
        public EvreRio.Net.Protocol.ResponseCodes response
        {
            get { return _response; }
            set { _response = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class CBroadcastNotificationMessage : global::ProtoBuf.IExtensible
    {
        private EvreRio.Net.Protocol.ResponseCodes _response = default(EvreRio.Net.Protocol.ResponseCodes);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"response", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(EvreRio.Net.Protocol.ResponseCodes))]
        public EvreRio.Net.Protocol.ResponseCodes response
        {
            get { return _response; }
            set { _response = value; }
        }
        /// <summary>
        /// pushTaskId sits at tag 2 here but at tag 3 in CDirectNotificationMessage, whose tag 2 is
        /// pushCode. Decoding one reply as the other would put the task id and the push code into
        /// the wrong fields.
        /// </summary>
        private int _pushTaskId = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"pushTaskId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int pushTaskId
        {
            get { return _pushTaskId; }
            set { _pushTaskId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class CCancelPushTaskMessage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Shares the tag 1 response field with the other replies; only the pushCode at tag 2 sets
        /// it apart.
        /// </summary>
        private EvreRio.Net.Protocol.ResponseCodes _response = default(EvreRio.Net.Protocol.ResponseCodes);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"response", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(EvreRio.Net.Protocol.ResponseCodes))]
        public EvreRio.Net.Protocol.ResponseCodes response
        {
            get { return _response; }
            set { _response = value; }
        }
        /// <summary>
        /// UNKNOW means not set: the writer leaves it out and the reader keeps this value.
        /// </summary>
        private EvreRio.Net.Protocol.PushCodes _pushCode = EvreRio.Net.Protocol.PushCodes.UNKNOW;
        /// <summary>
        /// PushCodes.UNKNOW appears both in the field initializer and in the DefaultValue. The two
        /// must stay equal; otherwise a value omitted on write would read back as a different one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"pushCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(EvreRio.Net.Protocol.PushCodes.UNKNOW)]
        public EvreRio.Net.Protocol.PushCodes pushCode
        {
            get { return _pushCode; }
            set { _pushCode = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class CDirectNotificationMessage : global::ProtoBuf.IExtensible
    {
        private EvreRio.Net.Protocol.ResponseCodes _response = default(EvreRio.Net.Protocol.ResponseCodes);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"response", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(EvreRio.Net.Protocol.ResponseCodes))]
        public EvreRio.Net.Protocol.ResponseCodes response
        {
            get { return _response; }
            set { _response = value; }
        }
        /// <summary>
        /// UNKNOW means not set: the writer leaves it out and the reader keeps this value.
        /// </summary>
        private EvreRio.Net.Protocol.PushCodes _pushCode = EvreRio.Net.Protocol.PushCodes.UNKNOW;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"pushCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(EvreRio.Net.Protocol.PushCodes.UNKNOW)]
        public EvreRio.Net.Protocol.PushCodes pushCode
        {
            get { return _pushCode; }
            set { _pushCode = value; }
        }
        /// <summary>
        /// pushTaskId at tag 3 is independent of pushCode. A message may carry a task id while
        /// pushCode stays at UNKNOW, and a task id of 0 is not written.
        /// </summary>
        private int _pushTaskId = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"pushTaskId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int pushTaskId
        {
            get { return _pushTaskId; }
            set { _pushTaskId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class CGetProgress : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Carries the reply status at tag 1 with the progress record beside it.
        /// </summary>
        private EvreRio.Net.Protocol.ResponseCodes _response = default(EvreRio.Net.Protocol.ResponseCodes);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"response", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(EvreRio.Net.Protocol.ResponseCodes))]
        public EvreRio.Net.Protocol.ResponseCodes response
        {
            get { return _response; }
            set { _response = value; }
        }
        /// <summary>
        /// locationProgress is a nested LocationProgress. When null, it is not sent. When sent
        /// empty, the reader gets an instance whose location is COMET_LOCAL, the value
        /// LocationProgress starts with.
        /// </summary>
        private EvreRio.Net.Protocol.LocationProgress _locationProgress;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"locationProgress", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public EvreRio.Net.Protocol.LocationProgress locationProgress
        {
            get { return _locationProgress; }
            set { _locationProgress = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class CLeaderboard : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// records at tag 1 repeats nested LeaderboardRecord entries in list order. The class
        /// neither sorts them nor ties their order to playerPosition.
        /// </summary>
        private readonly global::System.Collections.Generic.List<EvreRio.Net.Protocol.LeaderboardRecord> _records = new global::System.Collections.Generic.List<EvreRio.Net.Protocol.LeaderboardRecord>();
        [global::ProtoBuf.ProtoMember(1, Name = @"records", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<EvreRio.Net.Protocol.LeaderboardRecord> records
        {
            get { return _records; }
        }
        /// <summary>
        /// The writer leaves out response 11 and type 2, so these are the starting values.
        /// </summary>
        private EvreRio.Net.Protocol.ResponseCodes _response = EvreRio.Net.Protocol.ResponseCodes.UNKNOWN_ERROR;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"response", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(EvreRio.Net.Protocol.ResponseCodes.UNKNOWN_ERROR)]
        public EvreRio.Net.Protocol.ResponseCodes response
        {
            get { return _response; }
            set { _response = value; }
        }
        /// <summary>
        /// playerPosition and locationId are plain ints left out when 0, so a position of 0 and a
        /// missing position read the same.
        /// </summary>
        private int _playerPosition = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"playerPosition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int playerPosition
        {
            get { return _playerPosition; }
            set { _playerPosition = value; }
        }
        private int _locationId = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"locationId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int locationId
        {
            get { return _locationId; }
            set { _locationId = value; }
        }
        /// <summary>
        /// Any type other than COINS is written as its number, including PLANET (1), FRIENDS (3)
        /// and an unnamed 0.
        /// </summary>
        private EvreRio.Net.Protocol.LeaderboardType _type = EvreRio.Net.Protocol.LeaderboardType.COINS;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(EvreRio.Net.Protocol.LeaderboardType.COINS)]
        public EvreRio.Net.Protocol.LeaderboardType type
        {
            get { return _type; }
            set { _type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class CompleteStatusRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// maxLeaderboardSize is a plain int with no bound here. 0 is left out, so a request with 0
        /// and one without the field look alike to the reader. RegisterRequest carries the same
        /// field at tag 4.
        /// </summary>
        private EvreRio.Net.Protocol.Signature _signature;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"signature", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public EvreRio.Net.Protocol.Signature signature
        {
            get { return _signature; }
            set { _signature = value; }
        }
        private int _maxLeaderboardSize = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"maxLeaderboardSize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int maxLeaderboardSize
        {
            get { return _maxLeaderboardSize; }
            set { _maxLeaderboardSize = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class CompleteStatusResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Bundles status, profile, server time, server version and two leaderboard lists at tags 1
        /// to 6. RegisterResponse nests a whole instance at its tag 2, so this layout also travels
        /// inside registration replies.
        /// </summary>
        private EvreRio.Net.Protocol.ResponseCodes _responseCode = default(EvreRio.Net.Protocol.ResponseCodes);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"responseCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(EvreRio.Net.Protocol.ResponseCodes))]
        public EvreRio.Net.Protocol.ResponseCodes responseCode
        {
            get { return _responseCode; }
            set { _responseCode = value; }
        }
        /// <summary>
        /// userProfile nests a full UserProfileMsg, which itself holds lists of prizes, objectives,
        /// powerups and progress, so this one field can dominate the size of the message.
        /// </summary>
        private EvreRio.Net.Protocol.UserProfileMsg _userProfile;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"userProfile", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public EvreRio.Net.Protocol.UserProfileMsg userProfile
        {
            get { return _userProfile; }
            set { _userProfile = value; }
        }
        /// <summary>
        /// serverTime is a 64-bit varint whose unit is not fixed here. 0 is not sent.
        /// </summary>
        private long _serverTime = default(long);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"serverTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long serverTime
        {
            get { return _serverTime; }
            set { _serverTime = value; }
        }
        /// <summary>
        /// serverVersion is text. When absent, or when sent as "", it reads back as null.
        /// </summary>
        private string _serverVersion;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"serverVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string serverVersion
        {
            get { return _serverVersion; }
            set { _serverVersion = value; }
        }
        /// <summary>
        /// friendsLeaderboards and globalLeaderboards are separate tags, 5 and 6, of the same
        /// CLeaderboard type. Which list an entry came from is known only by its tag, not by
        /// anything inside the CLeaderboard.
        /// </summary>
        private readonly global::System.Collections.Generic.List<EvreRio.Net.Protocol.CLeaderboard> _friendsLeaderboards = new global::System.Collections.Generic.List<EvreRio.Net.Protocol.CLeaderboard>();
        [global::ProtoBuf.ProtoMember(5, Name = @"friendsLeaderboards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<EvreRio.Net.Protocol.CLeaderboard> friendsLeaderboards
        {
            get { return _friendsLeaderboards; }
        }
        private readonly global::System.Collections.Generic.List<EvreRio.Net.Protocol.CLeaderboard> _globalLeaderboards = new global::System.Collections.Generic.List<EvreRio.Net.Protocol.CLeaderboard>();
        [global::ProtoBuf.ProtoMember(6, Name = @"globalLeaderboards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<EvreRio.Net.Protocol.CLeaderboard> globalLeaderboards
        {
            get { return _globalLeaderboards; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class CRegister : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The only field is the nested Signature, so with a null signature the message encodes to
        /// zero bytes. With a signature, the message is one key, one length and the signature's own
        /// bytes.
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
    public partial class CResponseCode : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Holds nothing but the ResponseCodes at tag 1. CAddFriend, CSelectProfile, CSetCoins,
        /// CSubmitResults, CUpdateActiveOutfit, CUpdateOutfits and CUpdatePowerup have the same
        /// layout, so their bytes decode as one another.
        /// </summary>
        private EvreRio.Net.Protocol.ResponseCodes _response = default(EvreRio.Net.Protocol.ResponseCodes);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"response", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(EvreRio.Net.Protocol.ResponseCodes))]
        public EvreRio.Net.Protocol.ResponseCodes response
        {
            get { return _response; }
            set { _response = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class CSelectProfile : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// One-field reply with the same tag 1 layout as CResponseCode.
        /// </summary>
        private EvreRio.Net.Protocol.ResponseCodes _response = default(EvreRio.Net.Protocol.ResponseCodes);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"response", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(EvreRio.Net.Protocol.ResponseCodes))]
        public EvreRio.Net.Protocol.ResponseCodes response
        {
            get { return _response; }
            set { _response = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class CSetCoins : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// One-field reply carrying only the status of the coin update; the coin amount itself is
        /// not echoed back.
        /// </summary>
        private EvreRio.Net.Protocol.ResponseCodes _response = default(EvreRio.Net.Protocol.ResponseCodes);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"response", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(EvreRio.Net.Protocol.ResponseCodes))]
        public EvreRio.Net.Protocol.ResponseCodes response
        {
            get { return _response; }
            set { _response = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class CSubmitResults : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Carries only a ResponseCodes, like CResponseCode; the message holds no result data.
        /// </summary>
        private EvreRio.Net.Protocol.ResponseCodes _response = default(EvreRio.Net.Protocol.ResponseCodes);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"response", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(EvreRio.Net.Protocol.ResponseCodes))]
        public EvreRio.Net.Protocol.ResponseCodes response
        {
            get { return _response; }
            set { _response = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class CTime : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// unixTime is a 64-bit varint with no ResponseCodes beside it, unlike most replies here. A
        /// value of 0 is not written, so an empty CTime reads back as 0.
        /// </summary>
        private long _unixTime = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"unixTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long unixTime
        {
            get { return _unixTime; }
            set { _unixTime = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class CUpdateActiveOutfit : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// One-field reply with the tag 1 ResponseCodes layout shared by CUpdateOutfits and
        /// CUpdatePowerup.
        /// </summary>
        private EvreRio.Net.Protocol.ResponseCodes _response = default(EvreRio.Net.Protocol.ResponseCodes);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"response", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(EvreRio.Net.Protocol.ResponseCodes))]
        public EvreRio.Net.Protocol.ResponseCodes response
        {
            get { return _response; }
            set { _response = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class CUpdateOutfits : global::ProtoBuf.IExtensible
    {
        private EvreRio.Net.Protocol.ResponseCodes _response = default(EvreRio.Net.Protocol.ResponseCodes);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"response", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(EvreRio.Net.Protocol.ResponseCodes))]
        public EvreRio.Net.Protocol.ResponseCodes response
        {
            get { return _response; }
            set { _response = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class CUpdatePowerup : global::ProtoBuf.IExtensible
    {
        private EvreRio.Net.Protocol.ResponseCodes _response = default(EvreRio.Net.Protocol.ResponseCodes);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"response", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(EvreRio.Net.Protocol.ResponseCodes))]
        public EvreRio.Net.Protocol.ResponseCodes response
        {
            get { return _response; }
            set { _response = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class DailyRewardInfoMsg : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// lastTimestamp (64-bit) and lastNumber (32-bit) are independent optional varints. With
        /// both at 0 the nested message is empty, though an enclosing non-null field still writes
        /// it as a zero-length entry.
        /// </summary>
        private long _lastTimestamp = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"lastTimestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long lastTimestamp
        {
            get { return _lastTimestamp; }
            set { _lastTimestamp = value; }
        }
        private int _lastNumber = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"lastNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int lastNumber
        {
            get { return _lastNumber; }
            set { _lastNumber = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class DailyRewardInfoResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// responseCode at tag 1, serverTime at tag 2 and info at tag 3. CompleteStatusResponse has
        /// its serverTime at tag 3, so the two replies do not line up tag for tag.
        /// </summary>
        private EvreRio.Net.Protocol.ResponseCodes _responseCode = default(EvreRio.Net.Protocol.ResponseCodes);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"responseCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(EvreRio.Net.Protocol.ResponseCodes))]
        public EvreRio.Net.Protocol.ResponseCodes responseCode
        {
            get { return _responseCode; }
            set { _responseCode = value; }
        }
        private long _serverTime = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"serverTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long serverTime
        {
            get { return _serverTime; }
            set { _serverTime = value; }
        }
        /// <summary>
        /// info is null unless the field arrived. A present but empty DailyRewardInfoMsg reads back
        /// as an instance with both values 0.
        /// </summary>
        private EvreRio.Net.Protocol.DailyRewardInfoMsg _info;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public EvreRio.Net.Protocol.DailyRewardInfoMsg info
        {
            get { return _info; }
            set { _info = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class DeviceInfoMsg : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// deviceType starts at NoDevice and is omitted at that value, while UserProfileMsg starts
        /// at Web. The same DeviceType value can therefore be present on the wire in one message
        /// and absent in the other.
        /// </summary>
        private EvreRio.Net.Protocol.DeviceType _deviceType = default(EvreRio.Net.Protocol.DeviceType);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"deviceType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(EvreRio.Net.Protocol.DeviceType))]
        public EvreRio.Net.Protocol.DeviceType deviceType
        {
            get { return _deviceType; }
            set { _deviceType = value; }
        }
        /// <summary>
        /// timezone nests a TimeZone message and is sent only when not null.
        /// </summary>
        private EvreRio.Net.Protocol.TimeZone _timezone;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"timezone", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public EvreRio.Net.Protocol.TimeZone timezone
        {
            get { return _timezone; }
            set { _timezone = value; }
        }
        /// <summary>
        /// clientVersion, deviceName and pushToken are optional strings. Each reads back as null
        /// when absent, including when it was set to "" before writing.
        /// </summary>
        private string _clientVersion;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"clientVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string clientVersion
        {
            get { return _clientVersion; }
            set { _clientVersion = value; }
        }
        private string _deviceName;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"deviceName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string deviceName
        {
            get { return _deviceName; }
            set { _deviceName = value; }
        }
        private string _pushToken;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"pushToken", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string pushToken
        {
            get { return _pushToken; }
            set { _pushToken = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class GetNotAcceptedPrizesResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// prizes repeats AssignedPrizeMsg at tag 2, the same element type as
        /// UserProfileMsg.notAcceptedPrizes at its tag 3. The list is never null and stays empty
        /// when no prize arrived.
        /// </summary>
        private EvreRio.Net.Protocol.ResponseCodes _responseCode = default(EvreRio.Net.Protocol.ResponseCodes);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"responseCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(EvreRio.Net.Protocol.ResponseCodes))]
        public EvreRio.Net.Protocol.ResponseCodes responseCode
        {
            get { return _responseCode; }
            set { _responseCode = value; }
        }
        private readonly global::System.Collections.Generic.List<EvreRio.Net.Protocol.AssignedPrizeMsg> _prizes = new global::System.Collections.Generic.List<EvreRio.Net.Protocol.AssignedPrizeMsg>();
        [global::ProtoBuf.ProtoMember(2, Name = @"prizes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<EvreRio.Net.Protocol.AssignedPrizeMsg> prizes
        {
            get { return _prizes; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class LeaderboardRecord : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Eleven optional fields at tags 1 to 11, each key one byte. Strings read back null when
        /// absent and numbers 0, so a record with only name and score set sends just two fields.
        /// </summary>
        private string _name;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _score = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }
        /// <summary>
        /// weekTime and lifeTime are 64-bit, while score is 32-bit. Nothing here relates these
        /// fields to one another, and each is left out at 0.
        /// </summary>
        private long _weekTime = default(long);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"weekTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long weekTime
        {
            get { return _weekTime; }
            set { _weekTime = value; }
        }
        /// <summary>
        /// id is a 32-bit int, while AssignedPrizeMsg.id is long; the two are separate fields and
        /// are not converted.
        /// </summary>
        private int _id = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// The three external id strings at tags 5 to 7 are independent. Any subset may be set, and
        /// each absent one reads back as null.
        /// </summary>
        private string _facebookId;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"facebookId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string facebookId
        {
            get { return _facebookId; }
            set { _facebookId = value; }
        }
        private string _gamecenterId;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"gamecenterId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string gamecenterId
        {
            get { return _gamecenterId; }
            set { _gamecenterId = value; }
        }
        private string _googleId;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"googleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string googleId
        {
            get { return _googleId; }
            set { _googleId = value; }
        }
        private long _lifeTime = default(long);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"lifeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long lifeTime
        {
            get { return _lifeTime; }
            set { _lifeTime = value; }
        }
        /// <summary>
        /// activeOutfit is a single string, the same type as UserProfileMsg.activeOutfit, but at
        /// tag 9 here instead of tag 10.
        /// </summary>
        private string _activeOutfit;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"activeOutfit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string activeOutfit
        {
            get { return _activeOutfit; }
            set { _activeOutfit = value; }
        }
        /// <summary>
        /// position and prizeCoins at tags 10 and 11 share their meaning of name with
        /// AssignedPrizeMsg.position and prize_coins, but the contract copies nothing between them.
        /// </summary>
        private int _position = default(int);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int position
        {
            get { return _position; }
            set { _position = value; }
        }
        private int _prizeCoins = default(int);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"prizeCoins", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int prizeCoins
        {
            get { return _prizeCoins; }
            set { _prizeCoins = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class LocationProgress : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The writer leaves out location 6, so a new instance starts there.
        /// </summary>
        private EvreRio.Net.Protocol.Location _location = EvreRio.Net.Protocol.Location.COMET_LOCAL;
        /// <summary>
        /// Because COMET_LOCAL and CREDITS_EXPO share 6, a progress under either name is omitted
        /// and reads back equal to both.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"location", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(EvreRio.Net.Protocol.Location.COMET_LOCAL)]
        public EvreRio.Net.Protocol.Location location
        {
            get { return _location; }
            set { _location = value; }
        }
        /// <summary>
        /// The lifetime and weekly pairs use separate tags: runtimes are long, highscores int. Each
        /// is omitted at 0, so a fresh weekly highscore of 0 is not sent.
        /// </summary>
        private long _runtimeLifetime = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"runtimeLifetime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long runtimeLifetime
        {
            get { return _runtimeLifetime; }
            set { _runtimeLifetime = value; }
        }
        private long _runtimeWeekly = default(long);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"runtimeWeekly", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long runtimeWeekly
        {
            get { return _runtimeWeekly; }
            set { _runtimeWeekly = value; }
        }
        private int _highscoreLifetime = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"highscoreLifetime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int highscoreLifetime
        {
            get { return _highscoreLifetime; }
            set { _highscoreLifetime = value; }
        }
        private int _highscoreWeekly = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"highscoreWeekly", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int highscoreWeekly
        {
            get { return _highscoreWeekly; }
            set { _highscoreWeekly = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class OpenLocationRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// locationId is an int, not Location, so a caller may send any number, including values
        /// above 6 that Location does not name.
        /// </summary>
        private EvreRio.Net.Protocol.Signature _signature;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"signature", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public EvreRio.Net.Protocol.Signature signature
        {
            get { return _signature; }
            set { _signature = value; }
        }
        private int _locationId = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"locationId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int locationId
        {
            get { return _locationId; }
            set { _locationId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class PlayerObjectiveMsg : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// objectiveCode names the objective as text, the same tag 1 string as in
        /// ActiveObjectiveMsg. An absent code reads back as null.
        /// </summary>
        private string _objectiveCode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"objectiveCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string objectiveCode
        {
            get { return _objectiveCode; }
            set { _objectiveCode = value; }
        }
        private float _progress = default(float);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"progress", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float progress
        {
            get { return _progress; }
            set { _progress = value; }
        }
        /// <summary>
        /// active defaults to false and is then left out. Only true is written, as a one-byte value
        /// after a one-byte key.
        /// </summary>
        private bool _active = default(bool);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"active", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool active
        {
            get { return _active; }
            set { _active = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class Powerup : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// id at tag 1 and name at tag 2 can both be sent, and nothing here keeps them consistent.
        /// progress at tag 3 is an int, unlike the float progress of the objective messages.
        /// </summary>
        private int _id = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _progress = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int progress
        {
            get { return _progress; }
            set { _progress = value; }
        }
        /// <summary>
        /// version is a per-powerup int, and 0 is not sent.
        /// </summary>
        private int _version = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
    public partial class RegisterRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// deviceInfo nests a DeviceInfoMsg, and socialInfo is a repeated SocialInfo list, so
        /// several social entries can travel in one registration.
        /// </summary>
        private EvreRio.Net.Protocol.DeviceInfoMsg _deviceInfo;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"deviceInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public EvreRio.Net.Protocol.DeviceInfoMsg deviceInfo
        {
            get { return _deviceInfo; }
            set { _deviceInfo = value; }
        }
        /// <summary>
        /// registerAnyway is a bool left out when false. Only true reaches the reader, which gets
        /// false otherwise.
        /// </summary>
        private bool _registerAnyway = default(bool);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"registerAnyway", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool registerAnyway
        {
            get { return _registerAnyway; }
            set { _registerAnyway = value; }
        }
        private readonly global::System.Collections.Generic.List<EvreRio.Net.Protocol.SocialInfo> _socialInfo = new global::System.Collections.Generic.List<EvreRio.Net.Protocol.SocialInfo>();
        [global::ProtoBuf.ProtoMember(3, Name = @"socialInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<EvreRio.Net.Protocol.SocialInfo> socialInfo
        {
            get { return _socialInfo; }
        }
        /// <summary>
        /// The same maxLeaderboardSize as CompleteStatusRequest, here at tag 4 instead of tag 2.
        /// </summary>
        private int _maxLeaderboardSize = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"maxLeaderboardSize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int maxLeaderboardSize
        {
            get { return _maxLeaderboardSize; }
            set { _maxLeaderboardSize = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class RegisterResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Pairs a Signature at tag 1 with a whole CompleteStatusResponse at tag 2, so one reply
        /// can carry the full profile and both leaderboard lists.
        /// </summary>
        private EvreRio.Net.Protocol.Signature _signature;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"signature", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public EvreRio.Net.Protocol.Signature signature
        {
            get { return _signature; }
            set { _signature = value; }
        }
        private EvreRio.Net.Protocol.CompleteStatusResponse _completeStatus;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"completeStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public EvreRio.Net.Protocol.CompleteStatusResponse completeStatus
        {
            get { return _completeStatus; }
            set { _completeStatus = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class SAddFriends : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// signature at tag 1, a repeated string list at tag 2 and a Socialization at tag 3.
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
        /// ids is a repeated string list. Duplicates and empty entries pass through unchanged,
        /// since the contract checks neither, and each entry costs its own key.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _ids = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(2, Name = @"ids", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> ids
        {
            get { return _ids; }
        }
        /// <summary>
        /// friendType starts at default(Socialization) and is left out at that value, whereas
        /// SocialInfo.socializationType has its own non-default starting value. The two fields can
        /// read a missing value differently.
        /// </summary>
        private EvreRio.Net.Protocol.Socialization _friendType = default(EvreRio.Net.Protocol.Socialization);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"friendType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(EvreRio.Net.Protocol.Socialization))]
        public EvreRio.Net.Protocol.Socialization friendType
        {
            get { return _friendType; }
            set { _friendType = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class SBroadcastNotificationMessage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tags jump from 1 to 3; no property uses tag 2, so a field 2 in incoming data lands in
        /// the extension store.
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
        /// text is an optional string. Reading back a message sent with "" or null yields null.
        /// </summary>
        private string _text;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string text
        {
            get { return _text; }
            set { _text = value; }
        }
        /// <summary>
        /// The writer leaves out device type 5, so a new instance starts there.
        /// </summary>
        private EvreRio.Net.Protocol.DeviceType _deviceType = EvreRio.Net.Protocol.DeviceType.Facebook;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"deviceType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(EvreRio.Net.Protocol.DeviceType.Facebook)]
        public EvreRio.Net.Protocol.DeviceType deviceType
        {
            get { return _deviceType; }
            set { _deviceType = value; }
        }
        /// <summary>
        /// localTime nests a Time message and is sent only when set; a null value reads back as
        /// null.
        /// </summary>
        private EvreRio.Net.Protocol.Time _localTime;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"localTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public EvreRio.Net.Protocol.Time localTime
        {
            get { return _localTime; }
            set { _localTime = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class SCancelPushTaskMessage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// signature at tag 1, the task id at tag 2.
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
        /// taskId is a plain int, and 0 is not sent, so a cancel built without a task id reaches
        /// the reader as 0.
        /// </summary>
        private int _taskId = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"taskId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int taskId
        {
            get { return _taskId; }
            set { _taskId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class SDirectNotificationMessage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// receiverId and patternId are plain ints left out when 0. deviceType here starts at
        /// NoDevice, unlike SBroadcastNotificationMessage, which starts at DeviceType 5.
        /// </summary>
        private EvreRio.Net.Protocol.Signature _signature;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"signature", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public EvreRio.Net.Protocol.Signature signature
        {
            get { return _signature; }
            set { _signature = value; }
        }
        private int _receiverId = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"receiverId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int receiverId
        {
            get { return _receiverId; }
            set { _receiverId = value; }
        }
        private int _patternId = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"patternId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int patternId
        {
            get { return _patternId; }
            set { _patternId = value; }
        }
        /// <summary>
        /// A NoDevice here is not sent. Any of DeviceType 1 to 10 is written as a one-byte varint.
        /// </summary>
        private EvreRio.Net.Protocol.DeviceType _deviceType = default(EvreRio.Net.Protocol.DeviceType);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"deviceType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(EvreRio.Net.Protocol.DeviceType))]
        public EvreRio.Net.Protocol.DeviceType deviceType
        {
            get { return _deviceType; }
            set { _deviceType = value; }
        }
        /// <summary>
        /// additionalNotificationInfo nests an AdditionalNotificationInfo whose only field is a
        /// locationId. A null value sends nothing, and an empty instance sends a zero-length entry.
        /// </summary>
        private EvreRio.Net.Protocol.AdditionalNotificationInfo _additionalNotificationInfo;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"additionalNotificationInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public EvreRio.Net.Protocol.AdditionalNotificationInfo additionalNotificationInfo
        {
            get { return _additionalNotificationInfo; }
            set { _additionalNotificationInfo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class SGetProgress : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// location starts at default(Location), which is 0 and names no member. A request that
        /// never sets it sends no location and reads back 0, while a set value of 1 to 6 is
        /// written.
        /// </summary>
        private EvreRio.Net.Protocol.Signature _signature;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"signature", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public EvreRio.Net.Protocol.Signature signature
        {
            get { return _signature; }
            set { _signature = value; }
        }
        private EvreRio.Net.Protocol.Location _location = default(EvreRio.Net.Protocol.Location);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"location", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(EvreRio.Net.Protocol.Location))]
        public EvreRio.Net.Protocol.Location location
        {
            get { return _location; }
            set { _location = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class Signature : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// id is an int varint and secureId opaque bytes; the class stores both without checking
        /// them, and an id of 0 is not written.
        /// </summary>
        private int _id = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// A null secureId is not sent, and a reader of a message without it sees null.
        /// </summary>
        private byte[] _secureId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"secureId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] secureId
        {
            get { return _secureId; }
            set { _secureId = value; }
        }
        /// <summary>
        /// The writer leaves out "2.1.0", so a new instance starts with it.
        /// </summary>
        private string _version = @"2.1.0";
        /// <summary>
        /// Setting version to null sends nothing, so the reader gets "2.1.0" back rather than null.
        /// "" differs from the default and is written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"version", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(@"2.1.0")]
        public string version
        {
            get { return _version; }
            set { _version = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class SLeaderboard : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// type starts at 0, which names no LeaderboardType member, and is then left out. PLANET,
        /// COINS and FRIENDS are each written as their number.
        /// </summary>
        private EvreRio.Net.Protocol.Signature _signature;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"signature", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public EvreRio.Net.Protocol.Signature signature
        {
            get { return _signature; }
            set { _signature = value; }
        }
        private EvreRio.Net.Protocol.LeaderboardType _type = default(EvreRio.Net.Protocol.LeaderboardType);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(EvreRio.Net.Protocol.LeaderboardType))]
        public EvreRio.Net.Protocol.LeaderboardType type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// location starts at 0 in the same way. GLOBAL, or NONE with the same value 1, is written
        /// as 1.
        /// </summary>
        private EvreRio.Net.Protocol.Location _location = default(EvreRio.Net.Protocol.Location);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"location", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(EvreRio.Net.Protocol.Location))]
        public EvreRio.Net.Protocol.Location location
        {
            get { return _location; }
            set { _location = value; }
        }
        /// <summary>
        /// top is a plain int with no bound here, and 0 is left out.
        /// </summary>
        private int _top = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"top", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int top
        {
            get { return _top; }
            set { _top = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class SocialInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// id, token and name are optional strings that read back as null when absent. A token set
        /// to "" before writing also reads back as null.
        /// </summary>
        private string _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _token;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string token
        {
            get { return _token; }
            set { _token = value; }
        }
        private string _name;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// Always written and only VK, MY, FB or OK map to a wire number, so it starts at one of them.
        /// </summary>
        private EvreRio.Net.Protocol.Socialization _socializationType = EvreRio.Net.Protocol.Socialization.VK;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"socializationType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(EvreRio.Net.Protocol.Socialization.VK)]
        public EvreRio.Net.Protocol.Socialization socializationType
        {
            get { return _socializationType; }
            set { _socializationType = value; }
        }
        /// <summary>
        /// used is a bool sent only when true.
        /// </summary>
        private bool _used = default(bool);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"used", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool used
        {
            get { return _used; }
            set { _used = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class SRegister : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The only field, hereiam, is a bool sent only when true. A message with it false is zero
        /// bytes long and reads the same as an empty one.
        /// </summary>
        private bool _hereiam = default(bool);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"hereiam", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool hereiam
        {
            get { return _hereiam; }
            set { _hereiam = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class SSelectProfile : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// signature, choice, updateInfo and previousAccountId are each optional. The class does
        /// not require updateInfo for any choice or tie the fields together.
        /// </summary>
        private EvreRio.Net.Protocol.Signature _signature;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"signature", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public EvreRio.Net.Protocol.Signature signature
        {
            get { return _signature; }
            set { _signature = value; }
        }
        private EvreRio.Net.Protocol.ProfileSelection _choice = default(EvreRio.Net.Protocol.ProfileSelection);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"choice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(EvreRio.Net.Protocol.ProfileSelection))]
        public EvreRio.Net.Protocol.ProfileSelection choice
        {
            get { return _choice; }
            set { _choice = value; }
        }
        /// <summary>
        /// updateInfo nests UpdateInfo, which in turn nests a SocialInfo and a TimeZone. A null
        /// value sends nothing.
        /// </summary>
        private EvreRio.Net.Protocol.UpdateInfo _updateInfo;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"updateInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public EvreRio.Net.Protocol.UpdateInfo updateInfo
        {
            get { return _updateInfo; }
            set { _updateInfo = value; }
        }
        /// <summary>
        /// previousAccountId is a plain int left out at 0, so a reader cannot tell 0 from absent.
        /// </summary>
        private int _previousAccountId = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"previousAccountId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int previousAccountId
        {
            get { return _previousAccountId; }
            set { _previousAccountId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class SSetCoins : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// signature at tag 1, the coin amount at tag 2.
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
        /// coins is an int varint. A negative amount would cost ten bytes, and 0 is not sent, so
        /// setting coins to 0 reaches the reader only as the missing-field value 0. An amount of
        /// 300 costs three bytes: key plus two value bytes.
        /// </summary>
        private int _coins = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"coins", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int coins
        {
            get { return _coins; }
            set { _coins = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class UpdateInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// info nests a single SocialInfo, unlike RegisterRequest and UserProfileMsg, which carry
        /// lists of them.
        /// </summary>
        private EvreRio.Net.Protocol.SocialInfo _info;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public EvreRio.Net.Protocol.SocialInfo info
        {
            get { return _info; }
            set { _info = value; }
        }
        private EvreRio.Net.Protocol.DeviceType _deviceType = EvreRio.Net.Protocol.DeviceType.NoDevice;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"deviceType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(EvreRio.Net.Protocol.DeviceType.NoDevice)]
        public EvreRio.Net.Protocol.DeviceType deviceType
        {
            get { return _deviceType; }
            set { _deviceType = value; }
        }
        /// <summary>
        /// deviceName and timeZone mirror DeviceInfoMsg fields of similar name, but sit at tags 3
        /// and 4 here instead of 4 and 2. An absent deviceName reads back as null.
        /// </summary>
        private string _deviceName;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"deviceName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string deviceName
        {
            get { return _deviceName; }
            set { _deviceName = value; }
        }
        private EvreRio.Net.Protocol.TimeZone _timeZone;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"timeZone", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public EvreRio.Net.Protocol.TimeZone timeZone
        {
            get { return _timeZone; }
            set { _timeZone = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class UpdateObjectivesRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// activeObjectives and completedObjectives at tags 2 and 3 have the same types as
        /// UserProfileMsg's fields at tags 7 and 8. The lists are independent, so one code may
        /// appear in both.
        /// </summary>
        private EvreRio.Net.Protocol.Signature _signature;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"signature", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public EvreRio.Net.Protocol.Signature signature
        {
            get { return _signature; }
            set { _signature = value; }
        }
        private readonly global::System.Collections.Generic.List<EvreRio.Net.Protocol.ActiveObjectiveMsg> _activeObjectives = new global::System.Collections.Generic.List<EvreRio.Net.Protocol.ActiveObjectiveMsg>();
        [global::ProtoBuf.ProtoMember(2, Name = @"activeObjectives", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<EvreRio.Net.Protocol.ActiveObjectiveMsg> activeObjectives
        {
            get { return _activeObjectives; }
        }
        private readonly global::System.Collections.Generic.List<string> _completedObjectives = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(3, Name = @"completedObjectives", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> completedObjectives
        {
            get { return _completedObjectives; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class UpdatePlayerObjectivesRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Sends PlayerObjectiveMsg entries, each carrying its own active flag, instead of the
        /// separate active and completed lists of UpdateObjectivesRequest.
        /// </summary>
        private EvreRio.Net.Protocol.Signature _signature;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"signature", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public EvreRio.Net.Protocol.Signature signature
        {
            get { return _signature; }
            set { _signature = value; }
        }
        private readonly global::System.Collections.Generic.List<EvreRio.Net.Protocol.PlayerObjectiveMsg> _objectives = new global::System.Collections.Generic.List<EvreRio.Net.Protocol.PlayerObjectiveMsg>();
        [global::ProtoBuf.ProtoMember(2, Name = @"objectives", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<EvreRio.Net.Protocol.PlayerObjectiveMsg> objectives
        {
            get { return _objectives; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class UpdateProfileResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// responseCode and collisionCode are separate fields, so a reply may carry any response
        /// code alongside any collision code.
        /// </summary>
        private EvreRio.Net.Protocol.ResponseCodes _responseCode = default(EvreRio.Net.Protocol.ResponseCodes);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"responseCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(EvreRio.Net.Protocol.ResponseCodes))]
        public EvreRio.Net.Protocol.ResponseCodes responseCode
        {
            get { return _responseCode; }
            set { _responseCode = value; }
        }
        /// <summary>
        /// Starting at NoCollision (5) with the same DefaultValue makes NoCollision the value
        /// omitted on write and assumed on read. The other four codes are written.
        /// </summary>
        private EvreRio.Net.Protocol.CollisionCodes _collisionCode = EvreRio.Net.Protocol.CollisionCodes.NoCollision;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"collisionCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(EvreRio.Net.Protocol.CollisionCodes.NoCollision)]
        public EvreRio.Net.Protocol.CollisionCodes collisionCode
        {
            get { return _collisionCode; }
            set { _collisionCode = value; }
        }
        /// <summary>
        /// collisionUserProfile nests a whole UserProfileMsg and is null unless the sender set it.
        /// </summary>
        private EvreRio.Net.Protocol.UserProfileMsg _collisionUserProfile;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"collisionUserProfile", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public EvreRio.Net.Protocol.UserProfileMsg collisionUserProfile
        {
            get { return _collisionUserProfile; }
            set { _collisionUserProfile = value; }
        }
        /// <summary>
        /// socialProfiles is a repeated SocialInfo list at tag 4, never null and empty when none
        /// arrived.
        /// </summary>
        private readonly global::System.Collections.Generic.List<EvreRio.Net.Protocol.SocialInfo> _socialProfiles = new global::System.Collections.Generic.List<EvreRio.Net.Protocol.SocialInfo>();
        [global::ProtoBuf.ProtoMember(4, Name = @"socialProfiles", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<EvreRio.Net.Protocol.SocialInfo> socialProfiles
        {
            get { return _socialProfiles; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class UserProfileMsg : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The largest message here: fifteen tags mixing scalars, strings, nested messages and
        /// repeated lists. All keys still fit in one byte, since tags up to 15 do. playerId is an
        /// int omitted at 0.
        /// </summary>
        private int _playerId = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        /// <summary>
        /// openedLocations is an unpacked repeated int at tag 2, so each location number costs its
        /// own key. The values are plain ints, not Location.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _openedLocations = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(2, Name = @"openedLocations", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> openedLocations
        {
            get { return _openedLocations; }
        }
        private readonly global::System.Collections.Generic.List<EvreRio.Net.Protocol.AssignedPrizeMsg> _notAcceptedPrizes = new global::System.Collections.Generic.List<EvreRio.Net.Protocol.AssignedPrizeMsg>();
        [global::ProtoBuf.ProtoMember(3, Name = @"notAcceptedPrizes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<EvreRio.Net.Protocol.AssignedPrizeMsg> notAcceptedPrizes
        {
            get { return _notAcceptedPrizes; }
        }
        private readonly global::System.Collections.Generic.List<EvreRio.Net.Protocol.SocialInfo> _socialInfo = new global::System.Collections.Generic.List<EvreRio.Net.Protocol.SocialInfo>();
        [global::ProtoBuf.ProtoMember(4, Name = @"socialInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<EvreRio.Net.Protocol.SocialInfo> socialInfo
        {
            get { return _socialInfo; }
        }
        /// <summary>
        /// The writer leaves out device type 1, so a new instance starts there.
        /// </summary>
        private EvreRio.Net.Protocol.DeviceType _deviceType = EvreRio.Net.Protocol.DeviceType.Web;
        /// <summary>
        /// NoDevice (0) differs from this default and is therefore written, so a profile explicitly
        /// at NoDevice still tells the reader so.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"deviceType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(EvreRio.Net.Protocol.DeviceType.Web)]
        public EvreRio.Net.Protocol.DeviceType deviceType
        {
            get { return _deviceType; }
            set { _deviceType = value; }
        }
        private string _deviceName;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"deviceName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string deviceName
        {
            get { return _deviceName; }
            set { _deviceName = value; }
        }
        private readonly global::System.Collections.Generic.List<EvreRio.Net.Protocol.ActiveObjectiveMsg> _activeObjectives = new global::System.Collections.Generic.List<EvreRio.Net.Protocol.ActiveObjectiveMsg>();
        [global::ProtoBuf.ProtoMember(7, Name = @"activeObjectives", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<EvreRio.Net.Protocol.ActiveObjectiveMsg> activeObjectives
        {
            get { return _activeObjectives; }
        }
        private readonly global::System.Collections.Generic.List<string> _completedObjectives = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(8, Name = @"completedObjectives", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> completedObjectives
        {
            get { return _completedObjectives; }
        }
        /// <summary>
        /// outfits is one string, not a list, while powerups is a list of Powerup messages. Any
        /// structure inside outfits is set by its producer, not parsed here.
        /// </summary>
        private string _outfits;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"outfits", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string outfits
        {
            get { return _outfits; }
            set { _outfits = value; }
        }
        private string _activeOutfit;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"activeOutfit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string activeOutfit
        {
            get { return _activeOutfit; }
            set { _activeOutfit = value; }
        }
        private readonly global::System.Collections.Generic.List<EvreRio.Net.Protocol.Powerup> _powerups = new global::System.Collections.Generic.List<EvreRio.Net.Protocol.Powerup>();
        [global::ProtoBuf.ProtoMember(11, Name = @"powerups", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<EvreRio.Net.Protocol.Powerup> powerups
        {
            get { return _powerups; }
        }
        /// <summary>
        /// coins is a 32-bit int omitted at 0, the same width as SSetCoins.coins.
        /// </summary>
        private int _coins = default(int);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"coins", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int coins
        {
            get { return _coins; }
            set { _coins = value; }
        }
        /// <summary>
        /// locationProgress repeats LocationProgress entries. Each entry whose location is 6 omits
        /// that field and still reads back with location 6.
        /// </summary>
        private readonly global::System.Collections.Generic.List<EvreRio.Net.Protocol.LocationProgress> _locationProgress = new global::System.Collections.Generic.List<EvreRio.Net.Protocol.LocationProgress>();
        [global::ProtoBuf.ProtoMember(13, Name = @"locationProgress", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<EvreRio.Net.Protocol.LocationProgress> locationProgress
        {
            get { return _locationProgress; }
        }
        /// <summary>
        /// dailyRewardInfo is null unless sent. Objectives appear three times: at tags 7, 8 and 15,
        /// and the class does not reconcile them.
        /// </summary>
        private EvreRio.Net.Protocol.DailyRewardInfoMsg _dailyRewardInfo;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"dailyRewardInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public EvreRio.Net.Protocol.DailyRewardInfoMsg dailyRewardInfo
        {
            get { return _dailyRewardInfo; }
            set { _dailyRewardInfo = value; }
        }
        private readonly global::System.Collections.Generic.List<EvreRio.Net.Protocol.PlayerObjectiveMsg> _objectives = new global::System.Collections.Generic.List<EvreRio.Net.Protocol.PlayerObjectiveMsg>();
        [global::ProtoBuf.ProtoMember(15, Name = @"objectives", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<EvreRio.Net.Protocol.PlayerObjectiveMsg> objectives
        {
            get { return _objectives; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class VerifyPurchaseRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// deviceType starts at NoDevice and is omitted there, so a request that never sets it
        /// reaches the reader as NoDevice.
        /// </summary>
        private EvreRio.Net.Protocol.Signature _signature;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"signature", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public EvreRio.Net.Protocol.Signature signature
        {
            get { return _signature; }
            set { _signature = value; }
        }
        private EvreRio.Net.Protocol.DeviceType _deviceType = default(EvreRio.Net.Protocol.DeviceType);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"deviceType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(EvreRio.Net.Protocol.DeviceType))]
        public EvreRio.Net.Protocol.DeviceType deviceType
        {
            get { return _deviceType; }
            set { _deviceType = value; }
        }
        /// <summary>
        /// productId and transactionId are optional strings passed through as is. Each reads back
        /// as null when absent.
        /// </summary>
        private string _productId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"productId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string productId
        {
            get { return _productId; }
            set { _productId = value; }
        }
        private string _transactionId;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"transactionId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string transactionId
        {
            get { return _transactionId; }
            set { _transactionId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class VerifyPurchaseResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// responseCode and verificationResult are independent fields. Both are carried, and
        /// neither is derived from the other.
        /// </summary>
        private EvreRio.Net.Protocol.ResponseCodes _responseCode = default(EvreRio.Net.Protocol.ResponseCodes);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"responseCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(EvreRio.Net.Protocol.ResponseCodes))]
        public EvreRio.Net.Protocol.ResponseCodes responseCode
        {
            get { return _responseCode; }
            set { _responseCode = value; }
        }
        /// <summary>
        /// Its default is Error (0), which is omitted on write. OK (1), Retry (2) and Invalid (3)
        /// are written as one-byte values.
        /// </summary>
        private EvreRio.Net.Protocol.InAppPurchaseVerificationCodes _verificationResult = default(EvreRio.Net.Protocol.InAppPurchaseVerificationCodes);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"verificationResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(EvreRio.Net.Protocol.InAppPurchaseVerificationCodes))]
        public EvreRio.Net.Protocol.InAppPurchaseVerificationCodes verificationResult
        {
            get { return _verificationResult; }
            set { _verificationResult = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
