/*
 * Defines protobuf-net message contracts for submitting event statistics. A
 * SubmitStatisticsRequest holds EventLog entries, each with a required code and a list of
 * EventItem records. Each EventItem has a required timestamp and an optional string or numeric
 * value. Optional fields use nullable storage, so their Specified flags can tell an absent field
 * from a default one. Each class also keeps an extension object for fields the contract does not
 * declare.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Elsarex.Statistics.Protocol {

	[Serializable, ProtoContract(Name = @"EventItem")]
	public class EventItem : IExtensible {

		private long _timestamp;

		[ProtoMember(1, IsRequired = true, Name = @"timestamp", DataFormat = DataFormat.TwosComplement)]
		public long timestamp {
			get { return _timestamp; }
			set { _timestamp = value; }
		}

		private string _stringValue;

		[ProtoMember(2, IsRequired = false, Name = @"stringValue", DataFormat = DataFormat.Default)]
		public string stringValue {
			// Reads of an unset value return an empty string, so use stringValueSpecified to tell
			// absent from empty.
			get { return _stringValue ?? ""; }
			set { _stringValue = value; }
		}

		[XmlIgnore, Browsable(false)]
		public bool stringValueSpecified {
			get { return _stringValue != null; }
			// Acts only when the requested state differs from the current one. Setting true on an
			// unset field stores "" from the getter's fallback, and setting false clears it.
			set { if (value == (_stringValue == null)) _stringValue = value ? this.stringValue : null; }
		}

		private long? _numericValue;

		[ProtoMember(3, IsRequired = false, Name = @"numericValue", DataFormat = DataFormat.TwosComplement)]
		public long numericValue {
			get { return _numericValue ?? default(long); }
			set { _numericValue = value; }
		}

		[XmlIgnore, Browsable(false)]
		public bool numericValueSpecified {
			get { return _numericValue != null; }
			// With the same toggle rule, setting true on an unset value stores 0.
			set { if (value == (_numericValue == null)) _numericValue = value ? this.numericValue : (long?)null; }
		}
		private IExtension extensionObject;
		/// <summary>
		/// Extensible creates the store for unknown fields lazily, and only when createIfMissing is
		/// true.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

	[Serializable, ProtoContract(Name = @"EventLog")]
	public class EventLog : IExtensible {

		private string _eventCode;

		[ProtoMember(1, IsRequired = true, Name = @"eventCode", DataFormat = DataFormat.Default)]
		public string eventCode {
			get { return _eventCode; }
			set { _eventCode = value; }
		}

		/// <summary>
		/// The list exists from construction and has no setter, so callers fill it rather than
		/// replace it.
		/// </summary>
		private readonly List<EventItem> _items = new List<EventItem>();

		[ProtoMember(2, Name = @"items", DataFormat = DataFormat.Default)]
		public List<EventItem> items {
			get { return _items; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

	[Serializable, ProtoContract(Name = @"SubmitStatisticsRequest")]
	public class SubmitStatisticsRequest : IExtensible {

		private readonly List<EventLog> _eventLogs = new List<EventLog>();

		[ProtoMember(1, Name = @"eventLogs", DataFormat = DataFormat.Default)]
		public List<EventLog> eventLogs {
			get { return _eventLogs; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
