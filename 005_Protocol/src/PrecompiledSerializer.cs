/*
 * Implements protobuf-net serialization for the EvreRio protocol types by subclassing TypeModel.
 * The constructor builds a fixed table of message and enum types. Each shown message type has a
 * static Write overload that checks the instance is exactly that type, emits its fields in
 * field-number order and then re-emits any stored extension data. The shown Read overloads loop
 * over field headers and create the instance lazily. They dispatch on field number and keep
 * unrecognised fields as extension data. Nested messages go through the matching overload inside a
 * sub-item token, and enum fields are range-checked in both directions.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using EvreRio.Net.Protocol;

public sealed partial class PrecompiledSerializer : TypeModel
{
    /// <summary>
    /// Holds the message and enum types handled by this model. Entries are in name order ignoring
    /// case, so CollisionCodes sits between CLeaderboard and CompleteStatusRequest.
    /// </summary>
    private readonly Type[] knownTypes;

    public PrecompiledSerializer()
    {
        // TimeZone is written with its full namespace because the using System directive would
        // otherwise make the name clash with System.TimeZone.
        knownTypes = new Type[]
        {
            typeof(AcceptAssignedPrizeRequest),
            typeof(ActiveObjectiveMsg),
            typeof(AdditionalNotificationInfo),
            typeof(AssignedPrizeMsg),
            typeof(CAddFriend),
            typeof(CBroadcastNotificationMessage),
            typeof(CCancelPushTaskMessage),
            typeof(CDirectNotificationMessage),
            typeof(CGetProgress),
            typeof(CLeaderboard),
            typeof(CollisionCodes),
            typeof(CompleteStatusRequest),
            typeof(CompleteStatusResponse),
            typeof(CRegister),
            typeof(CResponseCode),
            typeof(CSelectProfile),
            typeof(CSetCoins),
            typeof(CSubmitResults),
            typeof(CTime),
            typeof(CUpdateActiveOutfit),
            typeof(CUpdateOutfits),
            typeof(CUpdatePowerup),
            typeof(DailyRewardInfoMsg),
            typeof(DailyRewardInfoResponse),
            typeof(DeviceInfoMsg),
            typeof(DeviceType),
            typeof(GetNotAcceptedPrizesResponse),
            typeof(InAppPurchaseVerificationCodes),
            typeof(LeaderboardRecord),
            typeof(LeaderboardType),
            typeof(Location),
            typeof(LocationProgress),
            typeof(OpenLocationRequest),
            typeof(PlayerObjectiveMsg),
            typeof(Powerup),
            typeof(ProfileSelection),
            typeof(PushCodes),
            typeof(RegisterRequest),
            typeof(RegisterResponse),
            typeof(ResponseCodes),
            typeof(SAddFriends),
            typeof(SBroadcastNotificationMessage),
            typeof(SCancelPushTaskMessage),
            typeof(SDirectNotificationMessage),
            typeof(SGetProgress),
            typeof(Signature),
            typeof(SLeaderboard),
            typeof(SocialInfo),
            typeof(Socialization),
            typeof(SRegister),
            typeof(SSelectProfile),
            typeof(SSetCoins),
            typeof(SSubmitResults),
            typeof(STime),
            typeof(SUpdateActiveOutfit),
            typeof(SUpdateOutfits),
            typeof(SUpdatePowerup),
            typeof(SUpdateProfile),
            typeof(Time),
            typeof(EvreRio.Net.Protocol.TimeZone),
            typeof(UpdateDailyRewardInfoRequest),
            typeof(UpdateInfo),
            typeof(UpdateObjectivesRequest),
            typeof(UpdatePlayerObjectivesRequest),
            typeof(UpdateProfileResponse),
            typeof(UserProfileMsg),
            typeof(VerifyPurchaseRequest),
            typeof(VerifyPurchaseResponse)
        };
    }

    /// <summary>
    /// Encodes field 1 as a nested Signature message and field 2 as a varint prize id.
    /// </summary>
    private static void Write(AcceptAssignedPrizeRequest message, ProtoWriter writer)
    {
        // Only the exact class is accepted; a derived instance goes to ThrowUnexpectedSubtype
        // instead of being written as the base type.
        if (message.GetType() != typeof(AcceptAssignedPrizeRequest))
        {
            ThrowUnexpectedSubtype(typeof(AcceptAssignedPrizeRequest), message.GetType());
        }
        Signature signature = message.signature;
        // A null signature is left out, so field 1 is absent from the output.
        if (signature != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            // The nested message is length-delimited, so the Signature Write overload runs between
            // StartSubItem and EndSubItem, and the token closes the length prefix.
            SubItemToken token = ProtoWriter.StartSubItem(signature, writer);
            Write(signature, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        // The prize id is written even when it is zero, so field 2 is always present.
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt64(message.assigned_prize_id, writer);
        // Fields that an earlier Read did not recognise are written back out here, so they survive
        // a read and write round trip.
        ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// An existing instance may be passed in to merge into; with null, a new one is created when
    /// the first field header is read.
    /// </summary>
    private static AcceptAssignedPrizeRequest Read(AcceptAssignedPrizeRequest message, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // The object is registered with NoteObject as soon as it exists, before any nested
            // read runs.
            if (message == null)
            {
                message = new AcceptAssignedPrizeRequest();
                ProtoReader.NoteObject(message, reader);
            }
            switch (field)
            {
                case 1:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // The current signature is passed in, so the incoming sub-message is merged
                    // into it rather than replacing it.
                    Signature signature = Read(message.signature, reader);
                    ProtoReader.EndSubItem(token, reader);
                    // A null result leaves any signature already on the message in place.
                    if (signature != null)
                    {
                        message.signature = signature;
                    }
                    break;
                }
                case 2:
                    message.assigned_prize_id = reader.ReadInt64();
                    break;
                // Unknown field numbers are not dropped but stored on the message, to be written
                // back by AppendExtensionData.
                default:
                    reader.AppendExtensionData(message);
                    break;
            }
        }
        // Input with no fields still yields a fresh instance, so the caller never gets null back.
        if (message == null)
        {
            message = new AcceptAssignedPrizeRequest();
            ProtoReader.NoteObject(message, reader);
        }
        return message;
    }

    /// <summary>
    /// Writes objectiveCode as field 1 when non-null and always writes progress as field 2.
    /// </summary>
    private static void Write(ActiveObjectiveMsg message, ProtoWriter writer)
    {
        if (message.GetType() != typeof(ActiveObjectiveMsg))
        {
            ThrowUnexpectedSubtype(typeof(ActiveObjectiveMsg), message.GetType());
        }
        string objectiveCode = message.objectiveCode;
        if (objectiveCode != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(objectiveCode, writer);
        }
        // The float progress uses the Fixed32 wire type, so it always takes four bytes after the
        // header, even when it is 0.
        ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
        ProtoWriter.WriteSingle(message.progress, writer);
        ProtoWriter.AppendExtensionData(message, writer);
    }

    private static ActiveObjectiveMsg Read(ActiveObjectiveMsg message, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (message == null)
            {
                message = new ActiveObjectiveMsg();
                ProtoReader.NoteObject(message, reader);
            }
            switch (field)
            {
                case 1:
                {
                    string objectiveCode = reader.ReadString();
                    // A null string does not overwrite an objectiveCode already present on a
                    // merged instance.
                    if (objectiveCode != null)
                    {
                        message.objectiveCode = objectiveCode;
                    }
                    break;
                }
                case 2:
                    message.progress = reader.ReadSingle();
                    break;
                default:
                    reader.AppendExtensionData(message);
                    break;
            }
        }
        if (message == null)
        {
            message = new ActiveObjectiveMsg();
            ProtoReader.NoteObject(message, reader);
        }
        return message;
    }

    /// <summary>
    /// Writes locationId as field 1 only when it differs from zero.
    /// </summary>
    private static void Write(AdditionalNotificationInfo message, ProtoWriter writer)
    {
        if (message.GetType() != typeof(AdditionalNotificationInfo))
        {
            ThrowUnexpectedSubtype(typeof(AdditionalNotificationInfo), message.GetType());
        }
        int locationId = message.locationId;
        // A zero id is left off the wire, so the reader simply keeps the default. An id of 7
        // becomes a varint header plus value.
        if (locationId != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(locationId, writer);
        }
        ProtoWriter.AppendExtensionData(message, writer);
    }

    private static AdditionalNotificationInfo Read(AdditionalNotificationInfo message, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (message == null)
            {
                message = new AdditionalNotificationInfo();
                ProtoReader.NoteObject(message, reader);
            }
            switch (field)
            {
                case 1:
                    message.locationId = reader.ReadInt32();
                    break;
                default:
                    reader.AppendExtensionData(message);
                    break;
            }
        }
        if (message == null)
        {
            message = new AdditionalNotificationInfo();
            ProtoReader.NoteObject(message, reader);
        }
        return message;
    }

    /// <summary>
    /// Fields 1 to 3 are always written; fields 4 to 7 are written only when non-zero.
    /// </summary>
    private static void Write(AssignedPrizeMsg message, ProtoWriter writer)
    {
        if (message.GetType() != typeof(AssignedPrizeMsg))
        {
            ThrowUnexpectedSubtype(typeof(AssignedPrizeMsg), message.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt64(message.id, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(message.player_id, writer);
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt64(message.assignment_date, writer);
        // If location is 0, field 4 is skipped. When that message is merged into an instance whose
        // location is 5, the 5 stays because Read never sees field 4.
        int location = message.location;
        if (location != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(location, writer);
        }
        int position = message.position;
        if (position != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(position, writer);
        }
        int prizeCoins = message.prize_coins;
        if (prizeCoins != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(prizeCoins, writer);
        }
        long acceptanceDate = message.acceptance_date;
        if (acceptanceDate != 0L)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteInt64(acceptanceDate, writer);
        }
        ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// Reads back the seven numbered fields. The 64-bit ids and dates use ReadInt64 and the rest
    /// use ReadInt32, matching the widths used in Write.
    /// </summary>
    private static AssignedPrizeMsg Read(AssignedPrizeMsg message, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (message == null)
            {
                message = new AssignedPrizeMsg();
                ProtoReader.NoteObject(message, reader);
            }
            switch (field)
            {
                case 1:
                    message.id = reader.ReadInt64();
                    break;
                case 2:
                    message.player_id = reader.ReadInt32();
                    break;
                case 3:
                    message.assignment_date = reader.ReadInt64();
                    break;
                case 4:
                    message.location = reader.ReadInt32();
                    break;
                case 5:
                    message.position = reader.ReadInt32();
                    break;
                case 6:
                    message.prize_coins = reader.ReadInt32();
                    break;
                case 7:
                    message.acceptance_date = reader.ReadInt64();
                    break;
                default:
                    reader.AppendExtensionData(message);
                    break;
            }
        }
        if (message == null)
        {
            message = new AssignedPrizeMsg();
            ProtoReader.NoteObject(message, reader);
        }
        return message;
    }

    /// <summary>
    /// Writes the response code as field 1, which is always present because the enum is not
    /// optional here.
    /// </summary>
    private static void Write(CAddFriend message, ProtoWriter writer)
    {
        if (message.GetType() != typeof(CAddFriend))
        {
            ThrowUnexpectedSubtype(typeof(CAddFriend), message.GetType());
        }
        ResponseCodes response = message.response;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        // The enum goes on the wire as its integer value. Only 1 through 13 are accepted, so a
        // response of 0 or 14 reaches ThrowEnumException instead of being written.
        int responseValue = (int)response;
        if (responseValue >= 1 && responseValue <= 13)
        {
            ProtoWriter.WriteInt32(responseValue, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, response);
        }
        ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// Reads field 1 back into ResponseCodes using the same 1 to 13 range that Write enforces.
    /// </summary>
    private static CAddFriend Read(CAddFriend message, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (message == null)
            {
                message = new CAddFriend();
                ProtoReader.NoteObject(message, reader);
            }
            switch (field)
            {
                case 1:
                {
                    int responseValue = reader.ReadInt32();
                    // Out-of-range values are rejected rather than cast into an undefined enum
                    // member. A value of 0 also fails, so a default response cannot be read.
                    if (responseValue < 1 || responseValue > 13)
                    {
                        reader.ThrowEnumException(typeof(ResponseCodes), responseValue);
                    }
                    message.response = (ResponseCodes)responseValue;
                    break;
                }
                default:
                    reader.AppendExtensionData(message);
                    break;
            }
        }
        if (message == null)
        {
            message = new CAddFriend();
            ProtoReader.NoteObject(message, reader);
        }
        return message;
    }

    /// <summary>
    /// Writes the range-checked response code as field 1 and pushTaskId as field 2 only when it is
    /// non-zero.
    /// </summary>
    private static void Write(CBroadcastNotificationMessage message, ProtoWriter writer)
    {
        if (message.GetType() != typeof(CBroadcastNotificationMessage))
        {
            ThrowUnexpectedSubtype(typeof(CBroadcastNotificationMessage), message.GetType());
        }
        ResponseCodes response = message.response;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        int responseValue = (int)response;
        if (responseValue >= 1 && responseValue <= 13)
        {
            ProtoWriter.WriteInt32(responseValue, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, response);
        }
        int pushTaskId = message.pushTaskId;
        // A task id of 0 is omitted, so a reader sees field 2 only for real task ids. Field 1 has
        // already been written by then.
        if (pushTaskId != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(pushTaskId, writer);
        }
        ProtoWriter.AppendExtensionData(message, writer);
    }
}
