/*
 * Protobuf encode and decode routines for two messages, UserProfileMsg and VerifyPurchaseRequest,
 * inside a TypeModel subclass split over several partial files. Each Write emits known fields in
 * ascending field-number order through protobuf-net's ProtoWriter. It hands each nested message to
 * the Write overload for its type, between StartSubItem and EndSubItem, which frames it as a
 * length-delimited value. Each Read loops over field headers until the reader reports the end of
 * the current message, creates its target on demand, and sends nested messages to the matching
 * Read overloads inside the same token pairing. Unknown field numbers are kept as extension data
 * in both directions, and DeviceType values are checked against the 1 to 6 range on write and
 * read.
 */
using System.Collections.Generic;
using EvreRio.Net.Protocol;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class PrecompiledSerializer : TypeModel {
    /// <summary>
    /// Inclusive bounds of the DeviceType values that both writers and both readers accept.
    /// Anything outside, such as 0 or 7, goes to ThrowEnumException. In the profile,
    /// FirstDeviceType is also the value that is left off the wire.
    /// </summary>
    private const int FirstDeviceType = 1;
    private const int LastDeviceType = 6;

    /// <summary>
    /// Null lists are skipped entirely. Each element of a non-null list gets its own header, which
    /// is the unpacked repeated encoding. Fields 1 (playerId) and 12 (coins) are written
    /// unconditionally, so a zero still costs a tag byte and a value byte.
    /// </summary>
    private static void Write(UserProfileMsg profile, ProtoWriter writer) {
        // The exact runtime type is compared, so an instance of a derived class is handed to
        // ThrowUnexpectedSubtype, because this writer emits only UserProfileMsg's own fields.
        if (profile.GetType() != typeof(UserProfileMsg)) {
            ThrowUnexpectedSubtype(typeof(UserProfileMsg), profile.GetType());
        }
        SubItemToken token;

        // The tag for field 1 with wire type Variant encodes as (1 << 3) | 0 = 8.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(profile.playerId, writer);

        if (profile.openedLocations != null) {
            foreach (int location in profile.openedLocations) {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(location, writer);
            }
        }

        if (profile.notAcceptedPrizes != null) {
            foreach (AssignedPrizeMsg prize in profile.notAcceptedPrizes) {
                // The tag here is (3 << 3) | 2 = 26. The token links StartSubItem to its
                // EndSubItem, which completes the length prefix after the nested Write has run.
                // Each element's pair must close before the next field starts, or the framing of
                // the nested message is wrong.
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                token = ProtoWriter.StartSubItem(prize, writer);
                Write(prize, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }

        if (profile.socialInfo != null) {
            foreach (SocialInfo social in profile.socialInfo) {
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                token = ProtoWriter.StartSubItem(social, writer);
                Write(social, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }

        DeviceType deviceType = profile.deviceType;
        // Device type 1 is not written. Bytes without field 5 therefore leave deviceType as the
        // UserProfileMsg instance already holds it when read. For a value outside 1 to 6, the
        // header is written before ThrowEnumException is reached.
        if (deviceType != (DeviceType)FirstDeviceType) {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            if (deviceType >= (DeviceType)FirstDeviceType && deviceType <= (DeviceType)LastDeviceType) {
                ProtoWriter.WriteInt32((int)deviceType, writer);
            } else {
                ProtoWriter.ThrowEnumException(writer, deviceType);
            }
        }

        // IsNullOrEmpty drops an empty deviceName, so after a round trip an empty name and an
        // unset one look the same. The same holds for outfits and activeOutfit below.
        if (!string.IsNullOrEmpty(profile.deviceName)) {
            ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
            ProtoWriter.WriteString(profile.deviceName, writer);
        }

        if (profile.activeObjectives != null) {
            foreach (ActiveObjectiveMsg objective in profile.activeObjectives) {
                ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
                token = ProtoWriter.StartSubItem(objective, writer);
                Write(objective, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }

        if (profile.completedObjectives != null) {
            // Each objective id string gets its own tag, (8 << 3) | 2 = 66.
            foreach (string objectiveId in profile.completedObjectives) {
                ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
                ProtoWriter.WriteString(objectiveId, writer);
            }
        }

        if (!string.IsNullOrEmpty(profile.outfits)) {
            ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
            ProtoWriter.WriteString(profile.outfits, writer);
        }

        if (!string.IsNullOrEmpty(profile.activeOutfit)) {
            ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
            ProtoWriter.WriteString(profile.activeOutfit, writer);
        }

        if (profile.powerups != null) {
            foreach (Powerup powerup in profile.powerups) {
                ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
                token = ProtoWriter.StartSubItem(powerup, writer);
                Write(powerup, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }

        ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
        ProtoWriter.WriteInt32(profile.coins, writer);

        if (profile.locationProgress != null) {
            foreach (LocationProgress progress in profile.locationProgress) {
                ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
                token = ProtoWriter.StartSubItem(progress, writer);
                Write(progress, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }

        // This is a single nested message, written at most once and only when present.
        DailyRewardInfoMsg dailyReward = profile.dailyRewardInfo;
        if (dailyReward != null) {
            ProtoWriter.WriteFieldHeader(14, WireType.String, writer);
            token = ProtoWriter.StartSubItem(dailyReward, writer);
            Write(dailyReward, writer);
            ProtoWriter.EndSubItem(token, writer);
        }

        if (profile.objectives != null) {
            foreach (PlayerObjectiveMsg objective in profile.objectives) {
                ProtoWriter.WriteFieldHeader(15, WireType.String, writer);
                token = ProtoWriter.StartSubItem(objective, writer);
                Write(objective, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }

        // Unknown fields that Read's default branch stored are written after the known ones, so
        // they survive a read-then-write pass.
        ProtoWriter.AppendExtensionData(profile, writer);
    }

    /// <summary>
    /// When given an existing profile, this merges into it. Scalars and strings overwrite, repeated
    /// fields append to the existing lists, and field 14 merges into the existing dailyRewardInfo.
    /// With null input, the object is created on the first field header and registered with
    /// NoteObject right after creation.
    /// </summary>
    private static UserProfileMsg Read(UserProfileMsg profile, ProtoReader reader) {
        int field;
        // ReadFieldHeader returns 0 at the end of the stream or of the current sub-item, which
        // ends the loop.
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (profile == null) {
                profile = new UserProfileMsg();
                ProtoReader.NoteObject(profile, reader);
            }
            SubItemToken token;
            int fieldNumber;
            switch (field) {
                case 1:
                    profile.playerId = reader.ReadInt32();
                    break;
                case 2: {
                    List<int> locations = profile.openedLocations ?? new List<int>();
                    // Wire type String here means the packed form, a single length-delimited block
                    // of varints. Example: values 3 and 5 arrive as tag 18, length 2, then bytes 3
                    // and 5. HasSubValue keeps reading until that length is consumed.
                    if (reader.WireType == WireType.String) {
                        token = ProtoReader.StartSubItem(reader);
                        while (ProtoReader.HasSubValue(WireType.Variant, reader)) {
                            locations.Add(reader.ReadInt32());
                        }
                        ProtoReader.EndSubItem(token, reader);
                    } else {
                        // This is the unpacked form, whose first header is already read.
                        // TryReadFieldHeader consumes the next header only if it carries the same
                        // field number. A run of consecutive field 2 entries is therefore read in
                        // one pass, and any other header is left for the outer loop.
                        fieldNumber = reader.FieldNumber;
                        do {
                            locations.Add(reader.ReadInt32());
                        } while (reader.TryReadFieldHeader(fieldNumber));
                    }
                    break;
                }
                case 3: {
                    List<AssignedPrizeMsg> prizes = profile.notAcceptedPrizes ?? new List<AssignedPrizeMsg>();
                    // The same run-collecting loop is used for nested messages. Each element is
                    // read into a fresh instance inside its own sub-item, so its length limit
                    // stops the nested Read at the element's end.
                    fieldNumber = reader.FieldNumber;
                    do {
                        token = ProtoReader.StartSubItem(reader);
                        AssignedPrizeMsg prize = Read((AssignedPrizeMsg)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        prizes.Add(prize);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 4: {
                    List<SocialInfo> socials = profile.socialInfo ?? new List<SocialInfo>();
                    fieldNumber = reader.FieldNumber;
                    do {
                        token = ProtoReader.StartSubItem(reader);
                        SocialInfo social = Read((SocialInfo)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        socials.Add(social);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 5: {
                    int rawDeviceType = reader.ReadInt32();
                    // This mirrors the writer's range check. A stored 0 or 7 raises
                    // ThrowEnumException instead of being cast to an undefined enum value.
                    if (rawDeviceType < FirstDeviceType || rawDeviceType > LastDeviceType) {
                        reader.ThrowEnumException(typeof(DeviceType), rawDeviceType);
                    }
                    profile.deviceType = (DeviceType)rawDeviceType;
                    break;
                }
                case 6: {
                    string deviceName = reader.ReadString();
                    // If ReadString returns null, the deviceName already on the instance stays in
                    // place.
                    if (deviceName != null) {
                        profile.deviceName = deviceName;
                    }
                    break;
                }
                case 7: {
                    List<ActiveObjectiveMsg> activeObjectives = profile.activeObjectives ?? new List<ActiveObjectiveMsg>();
                    fieldNumber = reader.FieldNumber;
                    do {
                        token = ProtoReader.StartSubItem(reader);
                        ActiveObjectiveMsg objective = Read((ActiveObjectiveMsg)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        activeObjectives.Add(objective);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 8: {
                    List<string> completed = profile.completedObjectives ?? new List<string>();
                    fieldNumber = reader.FieldNumber;
                    do {
                        completed.Add(reader.ReadString());
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 9: {
                    string outfits = reader.ReadString();
                    if (outfits != null) {
                        profile.outfits = outfits;
                    }
                    break;
                }
                case 10: {
                    string activeOutfit = reader.ReadString();
                    if (activeOutfit != null) {
                        profile.activeOutfit = activeOutfit;
                    }
                    break;
                }
                case 11: {
                    List<Powerup> powerups = profile.powerups ?? new List<Powerup>();
                    fieldNumber = reader.FieldNumber;
                    do {
                        token = ProtoReader.StartSubItem(reader);
                        Powerup powerup = Read((Powerup)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        powerups.Add(powerup);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 12:
                    profile.coins = reader.ReadInt32();
                    break;
                case 13: {
                    List<LocationProgress> progressList = profile.locationProgress ?? new List<LocationProgress>();
                    fieldNumber = reader.FieldNumber;
                    do {
                        token = ProtoReader.StartSubItem(reader);
                        LocationProgress progress = Read((LocationProgress)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        progressList.Add(progress);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 14: {
                    token = ProtoReader.StartSubItem(reader);
                    // Passing the existing dailyRewardInfo lets repeated occurrences of field 14
                    // merge into one object instead of replacing it.
                    DailyRewardInfoMsg dailyReward = Read(profile.dailyRewardInfo, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (dailyReward != null) {
                        profile.dailyRewardInfo = dailyReward;
                    }
                    break;
                }
                case 15: {
                    List<PlayerObjectiveMsg> objectives = profile.objectives ?? new List<PlayerObjectiveMsg>();
                    fieldNumber = reader.FieldNumber;
                    do {
                        token = ProtoReader.StartSubItem(reader);
                        PlayerObjectiveMsg objective = Read((PlayerObjectiveMsg)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        objectives.Add(objective);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    break;
                }
                default:
                    // Any other field number, 16 and above included, is stored as extension data
                    // on profile, and Write later emits it again.
                    reader.AppendExtensionData(profile);
                    break;
            }
        }
        // This runs when null input meets a message with no fields at all. An instance is still
        // created and noted, so the method does not return null.
        if (profile == null) {
            profile = new UserProfileMsg();
            ProtoReader.NoteObject(profile, reader);
        }
        return profile;
    }

    /// <summary>
    /// Unlike the profile writer, this always writes field 2 (deviceType), even when it is 1. The
    /// strings use a plain null test, so an empty productId or transactionId is still written as a
    /// zero-length value.
    /// </summary>
    private static void Write(VerifyPurchaseRequest request, ProtoWriter writer) {
        if (request.GetType() != typeof(VerifyPurchaseRequest)) {
            ThrowUnexpectedSubtype(typeof(VerifyPurchaseRequest), request.GetType());
        }

        Signature signature = request.signature;
        if (signature != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            // The signature is framed as a length-delimited sub-item by the same token pairing
            // used for the profile's nested messages.
            SubItemToken token = ProtoWriter.StartSubItem(signature, writer);
            Write(signature, writer);
            ProtoWriter.EndSubItem(token, writer);
        }

        DeviceType deviceType = request.deviceType;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        if (deviceType >= (DeviceType)FirstDeviceType && deviceType <= (DeviceType)LastDeviceType) {
            ProtoWriter.WriteInt32((int)deviceType, writer);
        } else {
            ProtoWriter.ThrowEnumException(writer, deviceType);
        }

        if (request.productId != null) {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(request.productId, writer);
        }

        if (request.transactionId != null) {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(request.transactionId, writer);
        }

        ProtoWriter.AppendExtensionData(request, writer);
    }

    /// <summary>
    /// This uses the same merge and create-on-first-field scheme as the profile reader. Fields 3
    /// and 4 overwrite earlier values when they repeat.
    /// </summary>
    private static VerifyPurchaseRequest Read(VerifyPurchaseRequest request, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (request == null) {
                request = new VerifyPurchaseRequest();
                ProtoReader.NoteObject(request, reader);
            }
            switch (field) {
                case 1: {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // Passing the current signature lets its Read merge into it. A null result
                    // keeps the field unchanged.
                    Signature signature = Read(request.signature, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (signature != null) {
                        request.signature = signature;
                    }
                    break;
                }
                case 2: {
                    int rawDeviceType = reader.ReadInt32();
                    if (rawDeviceType < FirstDeviceType || rawDeviceType > LastDeviceType) {
                        reader.ThrowEnumException(typeof(DeviceType), rawDeviceType);
                    }
                    request.deviceType = (DeviceType)rawDeviceType;
                    break;
                }
                case 3: {
                    string productId = reader.ReadString();
                    if (productId != null) {
                        request.productId = productId;
                    }
                    break;
                }
                case 4: {
                    string transactionId = reader.ReadString();
                    if (transactionId != null) {
                        request.transactionId = transactionId;
                    }
                    break;
                }
                default:
                    // Unrecognised field numbers are stored as extension data so the request Write
                    // can emit them again.
                    reader.AppendExtensionData(request);
                    break;
            }
        }
        // Empty input with no request supplied still yields a new, noted VerifyPurchaseRequest.
        if (request == null) {
            request = new VerifyPurchaseRequest();
            ProtoReader.NoteObject(request, reader);
        }
        return request;
    }
}
