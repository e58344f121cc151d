/*
 * Defines the protobuf-net enumerations for push results and server or user message kinds, reply
 * statuses and social network identifiers; each attribute binds a member's wire name to its
 * number. C# allows several members of one enum to share a value, and each enum here does so on
 * purpose: separate groups of names restart at 1 (or 2) and overlap numerically. Since equality,
 * casts and switch labels see only the number, a received value has a meaning only in light of
 * which message carried it. Members past each shared range take fresh numbers and never collide.
 * None of the enums has a member with value 0, so a default-initialized field holds a number that
 * no name matches.
 */
namespace EvreRio.Net.Protocol {
  /// <summary>
  /// The contract Name fixes the protobuf type name as written here, so renaming the C# enum alone
  /// leaves the schema name unchanged.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "PushCodes")]
  public enum PushCodes {
    /// <summary>
    /// The push delivery outcomes run without gaps from 1 to 22; every one of these numbers is also
    /// held by a member of the message-kind group below.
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
    /// Values 5, 6 and 7 encode the per-platform combinations of one send, Apple and Android each
    /// marked ok or not ok; full success and full failure on both have their own codes elsewhere in
    /// the group.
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
    /// BAD_TOKEN is 12, the same number as MSG_USER_LOGIN, so a check for one succeeds on the
    /// other.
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
    /// LIMIT_EXCEEDED at 22 closes this group; a new push outcome cannot take 23, which APPEND_DATA
    /// already holds, and would have to go after COMPLETE_STATUS_CODE.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "LIMIT_EXCEEDED", Value = 22)]
    LIMIT_EXCEEDED = 22,
    /// <summary>
    /// The notification replies write these as their own values and the CDirectNotificationMessage
    /// reader casts 1 to 22, so they share 1 to 22 with the codes above. UNKNOW means no push code
    /// and is never written.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MSG_SVR_CONNECT", Value = 1)]
    MSG_SVR_CONNECT = 1,
    /// <summary>
    /// MSG_SVR_DISCONNECT is 2, equal to BAD_CERTIFICATE, so printing such a value with ToString
    /// may give either name; .NET picks one of the matching names without guaranteeing which.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MSG_SVR_DISCONNECT", Value = 2)]
    MSG_SVR_DISCONNECT = 2,
    [global::ProtoBuf.ProtoEnum(Name = "MSG_SVR_CANCLE_PUSHTASK", Value = 3)]
    MSG_SVR_CANCLE_PUSHTASK = 3,
    /// <summary>
    /// Worked example of the overlap: a test such as code == PushCodes.MSG_SVR_KICK_OFF compares
    /// against 4, so it is also true for a push reply reporting COMMUNICATION_WITH_GCM_FAILED.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MSG_SVR_KICK_OFF", Value = 4)]
    MSG_SVR_KICK_OFF = 4,
    [global::ProtoBuf.ProtoEnum(Name = "MSG_SVR_EXCEPTION", Value = 5)]
    MSG_SVR_EXCEPTION = 5,
    [global::ProtoBuf.ProtoEnum(Name = "MSG_USER_CONNECTION_SYNC", Value = 6)]
    MSG_USER_CONNECTION_SYNC = 6,
    /// <summary>
    /// The odd casing in aUTH appears identically in the member and in its attribute Name; keep the
    /// two spellings the same when editing, since lookups by name depend on the exact text.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MSG_USER_CONNECTION_aUTH", Value = 7)]
    MSG_USER_CONNECTION_aUTH = 7,
    [global::ProtoBuf.ProtoEnum(Name = "MSG_USER_CONNECTION_TEST", Value = 8)]
    MSG_USER_CONNECTION_TEST = 8,
    /// <summary>
    /// UNKNOW has value 9, the same as UNKNOWN_PUSH_ERROR, so a 9 read from the wire compares equal
    /// to both members.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "UNKNOW", Value = 9)]
    UNKNOW = 9,
    [global::ProtoBuf.ProtoEnum(Name = "MSG_USER_CONNECTION_REPLACE", Value = 10)]
    MSG_USER_CONNECTION_REPLACE = 10,
    [global::ProtoBuf.ProtoEnum(Name = "MSG_USER_CONNECTION_DISCONNECT", Value = 11)]
    MSG_USER_CONNECTION_DISCONNECT = 11,
    [global::ProtoBuf.ProtoEnum(Name = "MSG_USER_LOGIN", Value = 12)]
    MSG_USER_LOGIN = 12,
    [global::ProtoBuf.ProtoEnum(Name = "MSG_USER_LOGOUT", Value = 13)]
    MSG_USER_LOGOUT = 13,
    [global::ProtoBuf.ProtoEnum(Name = "MSG_USER_INFORMATION_PERFECT", Value = 14)]
    MSG_USER_INFORMATION_PERFECT = 14,
    [global::ProtoBuf.ProtoEnum(Name = "MSG_USER_ACTIVATE", Value = 15)]
    MSG_USER_ACTIVATE = 15,
    [global::ProtoBuf.ProtoEnum(Name = "MSG_USER_CREATE_ACCOUNT", Value = 16)]
    MSG_USER_CREATE_ACCOUNT = 16,
    [global::ProtoBuf.ProtoEnum(Name = "MSG_USER_APPEND_FRIEND_REQUEST", Value = 17)]
    MSG_USER_APPEND_FRIEND_REQUEST = 17,
    [global::ProtoBuf.ProtoEnum(Name = "MSG_USER_APPEND_FRIEND_RESPONSE", Value = 18)]
    MSG_USER_APPEND_FRIEND_RESPONSE = 18,
    [global::ProtoBuf.ProtoEnum(Name = "MSG_USER_FRIEND_ADD", Value = 19)]
    MSG_USER_FRIEND_ADD = 19,
    [global::ProtoBuf.ProtoEnum(Name = "MSG_USER_FRIEND_DELETE", Value = 20)]
    MSG_USER_FRIEND_DELETE = 20,
    [global::ProtoBuf.ProtoEnum(Name = "MSG_USER_FRIEND_UPDATE", Value = 21)]
    MSG_USER_FRIEND_UPDATE = 21,
    /// <summary>
    /// MSG_USER_CHATGROUP_INVITE at 22 ends the message-kind group, matching the last push outcome
    /// exactly, so the two groups cover the same range number for number.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MSG_USER_CHATGROUP_INVITE", Value = 22)]
    MSG_USER_CHATGROUP_INVITE = 22,
    /// <summary>
    /// The standalone PushCodes serializer maps these to 1 to 22 by name, so their values are their own.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "APPEND_DATA", Value = 23)]
    APPEND_DATA = 23,
    /// <summary>
    /// Values 23 through 44 belong to one name each within PushCodes, so equality, ToString and
    /// Enum.Parse agree on them without ambiguity.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "PROFILE_LOAD_CODE", Value = 24)]
    PROFILE_LOAD_CODE = 24,
    [global::ProtoBuf.ProtoEnum(Name = "PROFILE_SAVE_CODE", Value = 25)]
    PROFILE_SAVE_CODE = 25,
    [global::ProtoBuf.ProtoEnum(Name = "PRODUCT_DEF_CODE", Value = 26)]
    PRODUCT_DEF_CODE = 26,
    [global::ProtoBuf.ProtoEnum(Name = "LEADERBOARD_LOAD_CODE", Value = 27)]
    LEADERBOARD_LOAD_CODE = 27,
    [global::ProtoBuf.ProtoEnum(Name = "ROOM_LOAD_CODE", Value = 28)]
    ROOM_LOAD_CODE = 28,
    [global::ProtoBuf.ProtoEnum(Name = "ROOM_SAVE_CODE", Value = 29)]
    ROOM_SAVE_CODE = 29,
    [global::ProtoBuf.ProtoEnum(Name = "ROOM_DELETE_CODE", Value = 30)]
    ROOM_DELETE_CODE = 30,
    [global::ProtoBuf.ProtoEnum(Name = "ACTIVE_POWERUP_CODE", Value = 31)]
    ACTIVE_POWERUP_CODE = 31,
    [global::ProtoBuf.ProtoEnum(Name = "AVAILABLE_POWERUP_CODE", Value = 32)]
    AVAILABLE_POWERUP_CODE = 32,
    [global::ProtoBuf.ProtoEnum(Name = "USE_POWERUP_CODE", Value = 33)]
    USE_POWERUP_CODE = 33,
    [global::ProtoBuf.ProtoEnum(Name = "POWERUP_PROGRESS_CODE", Value = 34)]
    POWERUP_PROGRESS_CODE = 34,
    [global::ProtoBuf.ProtoEnum(Name = "UPDATE_POWERUP_CODE", Value = 35)]
    UPDATE_POWERUP_CODE = 35,
    [global::ProtoBuf.ProtoEnum(Name = "PROFILE_PROGRESS_CODE", Value = 36)]
    PROFILE_PROGRESS_CODE = 36,
    [global::ProtoBuf.ProtoEnum(Name = "PROFILE_HISTORY_CODE", Value = 37)]
    PROFILE_HISTORY_CODE = 37,
    [global::ProtoBuf.ProtoEnum(Name = "ACHIEVEMENT_PROGRESS_CODE", Value = 38)]
    ACHIEVEMENT_PROGRESS_CODE = 38,
    [global::ProtoBuf.ProtoEnum(Name = "FRIEND_POWERUP_REQUEST", Value = 39)]
    FRIEND_POWERUP_REQUEST = 39,
    [global::ProtoBuf.ProtoEnum(Name = "FRIEND_POWERUP_ACCEPT_REQUEST", Value = 40)]
    FRIEND_POWERUP_ACCEPT_REQUEST = 40,
    [global::ProtoBuf.ProtoEnum(Name = "FRIEND_POWERUP_ACCEPT", Value = 41)]
    FRIEND_POWERUP_ACCEPT = 41,
    [global::ProtoBuf.ProtoEnum(Name = "FRIEND_POWERUP_REJECT", Value = 42)]
    FRIEND_POWERUP_REJECT = 42,
    [global::ProtoBuf.ProtoEnum(Name = "FRIEND_POWERUP_USED", Value = 43)]
    FRIEND_POWERUP_USED = 43,
    /// <summary>
    /// COMPLETE_STATUS_CODE is the highest PushCodes value; a code added at the end takes 45, and
    /// any value from 1 to 22 would join an existing overlap.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "COMPLETE_STATUS_CODE", Value = 44)]
    COMPLETE_STATUS_CODE = 44
  }

