/*
 * Stores statistics events in an append-only binary journal file under Unity's persistent data
 * folder, and reads them back as a submit request grouped by event code. Each record holds the
 * event code as a length-prefixed UTF-8 string, a 4-byte payload length, and the serialized
 * EventItem bytes. Clearing moves the journal into a buffer file instead of destroying it.
 * RestoreJournalFromBuffer runs from the constructor and puts buffered records back ahead of any
 * newer ones. Most file access is serialized by a single lock object.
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
    public class SimpleStatisticsService: IStatisticsService
    {
        #region Private constants
        private const string JOURNAL_FILENAME = "elsarex.statistics.journal";
        private const string JOURNAL_BUFFER_FILENAME = "elsarex.statistics.journal.buffer";
        #endregion

        #region Private variables
        /// <summary>
        /// Full paths stay null until ConfigPath sets them, and every file operation depends on
        /// them.
        /// </summary>
        private string absoluteJournalPath;
        private string absoluteJournalBufferPath;

        /// <summary>
        /// Every method shares this lock. C# locks are reentrant, so CreateSubmitRequest can call
        /// ClearJournal while already holding it.
        /// </summary>
        private object LOCKER = new object();
        #endregion

        public SimpleStatisticsService ()
        {
            // The paths must be set before the restore, because the restore reads both files.
            ConfigPath();
            RestoreJournalFromBuffer();
        }

        #region Service private methods
        /// <summary>
        /// Each path is built only while it is still null, so repeated calls keep the first values.
        /// </summary>
        private void ConfigPath()
        {
            lock(LOCKER)
            {
                if(absoluteJournalPath == null)
                {
                    absoluteJournalPath = Application.persistentDataPath + "/" + JOURNAL_FILENAME;
                    if(Statistics.DebugMode)
                        Debug.Log("Statistics: absoluteJournalPath = " + absoluteJournalPath);
                }

                if(absoluteJournalBufferPath == null)
                {
                    absoluteJournalBufferPath = Application.persistentDataPath + "/" + JOURNAL_BUFFER_FILENAME;
                    if(Statistics.DebugMode)
                        Debug.Log("Statistics: absoluteJournalBufferPath = " + absoluteJournalBufferPath);
                }
            }
        }
        #endregion

        #region IStatisticsService members
        public void LogEvent(string EventCode, long? NumericValue, string StringValue)
        {
            var event_item = new Protocol.EventItem();
            if (NumericValue.HasValue)
                event_item.numericValue = NumericValue.Value;
            if (StringValue != null)
                event_item.stringValue = StringValue;
            event_item.timestamp = Utils.TimeStampNow();

            // The payload is serialized outside the lock, so only the file append is serialized.
            var serializationStream = new MemoryStream();
            var serializer = new StatisticsSerializer();
            serializer.Serialize(serializationStream, event_item);
            var serializedData = serializationStream.ToArray();
            serializationStream.Close();

            lock(LOCKER)
            {
                try
                {
                    // Append mode creates the file when it is missing and writes at its end, so
                    // records build up across sessions until the journal is cleared.
                    using (var file = File.Open(absoluteJournalPath, FileMode.Append, FileAccess.Write))
                    {
                        using (var writer = new BinaryWriter(file, Encoding.UTF8))
                        {
                            // The record layout written here (code, length, bytes) must match the
                            // read order in CreateSubmitRequest.
                            writer.Write(EventCode);
                            writer.Write(serializedData.Length);
                            writer.Write(serializedData);
                        }
                    }
                }
                catch(Exception e)
                {
                    // A failed write drops the event; the caller gets no error back.
                    Debug.LogWarning("Failed to add message into statistics journal: " + e.Message);
                }
            }
        }

        public Protocol.SubmitStatisticsRequest CreateSubmitRequest()
        {
            lock(LOCKER)
            {
                // A missing journal file means nothing has been logged since the last clear, and
                // the result is null rather than an empty request.
                if (!File.Exists(absoluteJournalPath))
                    return null;

                var logs = new Dictionary<string, EventLog>();
                var serializer = new StatisticsSerializer();
                try
                {
                    using (var file = File.Open(absoluteJournalPath, FileMode.Open, FileAccess.Read))
                    {
                        using (var reader = new BinaryReader(file, Encoding.UTF8))
                        {
                            // Records are read until PeekChar reports the end of the stream.
                            while (reader.PeekChar() != -1)
                            {
                                var key_name = reader.ReadString();
                                var dataLength = reader.ReadInt32();
                                // The length prefix tells how many payload bytes follow; for
                                // example, 12 means the next 12 bytes.
                                byte[] data = reader.ReadBytes(dataLength);
                                var serializationStream = new MemoryStream(data);
                                var item = (EventItem)serializer.Deserialize(serializationStream, null, typeof(EventItem));
                                serializationStream.Close();
                                EventLog log;
                                // Items are grouped by event code. Records "a", "b", "a" give two
                                // EventLogs, with "a" holding two items in file order.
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
                    }
                }
                catch (Exception e)
                {
                    // Any unreadable record discards the whole journal. ClearJournal moves it into
                    // the buffer file and null is returned, so records read before the failure are
                    // not submitted either.
                    Debug.LogWarning("Failed to read statistics journal: " + e.Message + ". Journal will be deleted");
                    ClearJournal ();
                    return null;
                }

                var request = new SubmitStatisticsRequest();
                // There is one EventLog per distinct event code.
                request.eventLogs.AddRange(logs.Values);
                return request;
            }
        }

        public bool ClearJournal()
        {
            lock(LOCKER)
            {
                try{
                    if(File.Exists(absoluteJournalPath))
                    {
                        // The file is copied with overwrite and then deleted. The journal's
                        // contents replace any earlier buffer and can still be recovered until
                        // ClearBufferJournal runs.
                        File.Copy(absoluteJournalPath, absoluteJournalBufferPath, true);
                        File.Delete(absoluteJournalPath);
                    }
                    // The method also returns true when there was no journal to clear.
                    return true;
                }
                catch(Exception e)
                {
                    Debug.LogWarning("Failed to clear statistics journal: " + e.Message);
                    return false;
                }
            }
        }

        public bool ClearBufferJournal()
        {
            lock(LOCKER)
            {
                try{
                    // A missing buffer counts as success.
                    if(File.Exists(absoluteJournalBufferPath))
                    {
                        File.Delete(absoluteJournalBufferPath);
                    }
                    return true;
                }
                catch(Exception e)
                {
                    Debug.LogWarning("Failed to clear statistics journal buffer: " + e.Message);
                    return false;
                }
            }
        }

        /// <summary>
        /// Rebuilds the journal as the buffer's records followed by whatever was logged into the
        /// journal after the buffer was made.
        /// </summary>
        public bool RestoreJournalFromBuffer()
        {

            // Without a buffer file there is nothing to restore, and the method returns true.
            if(File.Exists(absoluteJournalBufferPath))
            {
                if(Statistics.DebugMode)
                    Debug.LogWarning("Statistics: restore from buffer...");
                // The current journal is read first because the copy below overwrites it. The
                // result is null when no journal exists.
                SubmitStatisticsRequest currentStats = CreateSubmitRequest();
                try
                {
                    File.Copy(absoluteJournalBufferPath, absoluteJournalPath, true);
                    if(Statistics.DebugMode)
                        Debug.LogWarning("Statistics: copied. Restore from readed data...");
                    if(currentStats != null)
                    {
                        foreach( EventLog log in currentStats.eventLogs)
                        {
                            foreach( EventItem item in log.items)
                            {
                                // Items are re-logged through LogEvent, so each one gets a fresh
                                // timestamp and is appended after the buffered records. Only
                                // values flagged as specified are passed on, so absent numeric or
                                // string values stay absent.
                                if(item.numericValueSpecified)
                                {
                                    LogEvent(log.eventCode, item.numericValue, item.stringValueSpecified? item.stringValue: null);
                                }
                                else
                                {
                                    LogEvent(log.eventCode, null, item.stringValueSpecified? item.stringValue: null);
                                }
                            }
                        }
                    }
                    if(Statistics.DebugMode)
                        Debug.LogWarning("Statistics: restore done.");
                    // The buffer is deleted only after a successful rebuild. On an exception it
                    // stays in place and false is returned.
                    ClearBufferJournal();
                }
                catch(Exception e)
                {
                    if(Statistics.DebugMode)
                        Debug.LogWarning("Statistics: restore failed. exception = " + e.Message + ". currentStats = " 
                                         + currentStats + (currentStats != null? " events = " + currentStats.eventLogs: string.Empty));
                    return false;
                }                                    
            }

            return true;
        }
        #endregion
    }
}
