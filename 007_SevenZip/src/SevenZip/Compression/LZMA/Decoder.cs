using System;
using System.Collections;
using System.IO;

namespace SevenZip.Compression.LZMA
{
	/// <summary>
	/// The LZMA decoder. The decoding itself is done by the SharpCompress package (LzmaStream); this class
	/// gives it the SevenZip coder interfaces, and CodeAsync, which decodes one chunk per step.
	/// </summary>
	public class Decoder : ICoder, ISetDecoderProperties
	{
		const int kChunkSize = 1 << 16;

		byte[] _properties = null;
		Stream _trainStream = null;

		public void SetDecoderProperties(byte[] properties)
		{
			if (properties.Length < 5)
				throw new ArgumentException("LZMA decoder: 5 property bytes are needed");
			_properties = new byte[5];
			Array.Copy(properties, _properties, 5);
		}

		/// <summary>
		/// The stream's bytes fill the dictionary before decoding, as the encoder's train bytes did.
		/// </summary>
		public bool Train(Stream stream)
		{
			_trainStream = stream;
			return true;
		}

		public void Code(Stream inStream, Stream outStream, Int64 inSize, Int64 outSize, ICodeProgress progress)
		{
			IEnumerator coding = CodeAsync(inStream, outStream, inSize, outSize, progress);
			while (coding.MoveNext())
			{
			}
		}

		/// <summary>
		/// Decodes inStream (inSize packed bytes) into outStream until outSize bytes are out, or up to the
		/// end marker when outSize is -1, one chunk per step, reporting the bytes read and written so far.
		/// </summary>
		public IEnumerator CodeAsync(Stream inStream, Stream outStream, Int64 inSize, Int64 outSize, ICodeProgress progress)
		{
			Stream trainStream = (_trainStream != null && _trainStream.Length > 0) ? _trainStream : null;
			long inStart = inStream.Position;
			SharpCompress.Compressors.LZMA.LzmaStream lzma = new SharpCompress.Compressors.LZMA.LzmaStream(
				_properties, inStream, inSize, outSize, trainStream, false);

			byte[] buffer = new byte[kChunkSize];
			long processed = 0;
			while (outSize < 0 || processed < outSize)
			{
				int count = kChunkSize;
				if (outSize >= 0 && outSize - processed < count)
					count = (int)(outSize - processed);
				int read = lzma.Read(buffer, 0, count);
				if (read <= 0)
					break;
				outStream.Write(buffer, 0, read);
				processed += read;
				if (progress != null)
					progress.SetProgress(inStream.Position - inStart, processed);
				yield return null;
			}
			if (outSize >= 0 && processed < outSize)
				throw new Exception("LZMA decoder: the data ends before " + outSize + " bytes are out");
		}
	}
}