  /// <summary>
  /// Four groups of reply statuses overlap on 1 to 13; for example, value 1 is shared by OK,
  /// SUCCESS, Ok and RESPONSE_SUCCEEDED. From 14 up to 49 each number has one name.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "ResponseCodes")]
  public enum ResponseCodes {
    /// <summary>
    /// OK at 1 also serves as the success code of the daily reward group further down, which is why
    /// that group's own members start at 2.
    /// </summary>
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
    /// <summary>
    /// FORBIDDEN closes the first group at 13, a value also held by
    /// SPECIFIED_USER_GROUP_NOT_EXISTS, AgeNotVerified and INVALID_WORD.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "FORBIDDEN", Value = 13)]
    FORBIDDEN = 13,
    /// <summary>
    /// Readers that cast the wire number, check it against 1 to 13 or match it against these values need
    /// a code's value to be its wire number. Each group named by such a serializer therefore reuses 1 to
    /// 13 in that serializer's order; no switch holds two groups. These are the notification replies'.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "SUCCESS", Value = 1)]
    SUCCESS = 1,
    /// <summary>
    /// Worked example: a received 2 equals UNKNOW_FAIL, BAD_USER_ID, InvalidRequest and
    /// COMMON_ERROR at once, so code that reads a status must already know which reply type it
    /// holds before choosing a meaning.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "UNKNOW_FAIL", Value = 2)]
    UNKNOW_FAIL = 2,
    [global::ProtoBuf.ProtoEnum(Name = "AUTHENTICATIONKEY_ERROR", Value = 3)]
    AUTHENTICATIONKEY_ERROR = 3,
    [global::ProtoBuf.ProtoEnum(Name = "APPLICATIONKEY_AND_USERNAME_NOT_MATCH", Value = 4)]
    APPLICATIONKEY_AND_USERNAME_NOT_MATCH = 4,
    [global::ProtoBuf.ProtoEnum(Name = "USERNAME_AREADY_EXISTS", Value = 5)]
    USERNAME_AREADY_EXISTS = 5,
    [global::ProtoBuf.ProtoEnum(Name = "USERNAME_PASSWORD_FORMAT_ERROR", Value = 6)]
    USERNAME_PASSWORD_FORMAT_ERROR = 6,
    [global::ProtoBuf.ProtoEnum(Name = "PUSH_OUT_TIME", Value = 7)]
    PUSH_OUT_TIME = 7,
    /// <summary>
    /// SPECIFIED_USER_NOT_EXISTS is 8, equal to NULL_POINTER_OCCURED, AlreadyExists and WRONG_EDGE.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "SPECIFIED_USER_NOT_EXISTS", Value = 8)]
    SPECIFIED_USER_NOT_EXISTS = 8,
    [global::ProtoBuf.ProtoEnum(Name = "OFFLINE_USER", Value = 9)]
    OFFLINE_USER = 9,
    [global::ProtoBuf.ProtoEnum(Name = "PASSWORD_ERROR", Value = 10)]
    PASSWORD_ERROR = 10,
    [global::ProtoBuf.ProtoEnum(Name = "PRIVATE_KEY_ERROR", Value = 11)]
    PRIVATE_KEY_ERROR = 11,
    [global::ProtoBuf.ProtoEnum(Name = "USER_GROUP_CREATE_ERROR", Value = 12)]
    USER_GROUP_CREATE_ERROR = 12,
    [global::ProtoBuf.ProtoEnum(Name = "SPECIFIED_USER_GROUP_NOT_EXISTS", Value = 13)]
    SPECIFIED_USER_GROUP_NOT_EXISTS = 13,
    /// <summary>
    /// CSetCoins, CSubmitResults, CUpdateActiveOutfit, CUpdateOutfits and CUpdatePowerup send these.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "Ok", Value = 1)]
    Ok = 1,
    /// <summary>
    /// This group has its own success member, Ok, at 1, so unlike the daily reward group it numbers
    /// its failures from 2 to 13 without relying on OK.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "InvalidRequest", Value = 2)]
    InvalidRequest = 2,
    [global::ProtoBuf.ProtoEnum(Name = "UpdateRequired", Value = 3)]
    UpdateRequired = 3,
    [global::ProtoBuf.ProtoEnum(Name = "GenericError", Value = 4)]
    GenericError = 4,
    [global::ProtoBuf.ProtoEnum(Name = "AuthError", Value = 5)]
    AuthError = 5,
    [global::ProtoBuf.ProtoEnum(Name = "NotFound", Value = 6)]
    NotFound = 6,
    [global::ProtoBuf.ProtoEnum(Name = "NoResults", Value = 7)]
    NoResults = 7,
    [global::ProtoBuf.ProtoEnum(Name = "AlreadyExists", Value = 8)]
    AlreadyExists = 8,
    [global::ProtoBuf.ProtoEnum(Name = "MaintenanceMode", Value = 9)]
    MaintenanceMode = 9,
    /// <summary>
    /// SessionInvalid is 10, the same number as INTERNAL_SERVER_ERROR, PASSWORD_ERROR and
    /// WORD_EXISTS.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "SessionInvalid", Value = 10)]
    SessionInvalid = 10,
    [global::ProtoBuf.ProtoEnum(Name = "Blocked", Value = 11)]
    Blocked = 11,
    [global::ProtoBuf.ProtoEnum(Name = "RateLimit", Value = 12)]
    RateLimit = 12,
    [global::ProtoBuf.ProtoEnum(Name = "AgeNotVerified", Value = 13)]
    AgeNotVerified = 13,
    /// <summary>
    /// DailyRewardInfoResponse and GetNotAcceptedPrizesResponse send OK and these.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "COMMON_ERROR", Value = 2)]
    COMMON_ERROR = 2,
    /// <summary>
    /// The group runs from 2 to 13, the twelve numbers left once OK holds 1, so it ends at the same
    /// 13 as the groups before it.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "AUTHORISATION_REQUIRED", Value = 3)]
    AUTHORISATION_REQUIRED = 3,
    [global::ProtoBuf.ProtoEnum(Name = "PLAYER_DOESNOT_EXIST", Value = 4)]
    PLAYER_DOESNOT_EXIST = 4,
    [global::ProtoBuf.ProtoEnum(Name = "WRONG_REQUEST", Value = 5)]
    WRONG_REQUEST = 5,
    [global::ProtoBuf.ProtoEnum(Name = "WRONG_TOURNAMENT", Value = 6)]
    WRONG_TOURNAMENT = 6,
    [global::ProtoBuf.ProtoEnum(Name = "WRONG_WORD", Value = 7)]
    WRONG_WORD = 7,
    [global::ProtoBuf.ProtoEnum(Name = "WRONG_EDGE", Value = 8)]
    WRONG_EDGE = 8,
    [global::ProtoBuf.ProtoEnum(Name = "LETTERS_NOT_AVAILABLE", Value = 9)]
    LETTERS_NOT_AVAILABLE = 9,
    [global::ProtoBuf.ProtoEnum(Name = "WORD_EXISTS", Value = 10)]
    WORD_EXISTS = 10,
    [global::ProtoBuf.ProtoEnum(Name = "WRONG_PRODUCT", Value = 11)]
    WRONG_PRODUCT = 11,
    [global::ProtoBuf.ProtoEnum(Name = "OPERATION_FAILED", Value = 12)]
    OPERATION_FAILED = 12,
    /// <summary>
    /// INVALID_WORD at 13 is the last value this group may reuse; anything it adds would have to
    /// skip past the unique block that starts at 14.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "INVALID_WORD", Value = 13)]
    INVALID_WORD = 13,
    /// <summary>
    /// Set by the client on replies it builds itself; it has OK's value, which those replies accept.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "RESPONSE_SUCCEEDED", Value = 1)]
    RESPONSE_SUCCEEDED = 1,
    /// <summary>
    /// Every serializer that names the codes from here on maps them by name, so their values are their
    /// own.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "PRODUCT_DEFINITION_UPTODATE", Value = 14)]
    PRODUCT_DEFINITION_UPTODATE = 14,
    /// <summary>
    /// Codes from 14 upward each have a unique value up to 49; adding one at 50 or above keeps that
    /// true, while any number from 1 to 49 would collide with an existing member.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "FAILED", Value = 15)]
    FAILED = 15,
    [global::ProtoBuf.ProtoEnum(Name = "PLAYER_CREATED", Value = 16)]
    PLAYER_CREATED = 16,
    [global::ProtoBuf.ProtoEnum(Name = "CLIENT_VERSION_OUTOFDATE", Value = 17)]
    CLIENT_VERSION_OUTOFDATE = 17,
    [global::ProtoBuf.ProtoEnum(Name = "CLIENT_VERSION_UNSUPPORTED", Value = 18)]
    CLIENT_VERSION_UNSUPPORTED = 18,
    [global::ProtoBuf.ProtoEnum(Name = "REGISTRATION_EXPIRED", Value = 19)]
    REGISTRATION_EXPIRED = 19,
    [global::ProtoBuf.ProtoEnum(Name = "ROOMNAME_ALREADY_EXISTS", Value = 20)]
    ROOMNAME_ALREADY_EXISTS = 20,
    [global::ProtoBuf.ProtoEnum(Name = "ROOM_CREATED", Value = 21)]
    ROOM_CREATED = 21,
    [global::ProtoBuf.ProtoEnum(Name = "ROOM_DELETED", Value = 22)]
    ROOM_DELETED = 22,
    [global::ProtoBuf.ProtoEnum(Name = "ROOM_NOT_EXISTS", Value = 23)]
    ROOM_NOT_EXISTS = 23,
    [global::ProtoBuf.ProtoEnum(Name = "FRIEND_POWERUP_LIMIT", Value = 24)]
    FRIEND_POWERUP_LIMIT = 24,
    [global::ProtoBuf.ProtoEnum(Name = "USERNAME_TAKEN", Value = 25)]
    USERNAME_TAKEN = 25,
    /// <summary>
    /// Collision at 26 is a separate value from COLLISION_DETECTED at 12, so the two never compare
    /// equal.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "Collision", Value = 26)]
    Collision = 26,
    [global::ProtoBuf.ProtoEnum(Name = "ObjectNotFound", Value = 27)]
    ObjectNotFound = 27,
    [global::ProtoBuf.ProtoEnum(Name = "InvalidSignature", Value = 28)]
    InvalidSignature = 28,
    [global::ProtoBuf.ProtoEnum(Name = "InvalidDate", Value = 29)]
    InvalidDate = 29,
    [global::ProtoBuf.ProtoEnum(Name = "ServerUnavailable", Value = 30)]
    ServerUnavailable = 30,
    /// <summary>
    /// UnknownError at 31 differs from UNKNOWN_ERROR at 11 and UNKNOW_FAIL at 2; all three are
    /// separate values.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "UnknownError", Value = 31)]
    UnknownError = 31,
    [global::ProtoBuf.ProtoEnum(Name = "MissingArgs", Value = 32)]
    MissingArgs = 32,
    [global::ProtoBuf.ProtoEnum(Name = "InvalidArgs", Value = 33)]
    InvalidArgs = 33,
    [global::ProtoBuf.ProtoEnum(Name = "EntityTooLarge", Value = 34)]
    EntityTooLarge = 34,
    [global::ProtoBuf.ProtoEnum(Name = "RetryAfter", Value = 35)]
    RetryAfter = 35,
    [global::ProtoBuf.ProtoEnum(Name = "TryAgainLater", Value = 36)]
    TryAgainLater = 36,
    [global::ProtoBuf.ProtoEnum(Name = "InsufficientData", Value = 37)]
    InsufficientData = 37,
    [global::ProtoBuf.ProtoEnum(Name = "SignatureIsEmpty", Value = 38)]
    SignatureIsEmpty = 38,
    [global::ProtoBuf.ProtoEnum(Name = "CanNotReadSignature", Value = 39)]
    CanNotReadSignature = 39,
    [global::ProtoBuf.ProtoEnum(Name = "DeviceNotExist", Value = 40)]
    DeviceNotExist = 40,
    [global::ProtoBuf.ProtoEnum(Name = "NotValidSignature", Value = 41)]
    NotValidSignature = 41,
    [global::ProtoBuf.ProtoEnum(Name = "UserNotConnectedToGaia", Value = 42)]
    UserNotConnectedToGaia = 42,
    [global::ProtoBuf.ProtoEnum(Name = "UserIdWasntFound", Value = 43)]
    UserIdWasntFound = 43,
    [global::ProtoBuf.ProtoEnum(Name = "EmailIsEmpty", Value = 44)]
    EmailIsEmpty = 44,
    [global::ProtoBuf.ProtoEnum(Name = "EmailAddressIsIncorrect", Value = 45)]
    EmailAddressIsIncorrect = 45,
    [global::ProtoBuf.ProtoEnum(Name = "UserNotFound", Value = 46)]
    UserNotFound = 46,
    [global::ProtoBuf.ProtoEnum(Name = "WrongPassword", Value = 47)]
    WrongPassword = 47,
    [global::ProtoBuf.ProtoEnum(Name = "OnCreateUserError", Value = 48)]
    OnCreateUserError = 48,
    /// <summary>
    /// PasswordIsEmpty is the highest ResponseCodes value; the next free number is 50.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "PasswordIsEmpty", Value = 49)]
    PasswordIsEmpty = 49
  }

