using System;
using System.Collections;
using System.IO;

namespace SevenZip.Compression.LZMA
{
	/// <summary>
	/// The LZMA encoder. The coding itself is done by the SharpCompress package (LzmaStream); this class
	/// gives it the SevenZip coder interfaces, and CodeAsync, which codes one chunk per step.
	/// The package codes with lc = 3, lp = 0, pb = 2 and the BT4 match finder.
	/// </summary>
	public class Encoder : ICoder, ISetCoderProperties, IWriteCoderProperties
	{
		const int kChunkSize = 1 << 16;
		const int kPosStateBits = 2;
		const int kLitContextBits = 3;
		const int kLitPosBits = 0;

		int _dictionarySize = 1 << 22;
		int _numFastBytes = 32;
		bool _writeEndMark = false;
		uint _trainSize = 0;

		public void SetCoderProperties(CoderPropID[] propIDs, object[] properties)
		{
			for (int i = 0; i < properties.Length; i++)
			{
				object prop = properties[i];
				switch (propIDs[i])
				{
					case CoderPropID.DictionarySize:
						_dictionarySize = (Int32)prop;
						break;
					case CoderPropID.NumFastBytes:
						_numFastBytes = (Int32)prop;
						break;
					case CoderPropID.EndMarker:
						_writeEndMark = (Boolean)prop;
						break;
					case CoderPropID.PosStateBits:
						Expect(propIDs[i], (Int32)prop, kPosStateBits);
						break;
					case CoderPropID.LitContextBits:
						Expect(propIDs[i], (Int32)prop, kLitContextBits);
						break;
					case CoderPropID.LitPosBits:
						Expect(propIDs[i], (Int32)prop, kLitPosBits);
						break;
					case CoderPropID.Algorithm:
					case CoderPropID.MatchFinder:
						// These change only the speed and the ratio, not the format.
						break;
					default:
						throw new ArgumentException("LZMA encoder: property " + propIDs[i] + " is not supported");
				}
			}
		}

		static void Expect(CoderPropID id, int value, int supported)
		{
			if (value != supported)
				throw new ArgumentException("LZMA encoder: " + id + " = " + value + " is not supported (only " + supported + ")");
		}

		/// <summary>
		/// Writes the 5 property bytes: (pb * 5 + lp) * 9 + lc, then the dictionary size, little-endian.
		/// </summary>
		public void WriteCoderProperties(Stream outStream)
		{
			outStream.WriteByte((Byte)((kPosStateBits * 5 + kLitPosBits) * 9 + kLitContextBits));
			for (int i = 0; i < 4; i++)
				outStream.WriteByte((Byte)(_dictionarySize >> (8 * i)));
		}

		/// <summary>
		/// The first trainSize bytes of the input stream given to Code fill the dictionary and are not coded.
		/// </summary>
		public void SetTrainSize(uint trainSize)
		{
			_trainSize = trainSize;
		}

		public void Code(Stream inStream, Stream outStream, Int64 inSize, Int64 outSize, ICodeProgress progress)
		{
			IEnumerator coding = CodeAsync(inStream, outStream, inSize, outSize, progress);
			while (coding.MoveNext())
			{
			}
		}

		/// <summary>
		/// Codes inStream (inSize bytes, or up to its end when -1) into outStream, one chunk per step,
		/// reporting the bytes read and written so far after each chunk.
		/// </summary>
		public IEnumerator CodeAsync(Stream inStream, Stream outStream, Int64 inSize, Int64 outSize, ICodeProgress progress)
		{
			byte[] buffer = new byte[kChunkSize];
			MemoryStream trainStream = null;
			if (_trainSize > 0)
			{
				trainStream = new MemoryStream();
				long left = _trainSize;
				while (left > 0)
				{
					int read = inStream.Read(buffer, 0, (int)Math.Min(left, buffer.Length));
					if (read <= 0)
						break;
					trainStream.Write(buffer, 0, read);
					left -= read;
				}
				trainStream.Position = 0;
			}

			long outStart = outStream.CanSeek ? outStream.Position : 0;
			SharpCompress.Compressors.LZMA.LzmaStream lzma = new SharpCompress.Compressors.LZMA.LzmaStream(
				new SharpCompress.Compressors.LZMA.LzmaEncoderProperties(_writeEndMark, _dictionarySize, _numFastBytes),
				false, trainStream, outStream);

			long processed = 0;
			while (inSize < 0 || processed < inSize)
			{
				int count = kChunkSize;
				if (inSize >= 0 && inSize - processed < count)
					count = (int)(inSize - processed);
				int read = inStream.Read(buffer, 0, count);
				if (read <= 0)
					break;
				lzma.Write(buffer, 0, read);
				processed += read;
				if (progress != null)
					progress.SetProgress(processed, outStream.CanSeek ? outStream.Position - outStart : 0);
				yield return null;
			}
			// Flushes the coder and writes the end marker when asked for.
			lzma.Dispose();
			if (progress != null)
				progress.SetProgress(processed, outStream.CanSeek ? outStream.Position - outStart : 0);
		}
	}
}
