/*
 * Converts VerifyPurchaseResponse to and from protobuf wire fields, and supplies the TypeModel
 * hooks that route each known message type by a numeric key to its own Write and Read overloads.
 * GetKeyImpl turns a Type into its position in knownTypes, and the TypeModel base uses that key
 * when it calls Serialize or Deserialize, whose switches pick the matching overload. Write and
 * Read for VerifyPurchaseResponse must agree on field numbers and on the enum-to-integer tables,
 * because each side throws on a value outside its table. In Deserialize, keys 10, 25, 27, 29, 30,
 * 35, 36, 39 and 48 go through small helpers that handle a null incoming value before casting.
 */
using System;
using System.Collections;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class PrecompiledSerializer : TypeModel
{
   /// <summary>
   /// Writes field 1 (responseCode) and then field 2 (verificationResult) as varints, and then
   /// copies back any unknown fields kept from an earlier read. For example, responseCode Ok and
   /// verificationResult OK produce the bytes 0x08 0x0D 0x10 0x01.
   /// </summary>
   private static void Write(EvreRio.Net.Protocol.VerifyPurchaseResponse obj, ProtoBuf.ProtoWriter dest)
   {
      // The type check is exact, so an instance of a subclass throws here. This writer knows only
      // the two declared fields, and a subclass's extra members would otherwise be dropped without
      // notice.
      if(obj.GetType() != typeof(EvreRio.Net.Protocol.VerifyPurchaseResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(EvreRio.Net.Protocol.VerifyPurchaseResponse), obj.GetType());
      EvreRio.Net.Protocol.ResponseCodes val0 = obj.responseCode;
      // The header is written with no check for a default value, so both fields always appear on
      // the wire. Tag byte 0x08 comes from (1 << 3) | 0, with 0 being the varint wire type.
      ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
      // Each enum member is sent as an explicit number from 1 to 13 rather than its underlying
      // value. Read must use the same table, so changing one side without the other breaks round
      // trips.
      switch(val0)
      {
         case EvreRio.Net.Protocol.ResponseCodes.SignatureIsEmpty: ProtoWriter.WriteInt32(1, dest); break;
         case EvreRio.Net.Protocol.ResponseCodes.CanNotReadSignature: ProtoWriter.WriteInt32(2, dest); break;
         case EvreRio.Net.Protocol.ResponseCodes.DeviceNotExist: ProtoWriter.WriteInt32(3, dest); break;
         case EvreRio.Net.Protocol.ResponseCodes.NotValidSignature: ProtoWriter.WriteInt32(4, dest); break;
         case EvreRio.Net.Protocol.ResponseCodes.UserNotConnectedToGaia: ProtoWriter.WriteInt32(5, dest); break;
         case EvreRio.Net.Protocol.ResponseCodes.UserIdWasntFound: ProtoWriter.WriteInt32(6, dest); break;
         case EvreRio.Net.Protocol.ResponseCodes.EmailIsEmpty: ProtoWriter.WriteInt32(7, dest); break;
         case EvreRio.Net.Protocol.ResponseCodes.EmailAddressIsIncorrect: ProtoWriter.WriteInt32(8, dest); break;
         case EvreRio.Net.Protocol.ResponseCodes.UserNotFound: ProtoWriter.WriteInt32(9, dest); break;
         case EvreRio.Net.Protocol.ResponseCodes.WrongPassword: ProtoWriter.WriteInt32(10, dest); break;
         case EvreRio.Net.Protocol.ResponseCodes.OnCreateUserError: ProtoWriter.WriteInt32(11, dest); break;
         case EvreRio.Net.Protocol.ResponseCodes.PasswordIsEmpty: ProtoWriter.WriteInt32(12, dest); break;
         case EvreRio.Net.Protocol.ResponseCodes.Ok: ProtoWriter.WriteInt32(13, dest); break;
         // A value outside the thirteen named members, such as an integer cast to ResponseCodes,
         // throws instead of being written as a number the reader would reject.
         default: ProtoWriter.ThrowEnumException(dest, (object)val0); break;
      }
      EvreRio.Net.Protocol.InAppPurchaseVerificationCodes val1 = obj.verificationResult;
      // Field 2 gives tag byte 0x10, from (2 << 3) | 0.
      ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
      switch(val1)
      {
         // Unlike responseCode, this table starts at 0, so Error is encoded as zero and a zero on
         // the wire is a valid value for this field.
         case EvreRio.Net.Protocol.InAppPurchaseVerificationCodes.Error: ProtoWriter.WriteInt32(0, dest); break;
         case EvreRio.Net.Protocol.InAppPurchaseVerificationCodes.OK: ProtoWriter.WriteInt32(1, dest); break;
         case EvreRio.Net.Protocol.InAppPurchaseVerificationCodes.Retry: ProtoWriter.WriteInt32(2, dest); break;
         case EvreRio.Net.Protocol.InAppPurchaseVerificationCodes.Invalid: ProtoWriter.WriteInt32(3, dest); break;
         // Values outside Error, OK, Retry and Invalid throw before anything further is written
         // for this field.
         default: ProtoWriter.ThrowEnumException(dest, (object)val1); break;
      }
      // The cast needs VerifyPurchaseResponse to implement IExtensible. Fields that Read kept
      // because it did not recognise their numbers are written out again here, after the two known
      // fields.
      ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, dest);
   }
   /// <summary>
   /// Fills obj when the caller supplies one, or creates a new instance. The loop reads every field
   /// header until the end of the message. It always returns a non-null object, even for an empty
   /// message.
   /// </summary>
   private static EvreRio.Net.Protocol.VerifyPurchaseResponse Read(EvreRio.Net.Protocol.VerifyPurchaseResponse obj, ProtoBuf.ProtoReader source)
   {
      int num;
      // ReadFieldHeader returns zero or less once the current message is used up, which ends the
      // loop. Field order on the wire does not matter, because each number is handled on its own.
      while((num = source.ReadFieldHeader()) > 0)
      {
         switch(num)
         {
            case 1:
               // The instance is created only when the first field arrives and is registered with
               // the reader through NoteObject. A caller-supplied obj is updated in place instead.
               if(obj == null) ProtoReader.NoteObject(obj = new EvreRio.Net.Protocol.VerifyPurchaseResponse(), source);
               int responseValue = source.ReadInt32();
               // This is the reverse of the table in Write: wire 1 to 13 map to SignatureIsEmpty
               // through Ok. If field 1 appears twice, the later value overwrites the earlier one.
               switch(responseValue)
               {
                  case 1: obj.responseCode = EvreRio.Net.Protocol.ResponseCodes.SignatureIsEmpty; break;
                  case 2: obj.responseCode = EvreRio.Net.Protocol.ResponseCodes.CanNotReadSignature; break;
                  case 3: obj.responseCode = EvreRio.Net.Protocol.ResponseCodes.DeviceNotExist; break;
                  case 4: obj.responseCode = EvreRio.Net.Protocol.ResponseCodes.NotValidSignature; break;
                  case 5: obj.responseCode = EvreRio.Net.Protocol.ResponseCodes.UserNotConnectedToGaia; break;
                  case 6: obj.responseCode = EvreRio.Net.Protocol.ResponseCodes.UserIdWasntFound; break;
                  case 7: obj.responseCode = EvreRio.Net.Protocol.ResponseCodes.EmailIsEmpty; break;
                  case 8: obj.responseCode = EvreRio.Net.Protocol.ResponseCodes.EmailAddressIsIncorrect; break;
                  case 9: obj.responseCode = EvreRio.Net.Protocol.ResponseCodes.UserNotFound; break;
                  case 10: obj.responseCode = EvreRio.Net.Protocol.ResponseCodes.WrongPassword; break;
                  case 11: obj.responseCode = EvreRio.Net.Protocol.ResponseCodes.OnCreateUserError; break;
                  case 12: obj.responseCode = EvreRio.Net.Protocol.ResponseCodes.PasswordIsEmpty; break;
                  case 13: obj.responseCode = EvreRio.Net.Protocol.ResponseCodes.Ok; break;
                  // Any other number throws, including 0 and 14, so an older reader fails on a
                  // response code added later instead of keeping a placeholder.
                  default: source.ThrowEnumException(typeof(EvreRio.Net.Protocol.ResponseCodes), responseValue); break;
               }
               // Continue returns to the loop header to read the next field. The break statements
               // above only leave the inner enum switch.
               continue;
            case 2:
               if(obj == null) ProtoReader.NoteObject(obj = new EvreRio.Net.Protocol.VerifyPurchaseResponse(), source);
               int verificationValue = source.ReadInt32();
               // Wire 0 to 3 map to Error, OK, Retry and Invalid, matching the table in Write.
               switch(verificationValue)
               {
                  case 0: obj.verificationResult = EvreRio.Net.Protocol.InAppPurchaseVerificationCodes.Error; break;
                  case 1: obj.verificationResult = EvreRio.Net.Protocol.InAppPurchaseVerificationCodes.OK; break;
                  case 2: obj.verificationResult = EvreRio.Net.Protocol.InAppPurchaseVerificationCodes.Retry; break;
                  case 3: obj.verificationResult = EvreRio.Net.Protocol.InAppPurchaseVerificationCodes.Invalid; break;
                  // A number outside 0..3 throws, naming the enum type and the raw value received.
                  default: source.ThrowEnumException(typeof(EvreRio.Net.Protocol.InAppPurchaseVerificationCodes), verificationValue); break;
               }
               continue;
            default:
               // Field numbers other than 1 and 2 are stored in the object's extension data rather
               // than skipped, so Write can send them out again unchanged.
               if(obj == null) ProtoReader.NoteObject(obj = new EvreRio.Net.Protocol.VerifyPurchaseResponse(), source);
               source.AppendExtensionData((ProtoBuf.IExtensible)obj);
               continue;
         }
      }
      // An empty message, or one with no field headers at all, still yields a fresh instance. Its
      // fields are left at their defaults, because nothing assigns them.
      if(obj == null) ProtoReader.NoteObject(obj = new EvreRio.Net.Protocol.VerifyPurchaseResponse(), source);
      return obj;
   }

   /// <summary>
   /// The returned index is the key that Serialize and Deserialize switch on, so each case number
   /// below must equal the type's position in knownTypes. A type missing from the list gives -1.
   /// </summary>
   protected override int GetKeyImpl(Type type)
   {
      return ((IList)knownTypes).IndexOf(type);
   }
   protected override void Serialize(int key, object value, ProtoWriter dest)
   {
      // Each case casts value to the type at that key and calls the matching Write overload. A
      // wrong key/type pairing fails at the cast with an InvalidCastException.
      switch(key)
      {
         case 0: Write((EvreRio.Net.Protocol.AcceptAssignedPrizeRequest)value, dest); break;
         case 1: Write((EvreRio.Net.Protocol.ActiveObjectiveMsg)value, dest); break;
         case 2: Write((EvreRio.Net.Protocol.AdditionalNotificationInfo)value, dest); break;
         case 3: Write((EvreRio.Net.Protocol.AssignedPrizeMsg)value, dest); break;
         case 4: Write((EvreRio.Net.Protocol.CAddFriend)value, dest); break;
         case 5: Write((EvreRio.Net.Protocol.CBroadcastNotificationMessage)value, dest); break;
         case 6: Write((EvreRio.Net.Protocol.CCancelPushTaskMessage)value, dest); break;
         case 7: Write((EvreRio.Net.Protocol.CDirectNotificationMessage)value, dest); break;
         case 8: Write((EvreRio.Net.Protocol.CGetProgress)value, dest); break;
         case 9: Write((EvreRio.Net.Protocol.CLeaderboard)value, dest); break;
         case 10: Write((EvreRio.Net.Protocol.CollisionCodes)value, dest); break;
         case 11: Write((EvreRio.Net.Protocol.CompleteStatusRequest)value, dest); break;
         case 12: Write((EvreRio.Net.Protocol.CompleteStatusResponse)value, dest); break;
         case 13: Write((EvreRio.Net.Protocol.CRegister)value, dest); break;
         case 14: Write((EvreRio.Net.Protocol.CResponseCode)value, dest); break;
         case 15: Write((EvreRio.Net.Protocol.CSelectProfile)value, dest); break;
         case 16: Write((EvreRio.Net.Protocol.CSetCoins)value, dest); break;
         case 17: Write((EvreRio.Net.Protocol.CSubmitResults)value, dest); break;
         case 18: Write((EvreRio.Net.Protocol.CTime)value, dest); break;
         case 19: Write((EvreRio.Net.Protocol.CUpdateActiveOutfit)value, dest); break;
         case 20: Write((EvreRio.Net.Protocol.CUpdateOutfits)value, dest); break;
         case 21: Write((EvreRio.Net.Protocol.CUpdatePowerup)value, dest); break;
         case 22: Write((EvreRio.Net.Protocol.DailyRewardInfoMsg)value, dest); break;
         case 23: Write((EvreRio.Net.Protocol.DailyRewardInfoResponse)value, dest); break;
         case 24: Write((EvreRio.Net.Protocol.DeviceInfoMsg)value, dest); break;
         case 25: Write((EvreRio.Net.Protocol.DeviceType)value, dest); break;
         case 26: Write((EvreRio.Net.Protocol.GetNotAcceptedPrizesResponse)value, dest); break;
         case 27: Write((EvreRio.Net.Protocol.InAppPurchaseVerificationCodes)value, dest); break;
         case 28: Write((EvreRio.Net.Protocol.LeaderboardRecord)value, dest); break;
         case 29: Write((EvreRio.Net.Protocol.LeaderboardType)value, dest); break;
         case 30: Write((EvreRio.Net.Protocol.Location)value, dest); break;
         case 31: Write((EvreRio.Net.Protocol.LocationProgress)value, dest); break;
         case 32: Write((EvreRio.Net.Protocol.OpenLocationRequest)value, dest); break;
         case 33: Write((EvreRio.Net.Protocol.PlayerObjectiveMsg)value, dest); break;
         case 34: Write((EvreRio.Net.Protocol.Powerup)value, dest); break;
         case 35: Write((EvreRio.Net.Protocol.ProfileSelection)value, dest); break;
         case 36: Write((EvreRio.Net.Protocol.PushCodes)value, dest); break;
         case 37: Write((EvreRio.Net.Protocol.RegisterRequest)value, dest); break;
         case 38: Write((EvreRio.Net.Protocol.RegisterResponse)value, dest); break;
         case 39: Write((EvreRio.Net.Protocol.ResponseCodes)value, dest); break;
         case 40: Write((EvreRio.Net.Protocol.SAddFriends)value, dest); break;
         case 41: Write((EvreRio.Net.Protocol.SBroadcastNotificationMessage)value, dest); break;
         case 42: Write((EvreRio.Net.Protocol.SCancelPushTaskMessage)value, dest); break;
         case 43: Write((EvreRio.Net.Protocol.SDirectNotificationMessage)value, dest); break;
         case 44: Write((EvreRio.Net.Protocol.SGetProgress)value, dest); break;
         case 45: Write((EvreRio.Net.Protocol.Signature)value, dest); break;
         case 46: Write((EvreRio.Net.Protocol.SLeaderboard)value, dest); break;
         case 47: Write((EvreRio.Net.Protocol.SocialInfo)value, dest); break;
         case 48: Write((EvreRio.Net.Protocol.Socialization)value, dest); break;
         case 49: Write((EvreRio.Net.Protocol.SRegister)value, dest); break;
         case 50: Write((EvreRio.Net.Protocol.SSelectProfile)value, dest); break;
         case 51: Write((EvreRio.Net.Protocol.SSetCoins)value, dest); break;
         case 52: Write((EvreRio.Net.Protocol.SSubmitResults)value, dest); break;
         case 53: Write((EvreRio.Net.Protocol.STime)value, dest); break;
         case 54: Write((EvreRio.Net.Protocol.SUpdateActiveOutfit)value, dest); break;
         case 55: Write((EvreRio.Net.Protocol.SUpdateOutfits)value, dest); break;
         case 56: Write((EvreRio.Net.Protocol.SUpdatePowerup)value, dest); break;
         case 57: Write((EvreRio.Net.Protocol.SUpdateProfile)value, dest); break;
         case 58: Write((EvreRio.Net.Protocol.Time)value, dest); break;
         case 59: Write((EvreRio.Net.Protocol.TimeZone)value, dest); break;
         case 60: Write((EvreRio.Net.Protocol.UpdateDailyRewardInfoRequest)value, dest); break;
         case 61: Write((EvreRio.Net.Protocol.UpdateInfo)value, dest); break;
         case 62: Write((EvreRio.Net.Protocol.UpdateObjectivesRequest)value, dest); break;
         case 63: Write((EvreRio.Net.Protocol.UpdatePlayerObjectivesRequest)value, dest); break;
         case 64: Write((EvreRio.Net.Protocol.UpdateProfileResponse)value, dest); break;
         case 65: Write((EvreRio.Net.Protocol.UserProfileMsg)value, dest); break;
         case 66: Write((EvreRio.Net.Protocol.VerifyPurchaseRequest)value, dest); break;
         case 67: Write((EvreRio.Net.Protocol.VerifyPurchaseResponse)value, dest); break;
         // An unknown key, including -1 from GetKeyImpl, writes nothing and raises no error.
         default: break;
      }
   }
   protected override object Deserialize(int key, object value, ProtoReader source)
   {
      // Reference-type keys cast value directly, so a null value reaches Read as null and Read
      // creates a new object. The keys listed at 10, 25, 27, 29, 30, 35, 36, 39 and 48 use helpers
      // instead.
      switch(key)
      {
         case 0: return Read((EvreRio.Net.Protocol.AcceptAssignedPrizeRequest)value, source);
         case 1: return Read((EvreRio.Net.Protocol.ActiveObjectiveMsg)value, source);
         case 2: return Read((EvreRio.Net.Protocol.AdditionalNotificationInfo)value, source);
         case 3: return Read((EvreRio.Net.Protocol.AssignedPrizeMsg)value, source);
         case 4: return Read((EvreRio.Net.Protocol.CAddFriend)value, source);
         case 5: return Read((EvreRio.Net.Protocol.CBroadcastNotificationMessage)value, source);
         case 6: return Read((EvreRio.Net.Protocol.CCancelPushTaskMessage)value, source);
         case 7: return Read((EvreRio.Net.Protocol.CDirectNotificationMessage)value, source);
         case 8: return Read((EvreRio.Net.Protocol.CGetProgress)value, source);
         case 9: return Read((EvreRio.Net.Protocol.CLeaderboard)value, source);
         // The helper turns a null value into default(CollisionCodes) before calling Read, so no
         // cast of null is attempted.
         case 10: return PrecompiledSerializer._10(value, source);
         case 11: return Read((EvreRio.Net.Protocol.CompleteStatusRequest)value, source);
         case 12: return Read((EvreRio.Net.Protocol.CompleteStatusResponse)value, source);
         case 13: return Read((EvreRio.Net.Protocol.CRegister)value, source);
         case 14: return Read((EvreRio.Net.Protocol.CResponseCode)value, source);
         case 15: return Read((EvreRio.Net.Protocol.CSelectProfile)value, source);
         case 16: return Read((EvreRio.Net.Protocol.CSetCoins)value, source);
         case 17: return Read((EvreRio.Net.Protocol.CSubmitResults)value, source);
         case 18: return Read((EvreRio.Net.Protocol.CTime)value, source);
         case 19: return Read((EvreRio.Net.Protocol.CUpdateActiveOutfit)value, source);
         case 20: return Read((EvreRio.Net.Protocol.CUpdateOutfits)value, source);
         case 21: return Read((EvreRio.Net.Protocol.CUpdatePowerup)value, source);
         case 22: return Read((EvreRio.Net.Protocol.DailyRewardInfoMsg)value, source);
         case 23: return Read((EvreRio.Net.Protocol.DailyRewardInfoResponse)value, source);
         case 24: return Read((EvreRio.Net.Protocol.DeviceInfoMsg)value, source);
         case 25: return PrecompiledSerializer._25(value, source);
         case 26: return Read((EvreRio.Net.Protocol.GetNotAcceptedPrizesResponse)value, source);
         case 27: return PrecompiledSerializer._27(value, source);
         case 28: return Read((EvreRio.Net.Protocol.LeaderboardRecord)value, source);
         case 29: return PrecompiledSerializer._29(value, source);
         case 30: return PrecompiledSerializer._30(value, source);
         case 31: return Read((EvreRio.Net.Protocol.LocationProgress)value, source);
         case 32: return Read((EvreRio.Net.Protocol.OpenLocationRequest)value, source);
         case 33: return Read((EvreRio.Net.Protocol.PlayerObjectiveMsg)value, source);
         case 34: return Read((EvreRio.Net.Protocol.Powerup)value, source);
         case 35: return PrecompiledSerializer._35(value, source);
         case 36: return PrecompiledSerializer._36(value, source);
         case 37: return Read((EvreRio.Net.Protocol.RegisterRequest)value, source);
         case 38: return Read((EvreRio.Net.Protocol.RegisterResponse)value, source);
         case 39: return PrecompiledSerializer._39(value, source);
         case 40: return Read((EvreRio.Net.Protocol.SAddFriends)value, source);
         case 41: return Read((EvreRio.Net.Protocol.SBroadcastNotificationMessage)value, source);
         case 42: return Read((EvreRio.Net.Protocol.SCancelPushTaskMessage)value, source);
         case 43: return Read((EvreRio.Net.Protocol.SDirectNotificationMessage)value, source);
         case 44: return Read((EvreRio.Net.Protocol.SGetProgress)value, source);
         case 45: return Read((EvreRio.Net.Protocol.Signature)value, source);
         case 46: return Read((EvreRio.Net.Protocol.SLeaderboard)value, source);
         case 47: return Read((EvreRio.Net.Protocol.SocialInfo)value, source);
         case 48: return PrecompiledSerializer._48(value, source);
         case 49: return Read((EvreRio.Net.Protocol.SRegister)value, source);
         case 50: return Read((EvreRio.Net.Protocol.SSelectProfile)value, source);
         case 51: return Read((EvreRio.Net.Protocol.SSetCoins)value, source);
         case 52: return Read((EvreRio.Net.Protocol.SSubmitResults)value, source);
         case 53: return Read((EvreRio.Net.Protocol.STime)value, source);
         case 54: return Read((EvreRio.Net.Protocol.SUpdateActiveOutfit)value, source);
         case 55: return Read((EvreRio.Net.Protocol.SUpdateOutfits)value, source);
         case 56: return Read((EvreRio.Net.Protocol.SUpdatePowerup)value, source);
         case 57: return Read((EvreRio.Net.Protocol.SUpdateProfile)value, source);
         case 58: return Read((EvreRio.Net.Protocol.Time)value, source);
         case 59: return Read((EvreRio.Net.Protocol.TimeZone)value, source);
         case 60: return Read((EvreRio.Net.Protocol.UpdateDailyRewardInfoRequest)value, source);
         case 61: return Read((EvreRio.Net.Protocol.UpdateInfo)value, source);
         case 62: return Read((EvreRio.Net.Protocol.UpdateObjectivesRequest)value, source);
         case 63: return Read((EvreRio.Net.Protocol.UpdatePlayerObjectivesRequest)value, source);
         case 64: return Read((EvreRio.Net.Protocol.UpdateProfileResponse)value, source);
         case 65: return Read((EvreRio.Net.Protocol.UserProfileMsg)value, source);
         case 66: return Read((EvreRio.Net.Protocol.VerifyPurchaseRequest)value, source);
         case 67: return Read((EvreRio.Net.Protocol.VerifyPurchaseResponse)value, source);
         // An unrecognised key returns null instead of throwing, so callers receive no object for
         // types outside this table.
         default: return null;
      }
   }


   /// <summary>
   /// Unboxing null to a struct or enum type throws, so when value is null each helper passes
   /// default(T) to Read instead. Otherwise it casts value and passes it on. The result is boxed
   /// back to object for Deserialize.
   /// </summary>
   internal static object _10(object value, ProtoBuf.ProtoReader source) { return value == null ? (object)Read(default(EvreRio.Net.Protocol.CollisionCodes), source) : Read((EvreRio.Net.Protocol.CollisionCodes)value, source); }
   internal static object _25(object value, ProtoBuf.ProtoReader source) { return value == null ? (object)Read(default(EvreRio.Net.Protocol.DeviceType), source) : Read((EvreRio.Net.Protocol.DeviceType)value, source); }
   internal static object _27(object value, ProtoBuf.ProtoReader source) { return value == null ? (object)Read(default(EvreRio.Net.Protocol.InAppPurchaseVerificationCodes), source) : Read((EvreRio.Net.Protocol.InAppPurchaseVerificationCodes)value, source); }
   internal static object _29(object value, ProtoBuf.ProtoReader source) { return value == null ? (object)Read(default(EvreRio.Net.Protocol.LeaderboardType), source) : Read((EvreRio.Net.Protocol.LeaderboardType)value, source); }
   internal static object _30(object value, ProtoBuf.ProtoReader source) { return value == null ? (object)Read(default(EvreRio.Net.Protocol.Location), source) : Read((EvreRio.Net.Protocol.Location)value, source); }
   internal static object _35(object value, ProtoBuf.ProtoReader source) { return value == null ? (object)Read(default(EvreRio.Net.Protocol.ProfileSelection), source) : Read((EvreRio.Net.Protocol.ProfileSelection)value, source); }
   internal static object _36(object value, ProtoBuf.ProtoReader source) { return value == null ? (object)Read(default(EvreRio.Net.Protocol.PushCodes), source) : Read((EvreRio.Net.Protocol.PushCodes)value, source); }
   internal static object _39(object value, ProtoBuf.ProtoReader source) { return value == null ? (object)Read(default(EvreRio.Net.Protocol.ResponseCodes), source) : Read((EvreRio.Net.Protocol.ResponseCodes)value, source); }
   /// <summary>
   /// Same null-to-default handling as the helpers above, here for Socialization at key 48.
   /// </summary>
   internal static object _48(object value, ProtoBuf.ProtoReader source) { return value == null ? (object)Read(default(EvreRio.Net.Protocol.Socialization), source) : Read((EvreRio.Net.Protocol.Socialization)value, source); }
}