  /// <summary>
  /// Values 1 to 4 carry two names each, one from the first group and one from the second, while 5
  /// to 10 each have a single name. The member OK here is 7 and belongs to a different type than
  /// ResponseCodes.OK, which is 1, so the two cannot be compared without a cast.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "Socialization")]
  public enum Socialization {
    [global::ProtoBuf.ProtoEnum(Name = "FACEBOOK", Value = 1)]
    FACEBOOK = 1,
    [global::ProtoBuf.ProtoEnum(Name = "GAMECENTER", Value = 2)]
    GAMECENTER = 2,
    [global::ProtoBuf.ProtoEnum(Name = "GOOGLE", Value = 3)]
    GOOGLE = 3,
    /// <summary>
    /// SOCIAL_UNKNOWN is 4, equal to TWITTER, so a reader that casts a received 4 gets a value that
    /// matches both names.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "SOCIAL_UNKNOWN", Value = 4)]
    SOCIAL_UNKNOWN = 4,
    /// <summary>
    /// The SAddFriends writer sends FB, GREE, GC and TWITTER as 1 to 4 and its reader casts them back,
    /// so these four share 1 to 4 with the members above.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "FB", Value = 1)]
    FB = 1,
    /// <summary>
    /// GREE is 2, equal to GAMECENTER, and GC is 3, equal to GOOGLE; these pairs are numerically
    /// identical, as the names alone would not suggest.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "GREE", Value = 2)]
    GREE = 2,
    [global::ProtoBuf.ProtoEnum(Name = "GC", Value = 3)]
    GC = 3,
    [global::ProtoBuf.ProtoEnum(Name = "TWITTER", Value = 4)]
    TWITTER = 4,
    /// <summary>
    /// SocialInfo maps VK, MY, FB and OK by name; the last three are used by the client only.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "VK", Value = 5)]
    VK = 5,
    [global::ProtoBuf.ProtoEnum(Name = "MY", Value = 6)]
    MY = 6,
    /// <summary>
    /// This OK is 7, with no numeric link to ResponseCodes.OK; parsing the text "OK" gives a
    /// different number depending on which enum type is used.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "OK", Value = 7)]
    OK = 7,
    /// <summary>
    /// GooglePlus at 8 and GP at 9 are separate values from GOOGLE at 3, so the three names never
    /// compare equal.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "GooglePlus", Value = 8)]
    GooglePlus = 8,
    [global::ProtoBuf.ProtoEnum(Name = "GP", Value = 9)]
    GP = 9,
    /// <summary>
    /// UUID at 10 is the highest Socialization value; a new member should take 11 to avoid joining
    /// a shared number.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "UUID", Value = 10)]
    UUID = 10
  }

}
