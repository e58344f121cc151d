/*
 * Serializes several protocol message types to and from the protobuf wire format through
 * protobuf-net's ProtoReader and ProtoWriter. Each Read method loops over field headers until none
 * remain. It creates its target object only when needed, and it checks enum values against fixed
 * numeric ranges. Fields it does not know are kept as extension data. Each Write method first
 * rejects subclasses, then emits fields in field-number order, and some of them omit fields that
 * hold a default value. Nested messages are framed by a StartSubItem/EndSubItem token pair around
 * a call to the Write or Read overload for the nested type.
 */
using System;
#pragma warning disable 0168 // not used, CS0168
#pragma warning disable 1591 // missing doc comments, CS1591
#pragma warning disable 0612 // deprecated, CS0612
public sealed partial class PrecompiledSerializer : ProtoBuf.Meta.TypeModel {
	
	/// <summary>
	/// Fills a caller-supplied instance or, when obj is null, a new one, so the same method serves
	/// both fresh reads and merges into an existing object.
	/// </summary>
	static global::EvreRio.Net.Protocol.CDirectNotificationMessage Read(global::EvreRio.Net.Protocol.CDirectNotificationMessage obj, ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			// Creating the object inside the loop means an instance only appears once a field
			// header is read, and NoteObject registers it with the reader before any field is
			// assigned.
			if (obj == null)
			{
				obj = new global::EvreRio.Net.Protocol.CDirectNotificationMessage();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);
			}
			int value;
			switch (num)
			{
			case 1:
				value = reader.ReadInt32();
				// Only 1 to 13 are accepted for ResponseCodes. For example, a wire value of 0 or
				// 14 never reaches the field and goes to ThrowEnumException instead.
				if (value >= 1 && value <= 13)
				{
					obj.response = (global::EvreRio.Net.Protocol.ResponseCodes)value;
				}
				else
				{
					reader.ThrowEnumException(typeof(global::EvreRio.Net.Protocol.ResponseCodes), value);
				}
				break;
			case 2:
				value = reader.ReadInt32();
				if (value >= 1 && value <= 22)
				{
					obj.pushCode = (global::EvreRio.Net.Protocol.PushCodes)value;
				}
				else
				{
					reader.ThrowEnumException(typeof(global::EvreRio.Net.Protocol.PushCodes), value);
				}
				break;
			case 3:
				obj.pushTaskId = reader.ReadInt32();
				break;
			default:
				// Unrecognised field numbers are handed to AppendExtensionData rather than
				// skipped, so they can be written back out later by the matching
				// AppendExtensionData call on the writer.
				reader.AppendExtensionData(obj);
				break;
			}
		}
		// An empty message body yields no field headers, so this creates a default instance and
		// the caller never receives null.
		if (obj == null)
		{
			obj = new global::EvreRio.Net.Protocol.CDirectNotificationMessage();
			ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	static void Write(global::EvreRio.Net.Protocol.CGetProgress obj, ProtoBuf.ProtoWriter writer)
	{
		// Only the exact type is accepted. A derived instance goes to ThrowUnexpectedSubtype, and
		// a null obj would fail here with a NullReferenceException, so callers must pass an
		// instance.
		if (((object)obj).GetType() != typeof(global::EvreRio.Net.Protocol.CGetProgress))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::EvreRio.Net.Protocol.CGetProgress), ((object)obj).GetType());
		}
		global::EvreRio.Net.Protocol.ResponseCodes response = obj.response;
		// The response field is always emitted, whatever its value, unlike CLeaderboard below,
		// which omits one value.
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		int responseValue = (int)response;
		if (responseValue >= 1 && responseValue <= 13)
		{
			ProtoBuf.ProtoWriter.WriteInt32(responseValue, writer);
		}
		else
		{
			ProtoBuf.ProtoWriter.ThrowEnumException(writer, (object)response);
		}
		global::EvreRio.Net.Protocol.LocationProgress locationProgress = obj.locationProgress;
		// A null locationProgress writes nothing for field 2, so the reader leaves its own
		// locationProgress untouched.
		if (locationProgress != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)locationProgress, writer);
			Write(locationProgress, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		// Writes back any unknown fields that a Read of this object stored.
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}
	static global::EvreRio.Net.Protocol.CGetProgress Read(global::EvreRio.Net.Protocol.CGetProgress obj, ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				obj = new global::EvreRio.Net.Protocol.CGetProgress();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);
			}
			switch (num)
			{
			case 1:
			{
				int value = reader.ReadInt32();
				if (value >= 1 && value <= 13)
				{
					obj.response = (global::EvreRio.Net.Protocol.ResponseCodes)value;
				}
				else
				{
					reader.ThrowEnumException(typeof(global::EvreRio.Net.Protocol.ResponseCodes), value);
				}
				break;
			}
			case 2:
			{
				// The existing nested object is passed in, so a repeated field 2 merges into it
				// instead of replacing it. The result is assigned only when it is non-null.
				global::EvreRio.Net.Protocol.LocationProgress locationProgress = obj.locationProgress;
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
				global::EvreRio.Net.Protocol.LocationProgress readProgress = Read(locationProgress, reader);
				ProtoBuf.ProtoReader.EndSubItem(token, reader);
				if (readProgress != null)
				{
					obj.locationProgress = readProgress;
				}
				break;
			}
			default:
				reader.AppendExtensionData(obj);
				break;
			}
		}
		if (obj == null)
		{
			obj = new global::EvreRio.Net.Protocol.CGetProgress();
			ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	static void Write(global::EvreRio.Net.Protocol.CLeaderboard obj, ProtoBuf.ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(global::EvreRio.Net.Protocol.CLeaderboard))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::EvreRio.Net.Protocol.CLeaderboard), ((object)obj).GetType());
		}
		System.Collections.Generic.List<global::EvreRio.Net.Protocol.LeaderboardRecord> records = obj.records;
		if (records != null)
		{
			// The list enumerator is disposed in the finally block, so this happens even if a
			// nested Write throws part way through.
			System.Collections.Generic.List<global::EvreRio.Net.Protocol.LeaderboardRecord>.Enumerator enumerator = records.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					global::EvreRio.Net.Protocol.LeaderboardRecord current = enumerator.Current;
					ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)current, writer);
					Write(current, writer);
					ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
			finally
			{
				((System.IDisposable)enumerator).Dispose();
			}
		}
		global::EvreRio.Net.Protocol.ResponseCodes response = obj.response;
		int responseValue = (int)response;
		// A response of 11 writes no field 2 at all, so after a round trip the reader never
		// assigns obj.response for that value.
		if (responseValue != 11)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			if (responseValue >= 1 && responseValue <= 13)
			{
				ProtoBuf.ProtoWriter.WriteInt32(responseValue, writer);
			}
			else
			{
				ProtoBuf.ProtoWriter.ThrowEnumException(writer, (object)response);
			}
		}
		int playerPosition = obj.playerPosition;
		// Zero values of playerPosition and locationId are not written. A reader therefore sees
		// fields 3 and 4 only when they are non-zero.
		if (playerPosition != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(playerPosition, writer);
		}
		int locationId = obj.locationId;
		if (locationId != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(locationId, writer);
		}
		global::EvreRio.Net.Protocol.LeaderboardType type = obj.type;
		int typeValue = (int)type;
		// LeaderboardType is skipped when it equals 2, and otherwise must lie in 1 to 2. This
		// means only 1 is ever written, and any other value goes to ThrowEnumException.
		if (typeValue != 2)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
			if (typeValue >= 1 && typeValue <= 2)
			{
				ProtoBuf.ProtoWriter.WriteInt32(typeValue, writer);
			}
			else
			{
				ProtoBuf.ProtoWriter.ThrowEnumException(writer, (object)type);
			}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}
	static global::EvreRio.Net.Protocol.CLeaderboard Read(global::EvreRio.Net.Protocol.CLeaderboard obj, ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				obj = new global::EvreRio.Net.Protocol.CLeaderboard();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);
			}
			int value;
			switch (num)
			{
			case 1:
			{
				System.Collections.Generic.List<global::EvreRio.Net.Protocol.LeaderboardRecord> records = obj.records;
				if (records == null)
				{
					records = new System.Collections.Generic.List<global::EvreRio.Net.Protocol.LeaderboardRecord>();
				}
				// Consecutive repeated entries are read in one pass. TryReadFieldHeader continues
				// while the next header carries the same field number, and each entry is read into
				// a fresh LeaderboardRecord through default(...).
				int fieldNumber = reader.FieldNumber;
				do
				{
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
					global::EvreRio.Net.Protocol.LeaderboardRecord leaderboardRecord = Read(default(global::EvreRio.Net.Protocol.LeaderboardRecord), reader);
					ProtoBuf.ProtoReader.EndSubItem(token, reader);
					records.Add(leaderboardRecord);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				break;
			}
			case 2:
				value = reader.ReadInt32();
				if (value >= 1 && value <= 13)
				{
					obj.response = (global::EvreRio.Net.Protocol.ResponseCodes)value;
				}
				else
				{
					reader.ThrowEnumException(typeof(global::EvreRio.Net.Protocol.ResponseCodes), value);
				}
				break;
			case 3:
				obj.playerPosition = reader.ReadInt32();
				break;
			case 4:
				obj.locationId = reader.ReadInt32();
				break;
			case 5:
				value = reader.ReadInt32();
				if (value >= 1 && value <= 2)
				{
					obj.type = (global::EvreRio.Net.Protocol.LeaderboardType)value;
				}
				else
				{
					reader.ThrowEnumException(typeof(global::EvreRio.Net.Protocol.LeaderboardType), value);
				}
				break;
			default:
				reader.AppendExtensionData(obj);
				break;
			}
		}
		if (obj == null)
		{
			obj = new global::EvreRio.Net.Protocol.CLeaderboard();
			ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	/// <summary>
	/// A bare CollisionCodes value is written as field 1, accepting only 1 to 5.
	/// </summary>
	static void Write(global::EvreRio.Net.Protocol.CollisionCodes obj, ProtoBuf.ProtoWriter writer)
	{
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		int value = (int)obj;
		if (value >= 1 && value <= 5)
		{
			ProtoBuf.ProtoWriter.WriteInt32(value, writer);
		}
		else
		{
			ProtoBuf.ProtoWriter.ThrowEnumException(writer, (object)obj);
		}
	}

	/// <summary>
	/// Reads the enum as a raw int32 with no field-header loop. The starting value of result is
	/// default, and it changes only when the value lies in 1 to 5.
	/// </summary>
	static global::EvreRio.Net.Protocol.CollisionCodes Read(global::EvreRio.Net.Protocol.CollisionCodes obj, ProtoBuf.ProtoReader reader)
	{
		global::EvreRio.Net.Protocol.CollisionCodes result = default(global::EvreRio.Net.Protocol.CollisionCodes);
		int num = reader.ReadInt32();
		if (num >= 1 && num <= 5)
		{
			result = (global::EvreRio.Net.Protocol.CollisionCodes)num;
		}
		else
		{
			reader.ThrowEnumException(typeof(global::EvreRio.Net.Protocol.CollisionCodes), num);
		}
		return result;
	}

	static void Write(global::EvreRio.Net.Protocol.CompleteStatusRequest obj, ProtoBuf.ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(global::EvreRio.Net.Protocol.CompleteStatusRequest))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::EvreRio.Net.Protocol.CompleteStatusRequest), ((object)obj).GetType());
		}
		global::EvreRio.Net.Protocol.Signature signature = obj.signature;
		// A null signature is omitted entirely rather than written as an empty sub-message.
		if (signature != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)signature, writer);
			Write(signature, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		int maxLeaderboardSize = obj.maxLeaderboardSize;
		// maxLeaderboardSize is always written, even when it is zero, so field 2 is present in
		// every serialized CompleteStatusRequest.
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(maxLeaderboardSize, writer);
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}

}
