namespace EvreRio.Net.Protocol {
  /// <summary>
  /// Numeric values are the wire format: protobuf-net writes the integer, so renumbering or reusing
  /// a value breaks clients and servers built against the old numbers.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "PushCodes")]
  public enum PushCodes {
    /// <summary>
    /// No member has value 0, so a field of this type left unset reads as the C# default 0, which
    /// matches no named code.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "PUSH_SUCCESS", Value = 1)]
    PUSH_SUCCESS = 1,
    [global::ProtoBuf.ProtoEnum(Name = "BAD_CERTIFICATE", Value = 2)]
    BAD_CERTIFICATE = 2,
    [global::ProtoBuf.ProtoEnum(Name = "COMMUNICATION_WITH_APNS_FAILED", Value = 3)]
    COMMUNICATION_WITH_APNS_FAILED = 3,
    [global::ProtoBuf.ProtoEnum(Name = "COMMUNICATION_WITH_GCM_FAILED", Value = 4)]
    COMMUNICATION_WITH_GCM_FAILED = 4,
    /// <summary>
    /// Values 5 to 7 report the Apple and Android outcomes of one send together; 4 and 3 name a
    /// single failed channel.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "APPLE_OK_ANDROID_NOT_OK", Value = 5)]
    APPLE_OK_ANDROID_NOT_OK = 5,
    [global::ProtoBuf.ProtoEnum(Name = "APPLE_NOT_OK_ANDROID_OK", Value = 6)]
    APPLE_NOT_OK_ANDROID_OK = 6,
    [global::ProtoBuf.ProtoEnum(Name = "APPLE_NOT_OK_ANDROID_NOT_OK", Value = 7)]
    APPLE_NOT_OK_ANDROID_NOT_OK = 7,
    [global::ProtoBuf.ProtoEnum(Name = "BAD_PUSH_REQUEST", Value = 8)]
    BAD_PUSH_REQUEST = 8,
    [global::ProtoBuf.ProtoEnum(Name = "UNKNOWN_PUSH_ERROR", Value = 9)]
    UNKNOWN_PUSH_ERROR = 9,
    [global::ProtoBuf.ProtoEnum(Name = "PUSH_DENIED", Value = 10)]
    PUSH_DENIED = 10,
    [global::ProtoBuf.ProtoEnum(Name = "MESSAGE_PATTERN_NOT_FOUND", Value = 11)]
    MESSAGE_PATTERN_NOT_FOUND = 11,
    /// <summary>
    /// BAD_TOKEN and TOKEN_NOT_FOUND are separate codes, so a token that exists but is rejected can
    /// be told apart from one that is missing.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "BAD_TOKEN", Value = 12)]
    BAD_TOKEN = 12,
    [global::ProtoBuf.ProtoEnum(Name = "TOKEN_NOT_FOUND", Value = 13)]
    TOKEN_NOT_FOUND = 13,
    [global::ProtoBuf.ProtoEnum(Name = "DB_PUSH_ERROR", Value = 14)]
    DB_PUSH_ERROR = 14,
    [global::ProtoBuf.ProtoEnum(Name = "PATTERN_FILLING_FAILED", Value = 15)]
    PATTERN_FILLING_FAILED = 15,
    [global::ProtoBuf.ProtoEnum(Name = "EVERYTHING_IS_OK", Value = 16)]
    EVERYTHING_IS_OK = 16,
    [global::ProtoBuf.ProtoEnum(Name = "NOTIFICATION_IS_DEFERRED", Value = 17)]
    NOTIFICATION_IS_DEFERRED = 17,
    [global::ProtoBuf.ProtoEnum(Name = "PUSH_FAILED", Value = 18)]
    PUSH_FAILED = 18,
    [global::ProtoBuf.ProtoEnum(Name = "BROADCAST_NOTIFICATION_ID_NOT_FOUND", Value = 19)]
    BROADCAST_NOTIFICATION_ID_NOT_FOUND = 19,
    [global::ProtoBuf.ProtoEnum(Name = "TASK_CANCELLING_FAILED", Value = 20)]
    TASK_CANCELLING_FAILED = 20,
    [global::ProtoBuf.ProtoEnum(Name = "TASK_CANCELLING_WAS_SUCCESSFULL", Value = 21)]
    TASK_CANCELLING_WAS_SUCCESSFULL = 21,
    /// <summary>
    /// New codes go after the highest value so existing numbers keep their meaning.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "LIMIT_EXCEEDED", Value = 22)]
    LIMIT_EXCEEDED = 22
  }

  /// <summary>
  /// Numbering starts at 1 like the other enums, so 0 is never a valid response code.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "ResponseCodes")]
  public enum ResponseCodes {
    [global::ProtoBuf.ProtoEnum(Name = "OK", Value = 1)]
    OK = 1,
    [global::ProtoBuf.ProtoEnum(Name = "BAD_USER_ID", Value = 2)]
    BAD_USER_ID = 2,
    [global::ProtoBuf.ProtoEnum(Name = "USER_ID_NOT_FOUND", Value = 3)]
    USER_ID_NOT_FOUND = 3,
    [global::ProtoBuf.ProtoEnum(Name = "AUTHORIZATION_FAILED", Value = 4)]
    AUTHORIZATION_FAILED = 4,
    [global::ProtoBuf.ProtoEnum(Name = "ACCESS_DENIED", Value = 5)]
    ACCESS_DENIED = 5,
    [global::ProtoBuf.ProtoEnum(Name = "EMPTY_OR_BAD_DATA", Value = 6)]
    EMPTY_OR_BAD_DATA = 6,
    [global::ProtoBuf.ProtoEnum(Name = "NOT_IMPLEMENTED_ERROR", Value = 7)]
    NOT_IMPLEMENTED_ERROR = 7,
    [global::ProtoBuf.ProtoEnum(Name = "NULL_POINTER_OCCURED", Value = 8)]
    NULL_POINTER_OCCURED = 8,
    [global::ProtoBuf.ProtoEnum(Name = "DB_ERROR", Value = 9)]
    DB_ERROR = 9,
    [global::ProtoBuf.ProtoEnum(Name = "INTERNAL_SERVER_ERROR", Value = 10)]
    INTERNAL_SERVER_ERROR = 10,
    [global::ProtoBuf.ProtoEnum(Name = "UNKNOWN_ERROR", Value = 11)]
    UNKNOWN_ERROR = 11,
    [global::ProtoBuf.ProtoEnum(Name = "COLLISION_DETECTED", Value = 12)]
    COLLISION_DETECTED = 12,
    [global::ProtoBuf.ProtoEnum(Name = "FORBIDDEN", Value = 13)]
    FORBIDDEN = 13
  }

  [global::ProtoBuf.ProtoContract(Name = "Socialization")]
  public enum Socialization {
    [global::ProtoBuf.ProtoEnum(Name = "FACEBOOK", Value = 1)]
    FACEBOOK = 1,
    [global::ProtoBuf.ProtoEnum(Name = "GAMECENTER", Value = 2)]
    GAMECENTER = 2,
    [global::ProtoBuf.ProtoEnum(Name = "GOOGLE", Value = 3)]
    GOOGLE = 3,
    /// <summary>
    /// SOCIAL_UNKNOWN has value 4 rather than 0, so it is never produced by default initialization
    /// and must be set explicitly.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "SOCIAL_UNKNOWN", Value = 4)]
    SOCIAL_UNKNOWN = 4
  }

}
