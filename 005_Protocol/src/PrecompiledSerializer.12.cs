/*
 * Turns four protocol messages into protocol-buffer wire bytes and back, using a static Write/Read
 * pair for each message on a partial TypeModel subclass. Each Write emits the known fields in
 * ascending field number and skips fields that are null or at their default. It nests sub-messages
 * in length-prefixed sub-items by calling the matching Write overload, then replays any unknown
 * fields kept on the object. Each Read loops over field headers and creates its target only when
 * the first field arrives, merging nested messages into existing values and collecting repeated
 * fields in runs. Enum members map to fixed wire integers through explicit switches, so the Write
 * and Read switches must stay in step.
 */
using System;
using System.Collections.Generic;
using EvreRio.Net.Protocol;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class PrecompiledSerializer : TypeModel
  {
    /// <summary>
    /// Serialises an UpdateInfo as fields 1 to 4 plus retained extension data; the caller has
    /// already written this message's own header and sub-item start.
    /// </summary>
    private static void Write(UpdateInfo obj, ProtoBuf.ProtoWriter writer)
    {
      // The exact runtime type must match because a subclass's extra members would be silently
      // dropped; any derived instance is rejected with an exception.
      if ((object) obj.GetType() != (object) typeof (UpdateInfo))
        TypeModel.ThrowUnexpectedSubtype(typeof (UpdateInfo), obj.GetType());
      // A null info writes nothing, so a reader leaves its own info as it was rather than setting
      // it to null.
      if (obj.info != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        // The token marks where the length prefix goes; EndSubItem must get this same token after
        // the nested Write so the prefix covers exactly the nested bytes.
        SubItemToken token = ProtoWriter.StartSubItem((object) obj.info, writer);
        PrecompiledSerializer.Write(obj.info, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
      // NoDevice is the value left off the wire; a reader that sees no field 2 keeps whatever
      // deviceType the object already holds.
      if (obj.deviceType != DeviceType.NoDevice)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        // Members map to wire integers by explicit case, not by their numeric enum value: Mac→1,
        // PC→2, OSX→3, IOS→4, NoDevice→5, Android→6, so Android goes out as 6.
        switch (obj.deviceType)
        {
          case DeviceType.Mac:
            ProtoBuf.ProtoWriter.WriteInt32(1, writer);
            break;
          case DeviceType.PC:
            ProtoBuf.ProtoWriter.WriteInt32(2, writer);
            break;
          case DeviceType.OSX:
            ProtoBuf.ProtoWriter.WriteInt32(3, writer);
            break;
          case DeviceType.IOS:
            ProtoBuf.ProtoWriter.WriteInt32(4, writer);
            break;
          case DeviceType.NoDevice:
            ProtoBuf.ProtoWriter.WriteInt32(5, writer);
            break;
          case DeviceType.Android:
            ProtoBuf.ProtoWriter.WriteInt32(6, writer);
            break;
          default:
            // Any value outside the listed members, such as an integer cast to DeviceType, raises
            // an error instead of writing an unreadable number.
            ProtoBuf.ProtoWriter.ThrowEnumException(writer, (object) obj.deviceType);
            break;
        }
      }
      // Null and empty names are both omitted, so after a round trip the reader cannot tell them
      // apart.
      if (obj.deviceName != null && !(obj.deviceName == ""))
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
        ProtoBuf.ProtoWriter.WriteString(obj.deviceName, writer);
      }
      if (obj.timeZone != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem((object) obj.timeZone, writer);
        PrecompiledSerializer.Write(obj.timeZone, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
      // Unknown fields that Read stored through AppendExtensionData go out again after the known
      // ones, so a message passing through this code keeps fields it does not understand.
      ProtoBuf.ProtoWriter.AppendExtensionData((IExtensible) obj, writer);
    }

    /// <summary>
    /// Reads UpdateInfo fields into obj, or into a new instance when obj is null, and returns the
    /// filled object; fields already set on obj and absent from the input stay as they were.
    /// </summary>
    private static UpdateInfo Read(UpdateInfo obj, ProtoBuf.ProtoReader reader)
    {
      int key;
      // ReadFieldHeader returns 0 at the end of the current sub-item or stream, which ends the
      // loop; fields may arrive in any order and repeats overwrite earlier values.
      while ((key = reader.ReadFieldHeader()) > 0)
      {
        switch (key)
        {
          case 1:
            // The instance is created on the first field of any kind and registered with
            // NoteObject before its fields are filled, so reader-side object tracking sees it at
            // the point it starts.
            if (obj == null)
            {
              UpdateInfo updateInfo = new UpdateInfo();
              ProtoBuf.ProtoReader.NoteObject((object) updateInfo, reader);
              obj = updateInfo;
            }
            // The current info is passed in so the nested Read merges into it instead of replacing
            // it wholesale.
            SocialInfo info = obj.info;
            SubItemToken subItemToken1 = ProtoBuf.ProtoReader.StartSubItem(reader);
            SocialInfo socialInfo1 = PrecompiledSerializer.Read(info, reader);
            ProtoBuf.ProtoReader.EndSubItem(subItemToken1, reader);
            // Only a non-null result replaces the field; a null result keeps the existing value.
            if (socialInfo1 != null)
            {
              obj.info = socialInfo1;
              continue;
            }
            continue;
          case 2:
            if (obj == null)
            {
              UpdateInfo updateInfo = new UpdateInfo();
              ProtoBuf.ProtoReader.NoteObject((object) updateInfo, reader);
              obj = updateInfo;
            }
            int deviceTypeValue = reader.ReadInt32();
            DeviceType deviceType;
            // Inverse of the Write switch: wire 1→Mac through 6→Android, and 5 gives NoDevice
            // explicitly.
            switch (deviceTypeValue)
            {
              case 1:
                deviceType = DeviceType.Mac;
                break;
              case 2:
                deviceType = DeviceType.PC;
                break;
              case 3:
                deviceType = DeviceType.OSX;
                break;
              case 4:
                deviceType = DeviceType.IOS;
                break;
              case 5:
                deviceType = DeviceType.NoDevice;
                break;
              case 6:
                deviceType = DeviceType.Android;
                break;
              default:
                // An unlisted wire integer, say 7, is reported as an error by the reader; the
                // default assignment below only gives the variable a value on this path.
                reader.ThrowEnumException(typeof (DeviceType), deviceTypeValue);
                deviceType = default (DeviceType);
                break;
            }
            obj.deviceType = deviceType;
            continue;
          case 3:
            if (obj == null)
            {
              UpdateInfo updateInfo = new UpdateInfo();
              ProtoBuf.ProtoReader.NoteObject((object) updateInfo, reader);
              obj = updateInfo;
            }
            string str = reader.ReadString();
            if (str != null)
            {
              obj.deviceName = str;
              continue;
            }
            continue;
          case 4:
            if (obj == null)
            {
              UpdateInfo updateInfo = new UpdateInfo();
              ProtoBuf.ProtoReader.NoteObject((object) updateInfo, reader);
              obj = updateInfo;
            }
            EvreRio.Net.Protocol.TimeZone timeZone = obj.timeZone;
            SubItemToken subItemToken2 = ProtoBuf.ProtoReader.StartSubItem(reader);
            EvreRio.Net.Protocol.TimeZone timeZone1 = PrecompiledSerializer.Read(timeZone, reader);
            ProtoBuf.ProtoReader.EndSubItem(subItemToken2, reader);
            if (timeZone1 != null)
            {
              obj.timeZone = timeZone1;
              continue;
            }
            continue;
          // Unrecognised field numbers are not discarded but stored on the object as extension
          // data, which the matching Write emits again.
          default:
            if (obj == null)
            {
              UpdateInfo updateInfo = new UpdateInfo();
              ProtoBuf.ProtoReader.NoteObject((object) updateInfo, reader);
              obj = updateInfo;
            }
            reader.AppendExtensionData((IExtensible) obj);
            continue;
        }
      }
      // Reached when the input had no fields, so an empty message still yields a new, registered
      // instance and never null.
      if (obj == null)
      {
        UpdateInfo updateInfo = new UpdateInfo();
        ProtoBuf.ProtoReader.NoteObject((object) updateInfo, reader);
        obj = updateInfo;
      }
      return obj;
    }

    /// <summary>
    /// Serialises an UpdateObjectivesRequest: the signature as field 1 and two repeated fields, 2
    /// and 3, each written with one header per element.
    /// </summary>
    private static void Write(UpdateObjectivesRequest obj, ProtoBuf.ProtoWriter writer)
    {
      if ((object) obj.GetType() != (object) typeof (UpdateObjectivesRequest))
        TypeModel.ThrowUnexpectedSubtype(typeof (UpdateObjectivesRequest), obj.GetType());
      if (obj.signature != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem((object) obj.signature, writer);
        PrecompiledSerializer.Write(obj.signature, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
      // A null list writes nothing, and so does an empty one, because the loop body never runs.
      if (obj.activeObjectives != null)
      {
        // The List enumerator is a struct, so the try/finally disposes it directly while avoiding
        // an interface allocation in the loop.
        List<ActiveObjectiveMsg>.Enumerator enumerator = obj.activeObjectives.GetEnumerator();
        try
        {
          while (enumerator.MoveNext())
          {
            ActiveObjectiveMsg current = enumerator.Current;
            // Every element gets its own field-2 header and length prefix; for three objectives
            // the output has three separate field-2 entries.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem((object) current, writer);
            PrecompiledSerializer.Write(current, writer);
            ProtoWriter.EndSubItem(token, writer);
          }
        }
        finally
        {
          ((IDisposable) enumerator).Dispose();
        }
      }
      if (obj.completedObjectives != null)
      {
        List<string>.Enumerator enumerator = obj.completedObjectives.GetEnumerator();
        try
        {
          while (enumerator.MoveNext())
          {
            string current = enumerator.Current;
            // Strings use the same length-delimited wire type but are written directly, with no
            // sub-item wrapper.
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(current, writer);
          }
        }
        finally
        {
          enumerator.Dispose();
        }
      }
      ProtoBuf.ProtoWriter.AppendExtensionData((IExtensible) obj, writer);
    }

    /// <summary>
    /// Reads an UpdateObjectivesRequest, collecting repeated entries into lists; in the same way as
    /// the other Read methods, obj may be null and is created on first use.
    /// </summary>
    private static UpdateObjectivesRequest Read(
      UpdateObjectivesRequest obj,
      ProtoBuf.ProtoReader reader)
    {
      int key;
      while ((key = reader.ReadFieldHeader()) > 0)
      {
        switch (key)
        {
          case 1:
            if (obj == null)
            {
              UpdateObjectivesRequest objectivesRequest = new UpdateObjectivesRequest();
              ProtoBuf.ProtoReader.NoteObject((object) objectivesRequest, reader);
              obj = objectivesRequest;
            }
            Signature signature = obj.signature;
            SubItemToken subItemToken1 = ProtoBuf.ProtoReader.StartSubItem(reader);
            Signature signature1 = PrecompiledSerializer.Read(signature, reader);
            ProtoBuf.ProtoReader.EndSubItem(subItemToken1, reader);
            if (signature1 != null)
            {
              obj.signature = signature1;
              continue;
            }
            continue;
          case 2:
            if (obj == null)
            {
              UpdateObjectivesRequest objectivesRequest = new UpdateObjectivesRequest();
              ProtoBuf.ProtoReader.NoteObject((object) objectivesRequest, reader);
              obj = objectivesRequest;
            }
            List<ActiveObjectiveMsg> activeObjectives;
            // An existing activeObjectives list is reused, so decoded elements are appended after
            // any already present instead of replacing them.
            if ((activeObjectives = obj.activeObjectives) == null)
              activeObjectives = new List<ActiveObjectiveMsg>();
            // The field number is kept so the loop below can consume following entries with the
            // same number without going back through the switch.
            int fieldNumber1 = reader.FieldNumber;
            // TryReadFieldHeader consumes the next header only if it matches the saved number, so
            // for input 2,2,3 two elements are added here and field 3 is left for the outer loop.
            do
            {
              List<ActiveObjectiveMsg> objectiveMsgList = activeObjectives;
              SubItemToken subItemToken2 = ProtoBuf.ProtoReader.StartSubItem(reader);
              // Each element is read from null, so it is always a fresh instance and never merged
              // into an earlier element.
              ActiveObjectiveMsg objectiveMsg = PrecompiledSerializer.Read((ActiveObjectiveMsg) null, reader);
              ProtoBuf.ProtoReader.EndSubItem(subItemToken2, reader);
              objectiveMsgList.Add(objectiveMsg);
            }
            while (reader.TryReadFieldHeader(fieldNumber1));
            continue;
          case 3:
            if (obj == null)
            {
              UpdateObjectivesRequest objectivesRequest = new UpdateObjectivesRequest();
              ProtoBuf.ProtoReader.NoteObject((object) objectivesRequest, reader);
              obj = objectivesRequest;
            }
            List<string> completedObjectives;
            if ((completedObjectives = obj.completedObjectives) == null)
              completedObjectives = new List<string>();
            int fieldNumber2 = reader.FieldNumber;
            // Same run-collecting pattern as field 2; each string entry adds one list item.
            do
            {
              completedObjectives.Add(reader.ReadString());
            }
            while (reader.TryReadFieldHeader(fieldNumber2));
            continue;
          default:
            if (obj == null)
            {
              UpdateObjectivesRequest objectivesRequest = new UpdateObjectivesRequest();
              ProtoBuf.ProtoReader.NoteObject((object) objectivesRequest, reader);
              obj = objectivesRequest;
            }
            reader.AppendExtensionData((IExtensible) obj);
            continue;
        }
      }
      if (obj == null)
      {
        UpdateObjectivesRequest objectivesRequest = new UpdateObjectivesRequest();
        ProtoBuf.ProtoReader.NoteObject((object) objectivesRequest, reader);
        obj = objectivesRequest;
      }
      return obj;
    }

    /// <summary>
    /// Serialises an UpdatePlayerObjectivesRequest: the signature as field 1 and each objective as
    /// a separate field-2 sub-message.
    /// </summary>
    private static void Write(UpdatePlayerObjectivesRequest obj, ProtoBuf.ProtoWriter writer)
    {
      if ((object) obj.GetType() != (object) typeof (UpdatePlayerObjectivesRequest))
        TypeModel.ThrowUnexpectedSubtype(typeof (UpdatePlayerObjectivesRequest), obj.GetType());
      if (obj.signature != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem((object) obj.signature, writer);
        PrecompiledSerializer.Write(obj.signature, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
      // A null objectives list and an empty one both produce no field 2 on the wire.
      if (obj.objectives != null)
      {
        List<PlayerObjectiveMsg>.Enumerator enumerator = obj.objectives.GetEnumerator();
        try
        {
          while (enumerator.MoveNext())
          {
            PlayerObjectiveMsg current = enumerator.Current;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem((object) current, writer);
            PrecompiledSerializer.Write(current, writer);
            ProtoWriter.EndSubItem(token, writer);
          }
        }
        finally
        {
          ((IDisposable) enumerator).Dispose();
        }
      }
      ProtoBuf.ProtoWriter.AppendExtensionData((IExtensible) obj, writer);
    }

    /// <summary>
    /// Reads an UpdatePlayerObjectivesRequest in the same lazy-create, merge-on-read way as the
    /// other Read methods, with field 2 gathered in runs.
    /// </summary>
    private static UpdatePlayerObjectivesRequest Read(
      UpdatePlayerObjectivesRequest obj,
      ProtoBuf.ProtoReader reader)
    {
      int key;
      while ((key = reader.ReadFieldHeader()) > 0)
      {
        switch (key)
        {
          case 1:
            if (obj == null)
            {
              UpdatePlayerObjectivesRequest objectivesRequest = new UpdatePlayerObjectivesRequest();
              ProtoBuf.ProtoReader.NoteObject((object) objectivesRequest, reader);
              obj = objectivesRequest;
            }
            Signature signature = obj.signature;
            SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
            Signature signature1 = PrecompiledSerializer.Read(signature, reader);
            ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
            if (signature1 != null)
            {
              obj.signature = signature1;
              continue;
            }
            continue;
          case 2:
            if (obj == null)
            {
              UpdatePlayerObjectivesRequest objectivesRequest = new UpdatePlayerObjectivesRequest();
              ProtoBuf.ProtoReader.NoteObject((object) objectivesRequest, reader);
              obj = objectivesRequest;
            }
            List<PlayerObjectiveMsg> objectives;
            // An existing list is reused so new elements are appended; a missing list is replaced
            // by a new one for this run.
            if ((objectives = obj.objectives) == null)
              objectives = new List<PlayerObjectiveMsg>();
            int fieldNumber = reader.FieldNumber;
            // The loop consumes consecutive field-2 entries in one pass; a field 2 appearing again
            // after another field re-enters this case and continues appending.
            do
            {
              List<PlayerObjectiveMsg> playerObjectiveMsgList = objectives;
              SubItemToken subItemToken1 = ProtoBuf.ProtoReader.StartSubItem(reader);
              PlayerObjectiveMsg playerObjectiveMsg = PrecompiledSerializer.Read((PlayerObjectiveMsg) null, reader);
              ProtoBuf.ProtoReader.EndSubItem(subItemToken1, reader);
              playerObjectiveMsgList.Add(playerObjectiveMsg);
            }
            while (reader.TryReadFieldHeader(fieldNumber));
            continue;
          default:
            if (obj == null)
            {
              UpdatePlayerObjectivesRequest objectivesRequest = new UpdatePlayerObjectivesRequest();
              ProtoBuf.ProtoReader.NoteObject((object) objectivesRequest, reader);
              obj = objectivesRequest;
            }
            reader.AppendExtensionData((IExtensible) obj);
            continue;
        }
      }
      if (obj == null)
      {
        UpdatePlayerObjectivesRequest objectivesRequest = new UpdatePlayerObjectivesRequest();
        ProtoBuf.ProtoReader.NoteObject((object) objectivesRequest, reader);
        obj = objectivesRequest;
      }
      return obj;
    }

    /// <summary>
    /// Serialises an UpdateProfileResponse; unlike the optional fields, responseCode has no skip
    /// value and is always written as field 1.
    /// </summary>
    private static void Write(UpdateProfileResponse obj, ProtoBuf.ProtoWriter writer)
    {
      if ((object) obj.GetType() != (object) typeof (UpdateProfileResponse))
        TypeModel.ThrowUnexpectedSubtype(typeof (UpdateProfileResponse), obj.GetType());
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      // Wire values follow the case order: OK→1, Collision→2, up to InsufficientData→13; a value
      // outside these throws.
      switch (obj.responseCode)
      {
        case ResponseCodes.OK:
          ProtoBuf.ProtoWriter.WriteInt32(1, writer);
          break;
        case ResponseCodes.Collision:
          ProtoBuf.ProtoWriter.WriteInt32(2, writer);
          break;
        case ResponseCodes.ObjectNotFound:
          ProtoBuf.ProtoWriter.WriteInt32(3, writer);
          break;
        case ResponseCodes.InvalidSignature:
          ProtoBuf.ProtoWriter.WriteInt32(4, writer);
          break;
        case ResponseCodes.InvalidDate:
          ProtoBuf.ProtoWriter.WriteInt32(5, writer);
          break;
        case ResponseCodes.ServerUnavailable:
          ProtoBuf.ProtoWriter.WriteInt32(6, writer);
          break;
        case ResponseCodes.UnknownError:
          ProtoBuf.ProtoWriter.WriteInt32(7, writer);
          break;
        case ResponseCodes.MissingArgs:
          ProtoBuf.ProtoWriter.WriteInt32(8, writer);
          break;
        case ResponseCodes.InvalidArgs:
          ProtoBuf.ProtoWriter.WriteInt32(9, writer);
          break;
        case ResponseCodes.EntityTooLarge:
          ProtoBuf.ProtoWriter.WriteInt32(10, writer);
          break;
        case ResponseCodes.RetryAfter:
          ProtoBuf.ProtoWriter.WriteInt32(11, writer);
          break;
        case ResponseCodes.TryAgainLater:
          ProtoBuf.ProtoWriter.WriteInt32(12, writer);
          break;
        case ResponseCodes.InsufficientData:
          ProtoBuf.ProtoWriter.WriteInt32(13, writer);
          break;
        default:
          ProtoBuf.ProtoWriter.ThrowEnumException(writer, (object) obj.responseCode);
          break;
      }
      // NoCollision is omitted from the wire, so a response without a collision carries only field
      // 1 and any profiles.
      if (obj.collisionCode != CollisionCodes.NoCollision)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        // Wire mapping: NeedsUserCollisionSelection→1, UserRemainsAsIs→2, UserProfileMerge→3,
        // FacebookOverlay→4, NoCollision→5.
        switch (obj.collisionCode)
        {
          case CollisionCodes.NeedsUserCollisionSelection:
            ProtoBuf.ProtoWriter.WriteInt32(1, writer);
            break;
          case CollisionCodes.UserRemainsAsIs:
            ProtoBuf.ProtoWriter.WriteInt32(2, writer);
            break;
          case CollisionCodes.UserProfileMerge:
            ProtoBuf.ProtoWriter.WriteInt32(3, writer);
            break;
          case CollisionCodes.FacebookOverlay:
            ProtoBuf.ProtoWriter.WriteInt32(4, writer);
            break;
          case CollisionCodes.NoCollision:
            ProtoBuf.ProtoWriter.WriteInt32(5, writer);
            break;
          default:
            ProtoBuf.ProtoWriter.ThrowEnumException(writer, (object) obj.collisionCode);
            break;
        }
      }
      if (obj.collisionUserProfile != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem((object) obj.collisionUserProfile, writer);
        PrecompiledSerializer.Write(obj.collisionUserProfile, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
      // Each SocialInfo becomes its own field-4 sub-message, in list order.
      if (obj.socialProfiles != null)
      {
        List<SocialInfo>.Enumerator enumerator = obj.socialProfiles.GetEnumerator();
        try
        {
          while (enumerator.MoveNext())
          {
            SocialInfo current = enumerator.Current;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem((object) current, writer);
            PrecompiledSerializer.Write(current, writer);
            ProtoWriter.EndSubItem(token, writer);
          }
        }
        finally
        {
          ((IDisposable) enumerator).Dispose();
        }
      }
      ProtoBuf.ProtoWriter.AppendExtensionData((IExtensible) obj, writer);
    }

    /// <summary>
    /// Reads an UpdateProfileResponse; a missing field 1 leaves responseCode at whatever value the
    /// object already holds.
    /// </summary>
    private static UpdateProfileResponse Read(UpdateProfileResponse obj, ProtoBuf.ProtoReader reader)
    {
      int key;
      while ((key = reader.ReadFieldHeader()) > 0)
      {
        switch (key)
        {
          case 1:
            if (obj == null)
            {
              UpdateProfileResponse profileResponse = new UpdateProfileResponse();
              ProtoBuf.ProtoReader.NoteObject((object) profileResponse, reader);
              obj = profileResponse;
            }
            int responseCodeValue = reader.ReadInt32();
            ResponseCodes responseCode;
            // Inverse of the Write mapping, so wire 2 reads back as Collision and 13 as
            // InsufficientData; 0 or 14 is reported as an error.
            switch (responseCodeValue)
            {
              case 1:
                responseCode = ResponseCodes.OK;
                break;
              case 2:
                responseCode = ResponseCodes.Collision;
                break;
              case 3:
                responseCode = ResponseCodes.ObjectNotFound;
                break;
              case 4:
                responseCode = ResponseCodes.InvalidSignature;
                break;
              case 5:
                responseCode = ResponseCodes.InvalidDate;
                break;
              case 6:
                responseCode = ResponseCodes.ServerUnavailable;
                break;
              case 7:
                responseCode = ResponseCodes.UnknownError;
                break;
              case 8:
                responseCode = ResponseCodes.MissingArgs;
                break;
              case 9:
                responseCode = ResponseCodes.InvalidArgs;
                break;
              case 10:
                responseCode = ResponseCodes.EntityTooLarge;
                break;
              case 11:
                responseCode = ResponseCodes.RetryAfter;
                break;
              case 12:
                responseCode = ResponseCodes.TryAgainLater;
                break;
              case 13:
                responseCode = ResponseCodes.InsufficientData;
                break;
              default:
                reader.ThrowEnumException(typeof (ResponseCodes), responseCodeValue);
                responseCode = default (ResponseCodes);
                break;
            }
            obj.responseCode = responseCode;
            continue;
          case 2:
            if (obj == null)
            {
              UpdateProfileResponse profileResponse = new UpdateProfileResponse();
              ProtoBuf.ProtoReader.NoteObject((object) profileResponse, reader);
              obj = profileResponse;
            }
            int collisionCodeValue = reader.ReadInt32();
            CollisionCodes collisionCode;
            // Wire 1 to 5 map back to the five collision codes; any other integer is reported as
            // an error.
            switch (collisionCodeValue)
            {
              case 1:
                collisionCode = CollisionCodes.NeedsUserCollisionSelection;
                break;
              case 2:
                collisionCode = CollisionCodes.UserRemainsAsIs;
                break;
              case 3:
                collisionCode = CollisionCodes.UserProfileMerge;
                break;
              case 4:
                collisionCode = CollisionCodes.FacebookOverlay;
                break;
              case 5:
                collisionCode = CollisionCodes.NoCollision;
                break;
              default:
                reader.ThrowEnumException(typeof (CollisionCodes), collisionCodeValue);
                collisionCode = default (CollisionCodes);
                break;
            }
            obj.collisionCode = collisionCode;
            continue;
          case 3:
            if (obj == null)
            {
              UpdateProfileResponse profileResponse = new UpdateProfileResponse();
              ProtoBuf.ProtoReader.NoteObject((object) profileResponse, reader);
              obj = profileResponse;
            }
            // A collision profile already on obj receives the nested fields by merge instead of
            // being replaced.
            UserProfileMsg collisionUserProfile = obj.collisionUserProfile;
            SubItemToken subItemToken1 = ProtoBuf.ProtoReader.StartSubItem(reader);
            UserProfileMsg userProfileMsg = PrecompiledSerializer.Read(collisionUserProfile, reader);
            ProtoBuf.ProtoReader.EndSubItem(subItemToken1, reader);
            if (userProfileMsg != null)
            {
              obj.collisionUserProfile = userProfileMsg;
              continue;
            }
            continue;
          case 4:
            if (obj == null)
            {
              UpdateProfileResponse profileResponse = new UpdateProfileResponse();
              ProtoBuf.ProtoReader.NoteObject((object) profileResponse, reader);
              obj = profileResponse;
            }
            List<SocialInfo> socialProfiles;
            if ((socialProfiles = obj.socialProfiles) == null)
              socialProfiles = new List<SocialInfo>();
            // Social profiles arrive as a run of field-4 entries; each is read fresh and appended
            // in arrival order.
            int fieldNumber = reader.FieldNumber;
            do
            {
              List<SocialInfo> socialInfoList = socialProfiles;
              SubItemToken subItemToken2 = ProtoBuf.ProtoReader.StartSubItem(reader);
              SocialInfo socialInfo = PrecompiledSerializer.Read((SocialInfo) null, reader);
              ProtoBuf.ProtoReader.EndSubItem(subItemToken2, reader);
              socialInfoList.Add(socialInfo);
            }
            while (reader.TryReadFieldHeader(fieldNumber));
            continue;
          default:
            if (obj == null)
            {
              UpdateProfileResponse profileResponse = new UpdateProfileResponse();
              ProtoBuf.ProtoReader.NoteObject((object) profileResponse, reader);
              obj = profileResponse;
            }
            reader.AppendExtensionData((IExtensible) obj);
            continue;
        }
      }
      // With no fields in the input, a new empty response is created and returned rather than
      // null.
      if (obj == null)
      {
        UpdateProfileResponse profileResponse = new UpdateProfileResponse();
        ProtoBuf.ProtoReader.NoteObject((object) profileResponse, reader);
        obj = profileResponse;
      }
      return obj;
    }
  }
