using System;
using System.Collections;
using System.IO;
using SevenZip;
using SevenZip.Compression.LZMA;
using UnityEngine;

/// <summary>
/// Unpacks data packed with LZMA in the .lzma layout: 5 bytes of coder properties, the unpacked size
/// (8 bytes, little-endian, -1 when the data ends with an end marker), then the packed stream.
/// DecodeAsync unpacks a chunk per step; ProgressCurrent tells how far it is (0..1).
/// </summary>
public class CompressionLZMA
{
	private float progressCurrent = 0f;

	public float ProgressCurrent { get { return progressCurrent; } }

	public IEnumerator DecodeAsync(byte[] data, Action<byte[], float> onResult)
	{
		float time = Time.realtimeSinceStartup;
		progressCurrent = 0f;

		MemoryStream inStream = new MemoryStream(data);
		MemoryStream outStream = new MemoryStream();

		byte[] properties = new byte[5];
		if (inStream.Read(properties, 0, 5) != 5)
			throw (new Exception("input .lzma is too short"));
		Decoder decoder = new Decoder();
		decoder.SetDecoderProperties(properties);
		long outSize = 0;
		for (int i = 0; i < 8; i++)
		{
			int v = inStream.ReadByte();
			if (v < 0)
				throw (new Exception("Can't Read 1"));
			outSize |= ((Int64)(Byte)v) << (8 * i);
		}
		long compressedSize = inStream.Length - inStream.Position;

		IEnumerator coding = decoder.CodeAsync(inStream, outStream, compressedSize, outSize, new ProgressListener(this, compressedSize, outSize));
		while (coding.MoveNext())
		{
			yield return null;
		}

		progressCurrent = 1f;
		onResult(outStream.ToArray(), Time.realtimeSinceStartup - time);
	}

	/// <summary>
	/// Progress by the bytes out when the unpacked size is known, else by the packed bytes read.
	/// </summary>
	private class ProgressListener : ICodeProgress
	{
		private CompressionLZMA owner;
		private long compressedSize;
		private long outSize;

		public ProgressListener(CompressionLZMA owner, long compressedSize, long outSize)
		{
			this.owner = owner;
			this.compressedSize = compressedSize;
			this.outSize = outSize;
		}

		public void SetProgress(long inSize, long outSize)
		{
			float progress = (this.outSize > 0) ? (float)outSize / this.outSize
				: (compressedSize > 0 ? (float)inSize / compressedSize : 0f);
			owner.progressCurrent = Mathf.Clamp01(progress);
		}
	}
}
