/*
 * Keeps the statistics journal in a memory stream instead of a file, using the same record layout
 * as the file-backed service: event code string, 4-byte length, then the serialized EventItem. The
 * first LogEvent creates the stream and ClearJournal drops it, so events last only as long as this
 * object. No buffer copy exists, so clearing and restoring the buffer simply report success. A
 * single lock guards the shared stream.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

using Elsarex.Statistics.Protocol;
using UnityEngine;
using ProtoBuf.Meta;

namespace Elsarex.Statistics
{
    public class WebStatisticsService: IStatisticsService
    {
        #region Private constants
        /// <summary>
        /// This is only the starting capacity; MemoryStream grows past it as records are added.
        /// </summary>
        private const int INITIAL_MEMORY_STORAGE_SIZE_IN_BYTES = 8192;
        #endregion

        /// <summary>
        /// Null means the journal is empty, and CreateSubmitRequest then returns null.
        /// </summary>
        private MemoryStream memoryStorage;

        private object LOCKER = new object();

        public WebStatisticsService ()
        {
        }

        #region IStatisticsService members
        public void LogEvent(string EventCode, long? NumericValue, string StringValue)
        {
            var event_item = new Protocol.EventItem();
            if (NumericValue.HasValue)
                event_item.numericValue = NumericValue.Value;
            if (StringValue != null)
                event_item.stringValue = StringValue;
            event_item.timestamp = Utils.TimeStampNow();

            // Serialization happens outside the lock.
            var serializationStream = new MemoryStream();
            var serializer = new StatisticsSerializer();
            serializer.Serialize(serializationStream, event_item);
            var serializedData = serializationStream.ToArray();
            serializationStream.Close();
            

            lock(LOCKER)
            {
                try
                {
                    if (memoryStorage == null)
                    {
                        memoryStorage = new MemoryStream(INITIAL_MEMORY_STORAGE_SIZE_IN_BYTES);
                    }

                    // Seeking to the end makes writes always append, whatever position the last
                    // read left in the shared stream.
                    var writer = new BinaryWriter(memoryStorage, Encoding.UTF8);
                    writer.Seek(0, SeekOrigin.End);
                    writer.Write(EventCode);
                    writer.Write(serializedData.Length);
                    writer.Write(serializedData);

                }
                catch(Exception e)
                {
                    Debug.LogWarning("Failed to add message into statistics journal: " + e.Message);
                }
            }
        }

        public Protocol.SubmitStatisticsRequest CreateSubmitRequest()
        {
            lock(LOCKER)
            {
                if (memoryStorage == null)
                    return null;

                    var logs = new Dictionary<string, EventLog>();
                    var serializer = new StatisticsSerializer();
                try
                {
                    var reader = new BinaryReader(memoryStorage, Encoding.UTF8);
                    // Rewinds so reading starts at the first record; the reader moves the shared
                    // stream's position.
                    reader.BaseStream.Seek(0, SeekOrigin.Begin);
                    // Reads records until the end of the stream and builds one EventLog per
                    // distinct code, with items in record order.
                    while (reader.PeekChar() != -1)
                    {
                        var key_name = reader.ReadString();
                        var dataLength = reader.ReadInt32();
                        byte[] data = reader.ReadBytes(dataLength);
                        var serializationStream = new MemoryStream(data);
                        var item = (EventItem) serializer.Deserialize(serializationStream, null, typeof(EventItem));
                        serializationStream.Close();

                        EventLog log;
                        if (logs.ContainsKey(key_name))
                        {
                            log = logs[key_name];
                        }
                        else
                        {
                            log = new EventLog();
                            logs[key_name] = log;
                            log.eventCode = key_name;
                        }
                        log.items.Add(item);
                    }
                }
                catch (Exception e)
                {
                    // Unreadable data drops the whole in-memory journal and returns null; no copy
                    // is kept for a later restore.
                    Debug.LogWarning("Failed to read statistics journal: " + e.Message + ". Journal will be deleted");
                    ClearJournal();
                    return null;
                }

                var request = new SubmitStatisticsRequest();
                request.eventLogs.AddRange(logs.Values);
                return request;
            }
        }

        public bool ClearJournal()
        {
            lock(LOCKER)
            {
                try{
                    // Dropping the reference discards all records, and the next LogEvent starts a
                    // fresh stream.
                    memoryStorage = null;
                    return true;
                }
                catch(Exception e)
                {
                    Debug.LogWarning("Failed to clear statistics journal: " + e.Message);
                    return false;
                }
            }
        }

        /// <summary>
        /// There is no buffer in memory, so there is nothing to clear.
        /// </summary>
        public bool ClearBufferJournal()
        {
            return true;
        }

        /// <summary>
        /// There is nothing to restore, so the method always succeeds.
        /// </summary>
        public bool RestoreJournalFromBuffer()
        {
            return true;
        }
        #endregion
    }
}
