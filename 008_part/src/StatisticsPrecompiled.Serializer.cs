/*
 * Serializes three statistics protocol message types to and from protobuf binary format by
 * overriding protobuf-net's TypeModel directly, with no reflection. GetKeyImpl turns a Type into
 * an index in knownTypes, and Serialize and Deserialize use that index to pick a typed Write or
 * Read. The messages nest: a SubmitStatisticsRequest holds EventLog entries in field 1, and each
 * EventLog holds EventItem entries in field 2. Each entry is written as a length-prefixed
 * sub-message. On reading, each message object is created the first time a field arrives, and
 * fields this model does not know are kept as extension data.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;
using System.Security;
using System.Reflection.Emit;

public sealed class StatisticsSerializer : TypeModel
{
    /// <summary>
    /// A type's position in this array is its key. The case numbers in Serialize and Deserialize
    /// depend on this order, so reordering or inserting entries without changing those switches
    /// sends values to the wrong Write or Read.
    /// </summary>
    private readonly Type[] knownTypes;
    public StatisticsSerializer() {
        knownTypes = new Type[]
        {
            typeof (global::Elsarex.Statistics.Protocol.EventItem),
            typeof (global::Elsarex.Statistics.Protocol.EventLog),
            typeof (global::Elsarex.Statistics.Protocol.SubmitStatisticsRequest)
        };
    }

    /// <summary>
    /// Field 1 is written every time. Fields 2 and 3 are written only when their Specified flags
    /// are set. Unknown fields kept from an earlier read are appended last, so they survive a
    /// read-then-write round trip.
    /// </summary>
    private static void Write(global::Elsarex.Statistics.Protocol.EventItem obj, ProtoWriter writer)
    {
        // Only the exact type is accepted. A subclass instance is rejected because this model
        // defines no subtypes, and writing it as the base type would silently drop its extra
        // state.
        if((object)obj.GetType() != (object)typeof(global::Elsarex.Statistics.Protocol.EventItem)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Elsarex.Statistics.Protocol.EventItem), obj.GetType());
        // timestamp
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        {
            // The value is written as a signed 64-bit varint. A negative value therefore takes the
            // full ten bytes, while small positive values take one or two.
            long tmpval = (long)obj.timestamp;
            ProtoWriter.WriteInt64(tmpval, writer);
        }
        // Presence is decided by the flag, not by the value. A flag set with a null string writes
        // nothing for field 2.
        if (obj.stringValueSpecified)
        {
            {
                string tmpval = obj.stringValue;
                if (tmpval == null) {}
                else
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    ProtoWriter.WriteString(tmpval, writer);
                }
            }
        }
        if (obj.numericValueSpecified)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            {
                long tmpval = (long)obj.numericValue;
                ProtoWriter.WriteInt64(tmpval, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// The loop reads field headers until ReadFieldHeader returns 0, which marks the end of the
    /// message or of the current sub-item. If a field number repeats, the last value read wins.
    /// Every branch first makes sure obj exists and registers a new instance with the reader
    /// through NoteObject.
    /// </summary>
    private static global::Elsarex.Statistics.Protocol.EventItem Read(global::Elsarex.Statistics.Protocol.EventItem obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                // An unrecognised field number is not skipped. It is stored as extension data on
                // the object, so the Write method can emit it again.
                default:
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Elsarex.Statistics.Protocol.EventItem(), reader);
                    }
                    reader.AppendExtensionData(obj);
                    break;
                case 1:
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Elsarex.Statistics.Protocol.EventItem(), reader);
                    }
                    {
                        global::Elsarex.Statistics.Protocol.EventItem typedInst1 = obj;
                        long tmpval = reader.ReadInt64();
                        typedInst1.timestamp = tmpval;
                    }
                    break;
                case 2:
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Elsarex.Statistics.Protocol.EventItem(), reader);
                    }
                    {
                        global::Elsarex.Statistics.Protocol.EventItem typedInst1 = obj;
                        string tmpval = reader.ReadString();
                        if (tmpval != null)
                        {
                            typedInst1.stringValue = tmpval;
                        }
                    }
                    // Setting the flag here makes a field that was read come back out on the next
                    // Write. An item decoded without field 2 keeps whatever flag value it already
                    // had.
                    obj.stringValueSpecified = true;
                    break;
                case 3:
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Elsarex.Statistics.Protocol.EventItem(), reader);
                    }
                    {
                        global::Elsarex.Statistics.Protocol.EventItem typedInst1 = obj;
                        long tmpval = reader.ReadInt64();
                        typedInst1.numericValue = tmpval;
                    }
                    obj.numericValueSpecified = true;
                    break;
            }
        // An empty message or sub-item has no fields, so the loop never creates an object. This
        // fallback means the caller still gets a fresh instance instead of null.
        if (obj == null)
        {
            ProtoReader.NoteObject(obj = new global::Elsarex.Statistics.Protocol.EventItem(), reader);
        }
        return obj;
    }
    /// <summary>
    /// The event code goes into field 1 only when it is non-null. Each list element becomes its own
    /// field 2 record rather than one packed block.
    /// </summary>
    private static void Write(global::Elsarex.Statistics.Protocol.EventLog obj, ProtoWriter writer)
    {
        if((object)obj.GetType() != (object)typeof(global::Elsarex.Statistics.Protocol.EventLog)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Elsarex.Statistics.Protocol.EventLog), obj.GetType());
        // eventCode
        if (obj.eventCode != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            {
                string tmpval = obj.eventCode;
                if (tmpval == null) {}
                else
                {
                    ProtoWriter.WriteString(tmpval, writer);
                }
            }
        }
        // grouped array items
        if (obj.items != null)
        {
            List<global::Elsarex.Statistics.Protocol.EventItem> items1 = obj.items;
            foreach (global::Elsarex.Statistics.Protocol.EventItem items2 in items1)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                // StartSubItem and EndSubItem must be paired around the nested Write. Together
                // they frame the element's bytes as one length-delimited value under the field 2
                // header just written.
                SubItemToken token = ProtoWriter.StartSubItem(items2, writer);
                    Write(items2, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// This follows the same lazy-creation and extension-data pattern as the EventItem reader. Case
    /// 2 also collects a run of list elements.
    /// </summary>
    private static global::Elsarex.Statistics.Protocol.EventLog Read(global::Elsarex.Statistics.Protocol.EventLog obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                default:
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Elsarex.Statistics.Protocol.EventLog(), reader);
                    }
                    reader.AppendExtensionData(obj);
                    break;
                case 1:
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Elsarex.Statistics.Protocol.EventLog(), reader);
                    }
                    {
                        global::Elsarex.Statistics.Protocol.EventLog typedInst1 = obj;
                        string tmpval = reader.ReadString();
                        if (tmpval != null)
                        {
                            typedInst1.eventCode = tmpval;
                        }
                    }
                    break;
                case 2:
                    {
                        if (obj == null)
                        {
                            ProtoReader.NoteObject(obj = new global::Elsarex.Statistics.Protocol.EventLog(), reader);
                        }
                        List<global::Elsarex.Statistics.Protocol.EventItem> items = obj.items;
                        if (items == null) {
                            items = new List<global::Elsarex.Statistics.Protocol.EventItem>();
                        }
                        // This remembers the current field number so the do-while keeps consuming
                        // consecutive records of the same field. For example, headers 2, 2, 2, 1
                        // read three items in one pass, and the field 1 header is left for the
                        // outer loop. A field 2 that comes later re-enters this case.
                        int _idx = reader.FieldNumber;
                        do
                        {
                            List<global::Elsarex.Statistics.Protocol.EventItem> typedInst1 = items;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // Passing null makes the nested Read build a fresh EventItem for each
                            // element instead of reusing one. The sub-item token limits that Read
                            // to the element's own bytes.
                            global::Elsarex.Statistics.Protocol.EventItem tmpfoo = Read((global::Elsarex.Statistics.Protocol.EventItem)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            typedInst1.Add(tmpfoo);
                        } while (reader.TryReadFieldHeader(_idx));
                    }
                    break;
            }
        if (obj == null)
        {
            ProtoReader.NoteObject(obj = new global::Elsarex.Statistics.Protocol.EventLog(), reader);
        }
        return obj;
    }
    /// <summary>
    /// Every non-null eventLogs entry is written as a separate field 1 sub-message. Each EventLog
    /// is encoded recursively through the EventLog Write overload. A null list writes no field 1 at
    /// all.
    /// </summary>
    private static void Write(global::Elsarex.Statistics.Protocol.SubmitStatisticsRequest obj, ProtoWriter writer)
    {
        if((object)obj.GetType() != (object)typeof(global::Elsarex.Statistics.Protocol.SubmitStatisticsRequest)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Elsarex.Statistics.Protocol.SubmitStatisticsRequest), obj.GetType());
        // Grouped array eventLogs
        if (obj.eventLogs != null)
        {
            List<global::Elsarex.Statistics.Protocol.EventLog> eventLogs1 = obj.eventLogs;
            foreach (global::Elsarex.Statistics.Protocol.EventLog eventLogs2 in eventLogs1)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(eventLogs2, writer);
                    Write(eventLogs2, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Field 1 repeats are gathered in a single do-while run. Each EventLog element is decoded by
    /// the EventLog Read inside its own sub-item bounds. All other fields go to extension data.
    /// </summary>
    private static global::Elsarex.Statistics.Protocol.SubmitStatisticsRequest Read(global::Elsarex.Statistics.Protocol.SubmitStatisticsRequest obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                default:
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Elsarex.Statistics.Protocol.SubmitStatisticsRequest(), reader);
                    }
                    reader.AppendExtensionData(obj);
                    break;
                case 1:
                    {
                        if (obj == null)
                        {
                            ProtoReader.NoteObject(obj = new global::Elsarex.Statistics.Protocol.SubmitStatisticsRequest(), reader);
                        }
                        List<global::Elsarex.Statistics.Protocol.EventLog> eventLogs = obj.eventLogs;
                        if (eventLogs == null) {
                            eventLogs = new List<global::Elsarex.Statistics.Protocol.EventLog>();
                        }
                        int _idx = reader.FieldNumber;
                        do
                        {
                            List<global::Elsarex.Statistics.Protocol.EventLog> typedInst1 = eventLogs;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // A null seed gives each list element its own new EventLog. That
                            // EventLog in turn reads its nested EventItem records.
                            global::Elsarex.Statistics.Protocol.EventLog tmpfoo = Read((global::Elsarex.Statistics.Protocol.EventLog)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            typedInst1.Add(tmpfoo);
                        } while (reader.TryReadFieldHeader(_idx));
                    }
                    break;
            }
        if (obj == null)
        {
            ProtoReader.NoteObject(obj = new global::Elsarex.Statistics.Protocol.SubmitStatisticsRequest(), reader);
        }
        return obj;
    }
    
    /// <summary>
    /// Array.IndexOf returns the type's index, for example 1 for EventLog. It returns -1 for any
    /// type not listed, and no case in Serialize or Deserialize matches -1.
    /// </summary>
    protected override int GetKeyImpl(Type type)
    {
        return Array.IndexOf(knownTypes, type);
    }

    /// <summary>
    /// The key comes from GetKeyImpl. A key outside 0 to 2 matches no case, so nothing is written.
    /// </summary>
    protected override void Serialize(int key, object value, ProtoWriter writer)
    {
        switch (key)
        {
            case 0: Write((global::Elsarex.Statistics.Protocol.EventItem)value, writer); break;
            case 1: Write((global::Elsarex.Statistics.Protocol.EventLog)value, writer); break;
            case 2: Write((global::Elsarex.Statistics.Protocol.SubmitStatisticsRequest)value, writer); break;
        }
    }
    
    /// <summary>
    /// The value is either an existing instance for Read to fill or null, in which case Read
    /// creates one. An unknown key returns null without consuming any input.
    /// </summary>
    protected override object Deserialize(int key, object value, ProtoReader reader)
    {
        switch (key)
        {
            case 0: return Read((global::Elsarex.Statistics.Protocol.EventItem)value, reader);
            case 1: return Read((global::Elsarex.Statistics.Protocol.EventLog)value, reader);
            case 2: return Read((global::Elsarex.Statistics.Protocol.SubmitStatisticsRequest)value, reader);
            default: return null;
        }
    }
}
