/*
 * Loads a bundled file at startup, then lets the user LZMA-compress it and decompress the result
 * with on-screen buttons, checking that the round trip gives back the same bytes. Start runs
 * LoadSourceData, which fills data and sets canWork; until then OnGUI shows only a notice. Pack
 * runs EncodeAsync as a coroutine and keeps its output in encoded, which Unpack passes to
 * DecodeAsync before comparing the result with data. Both coders report through the progress
 * listener classes, which write the shared static statusString that OnGUI draws on every GUI pass.
 */
using SevenZip;
using SevenZip.Compression.LZMA;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class UnpackTest : MonoBehaviour
{
    private bool canWork = false;
    private byte[] data = null;
    private byte[] encoded = null;
    private byte[] decoded = null;

    /// <summary>
    /// Static so the nested listener classes, which hold no reference to this component, can write
    /// progress text into it.
    /// </summary>
    private static string statusString = string.Empty;
    public static string StatusString { get { return statusString; } }

    void OnGUI()
    {
        if (!canWork)
        {
            GUILayout.Label("Source data not loaded yet.");
            return;
        }

        GUILayout.Label(statusString);

        if (GUILayout.Button("Pack"))
        {
            if (data != null)
            {
                Debug.Log("Start encoding async...");
                StartCoroutine(EncodeAsync(data, delegate(byte[] result, float time)
                {
                    encoded = result;
                    Debug.Log("Encoded: size = " + result.Length + " bytes, time = " + time + " sec");
                    // Percentage saved relative to the source, e.g. 1000 source bytes packed to
                    // 250 gives (1 - 0.25) * 100 = 75.00 %.
                    Debug.Log("Compression = " + ((1.0f - ((float)result.Length / (float)data.Length)) * 100.0f).ToString("#0.00") + " %");
                }));
            }
        }

        if (GUILayout.Button("Unpack"))
        {
            if (encoded != null)
            {
                Debug.Log("Start decoding async...");
                StartCoroutine(DecodeAsync(encoded, delegate(byte[] result, float time)
                {
                    decoded = result;
                    // Equal only if the lengths match and every byte matches; the loop stops at
                    // the first differing byte.
                    bool isEqual = data.Length == decoded.Length;
                    if (isEqual)
                    {
                        for (int i = 0; i < data.Length; ++i)
                        {
                            isEqual = data[i].Equals(decoded[i]);
                            if (!isEqual)
                            {
                                break;
                            }
                        }
                    }
                    Debug.Log("Decoded: size = " + decoded.Length + " bytes, time = " + time + " sec, check test = " + isEqual);
                }));
            }
            else statusString = "Pack source data, bitch!";
        }
    }

    void Start()
    {
        StartCoroutine(
            LoadSourceData("LocationStadion.unity3d")
            );
    }

    private IEnumerator LoadSourceData(string fileName)
    {
        string url = string.Empty;
        // Builds a jar:file URL into the /assets/ folder inside the application package, with
        // spaces in the data path escaped as %20.
        url = @"jar:file://" + Application.dataPath.Replace(" ", "%20") + @"!/assets/";
        url += fileName;
        Debug.Log("Read source data...");
        WWW loader = new WWW(url);

        yield return loader;

        // canWork becomes true only when bytes were obtained, so OnGUI keeps showing the
        // not-loaded notice otherwise.
        if (loader.isDone)
        {
            data = loader.bytes;
        }
        else
        {

            data = null;
        }

        if (data != null)
        {
            canWork = true;
        }
        Debug.Log("Done.");
        statusString = "Ready";
    }

    public IEnumerator EncodeAsync(byte[] data, Action<byte[], float> onResult)
    {
        float time = Time.realtimeSinceStartup;

        // 1 << 21 sets a 2 MiB dictionary; it is also the cap on how much of the train stream is
        // kept.
        Int32 dictionary = 1 << 21;
        string mf = "bt4";


        bool stdInMode = true;
        Stream inStream = new MemoryStream(data);
        MemoryStream trainStream = new MemoryStream();
        MemoryStream outStream = new MemoryStream();

        Int32 posStateBits = 2;
        Int32 litContextBits = 3; // for normal files
        Int32 litPosBits = 0;
        Int32 algorithm = 2;
        Int32 numFastBytes = 128;

        bool eos = true;

        CoderPropID[] propIDs =
				{
					CoderPropID.DictionarySize,
					CoderPropID.PosStateBits,
					CoderPropID.LitContextBits,
					CoderPropID.LitPosBits,
					CoderPropID.Algorithm,
					CoderPropID.NumFastBytes,
					CoderPropID.MatchFinder,
					CoderPropID.EndMarker
				};

        object[] properties =
				{
                    (int)dictionary,
					(int)posStateBits,
					(int)litContextBits,
					(int)litPosBits,
					(int)algorithm,
					(int)numFastBytes,
					mf,
					eos
				};

        Encoder encoder = new Encoder();
        encoder.SetCoderProperties(propIDs, properties);
        // The header is the coder property bytes followed by an 8-byte size, which DecodeAsync
        // reads back in the same order.
        encoder.WriteCoderProperties(outStream);
        Int64 fileSize;
        // With eos set the size is always -1, so the decoder relies on the end marker rather than
        // a stored length.
        if (eos || stdInMode)
            fileSize = -1;
        else
            fileSize = inStream.Length;
        // Writes the size little-endian, lowest byte first; -1 becomes eight 0xFF bytes.
        for (int i = 0; i < 8; i++)
            outStream.WriteByte((Byte)(fileSize >> (8 * i)));

        // The train stream is prepended to the input through CDoubleStream; here it is empty, so
        // skipSize stays 0, SetTrainSize gets 0 and reads fall straight through to the source.
        if (trainStream != null)
        {
            CDoubleStream doubleStream = new CDoubleStream();
            doubleStream.s1 = trainStream;
            doubleStream.s2 = inStream;
            doubleStream.fileIndex = 0;
            inStream = doubleStream;

            Int64 trainFileSize = trainStream.Length;
            doubleStream.skipSize = 0;
            if (trainFileSize > dictionary)
                doubleStream.skipSize = trainFileSize - dictionary;
            trainStream.Seek((long)doubleStream.skipSize, SeekOrigin.Begin);
            encoder.SetTrainSize((uint)(trainFileSize - doubleStream.skipSize));
        }

        // Waits for the encoder coroutine to finish before reading outStream, so the result holds
        // the complete output.
        yield return StartCoroutine(encoder.CodeAsync(inStream, outStream, -1, -1, new EncodeProgressListener(data.Length)));

        inStream.Close();
        trainStream.Close();

        // Rewinds outStream before copying, since writing left its position at the end.
        byte[] result = new byte[outStream.Length];
        outStream.Flush();
        outStream.Seek(0, SeekOrigin.Begin);
        outStream.Read(result, 0, result.Length);
        outStream.Close();

        onResult(result, Time.realtimeSinceStartup - time);
    }

    public IEnumerator DecodeAsync(byte[] data, Action<byte[], float> onResult)
    {
        float time = Time.realtimeSinceStartup;

        Stream inStream = new MemoryStream(data);
        MemoryStream trainStream = new MemoryStream();
        MemoryStream outStream = new MemoryStream();

        // Reads the 5 property bytes first; shorter input throws before any decoding starts.
        byte[] properties = new byte[5];
        if (inStream.Read(properties, 0, 5) != 5)
            throw (new Exception("input .lzma is too short"));
        Decoder decoder = new Decoder();
        decoder.SetDecoderProperties(properties);
        if (trainStream != null)
            if (!decoder.Train(trainStream))
                throw new Exception("can't train");
        long outSize = 0;
        // Rebuilds the size from 8 little-endian bytes; data from EncodeAsync yields -1 here, and
        // a missing byte throws.
        for (int i = 0; i < 8; i++)
        {
            int v = inStream.ReadByte();
            if (v < 0)
                throw (new Exception("Can't Read 1"));
            outSize |= ((Int64)(Byte)v) << (8 * i);
        }
        // Everything after the 13 header bytes counts as compressed payload.
        long compressedSize = inStream.Length - inStream.Position;

        yield return StartCoroutine(decoder.CodeAsync(inStream, outStream, compressedSize, outSize, new DecodeProgressListener(data.Length)));

        inStream.Close();
        trainStream.Close();

        byte[] result = new byte[outStream.Length];
        outStream.Flush();
        outStream.Seek(0, SeekOrigin.Begin);
        outStream.Read(result, 0, result.Length);
        outStream.Close();

        onResult(result, Time.realtimeSinceStartup - time);
    }

    /// <summary>
    /// Read-only stream that returns s1's bytes until s1 is exhausted, then continues from s2. It
    /// cannot seek, and Position always reads as 0.
    /// </summary>
    public class CDoubleStream : System.IO.Stream
    {
        public System.IO.Stream s1;
        public System.IO.Stream s2;
        public int fileIndex;
        public long skipSize;

        public override bool CanRead { get { return true; } }
        public override bool CanWrite { get { return false; } }
        public override bool CanSeek { get { return false; } }
        /// <summary>
        /// Total readable length minus the skipped leading part of s1.
        /// </summary>
        public override long Length { get { return s1.Length + s2.Length - (long)skipSize; } }
        public override long Position { get { return 0; } set { } }
        public override void Flush()
        {
        }
        /// <summary>
        /// Keeps reading s1 until a read returns 0, then switches to s2 permanently via fileIndex.
        /// A single s2 read ends the call, so it may return fewer bytes than requested.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            int totalSize = 0;
            while (count > 0)
            {
                if (fileIndex == 0)
                {
                    int res = s1.Read(buffer, offset, count);
                    offset += res;
                    count -= res;
                    totalSize += res;
                    if (res == 0)
                        fileIndex++;
                }

                if (fileIndex == 1)
                {
                    totalSize += s2.Read(buffer, offset, count);
                    return totalSize;
                }
            }
            return totalSize;
        }
        public override void Write(byte[] buffer, int offset, int count)
        {
            throw (new Exception("can't Write"));
        }
        public override long Seek(long offset, System.IO.SeekOrigin origin)
        {
            throw (new Exception("can't Seek"));
        }
        public override void SetLength(long value)
        {
            throw (new Exception("can't SetLength"));
        }
    }

    class EncodeProgressListener : ICodeProgress
    {
        int originalSize;

        public EncodeProgressListener(int originalSize)
        {
            this.originalSize = originalSize;
        }

        public void SetProgress(long inSize, long outSize)
        {
            // Percentage of the source consumed, plus space saved so far, e.g. 400 bytes out for
            // 1000 in gives 60.00%.
            float inputProgress = (float)inSize / (float)originalSize * 100.0f;
            float ratio = ((1.0f - (float)outSize / (float)inSize) * 100.0f);
            statusString = "Progress = " + inputProgress.ToString("#0.00") + "%  compression = " + ratio.ToString("#0.00") + "%"; 
        }
    }

    class DecodeProgressListener : ICodeProgress
    {
        int originalSize;

        public DecodeProgressListener(int originalSize)
        {
            this.originalSize = originalSize;
        }

        public void SetProgress(long inSize, long outSize)
        {
            // Here originalSize is the compressed input length, so progress is the share of packed
            // bytes read; the ratio compares packed input with unpacked output, e.g. 400 in and
            // 1000 out gives 60.00%.
            float inputProgress = (float)inSize / (float)originalSize * 100.0f;
            float ratio = ((1.0f - (float)inSize / (float)outSize) * 100.0f);
            statusString = "Progress = " + inputProgress.ToString("#0.00") + "%  compression = " + ratio.ToString("#0.00") + "%";
        }
    }
}
