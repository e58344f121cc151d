using System.IO;

namespace SevenZip
{
	/// <summary>
	/// The ICodeProgress class provides an interface for progress reports.
	/// </summary>
	public interface ICodeProgress
	{
		/// <summary>
		/// The Callback method called when progress is reported.
		/// </summary>
		/// <param name="inSize">Size of the input data.</param>
		/// <param name="outSize">Size of the output data.</param>
		void SetProgress(long inSize, long outSize);
	}

	/// <summary>
	/// The ICoder class provides an interface for encoding and decoding streams.
	/// </summary>
	public interface ICoder
	{
		/// <summary>
		/// Codes streams.
		/// </summary>
		/// <param name="inStream">Input Stream.</param>
		/// <param name="outStream">Output Stream.</param>
		/// <param name="inSize">Input Size. -1 if unknown.</param>
		/// <param name="outSize">Output Size. -1 if unknown.</param>
		/// <param name="progress">Callback progress reference.</param>
		void Code(Stream inStream, Stream outStream,
			long inSize, long outSize, ICodeProgress progress);
	};

	/// <summary>
	/// Provides the fields that represent coding properties.
	/// </summary>
	public interface ISetCoderProperties
	{
		/// <summary>
		/// propIDs and properties are parallel arrays: properties[i] is the value for propIDs[i],
		/// so both must have the same length.
		/// </summary>
		void SetCoderProperties(CoderPropID[] propIDs, object[] properties);
	}

	/// <summary>
	/// Provides the fields that specify coding properties
	/// </summary>
	public interface IWriteCoderProperties
	{
		/// <summary>
		/// Writes the encoder's property bytes to outStream; a decoder takes them back through
		/// SetDecoderProperties.
		/// </summary>
		void WriteCoderProperties(Stream outStream);
	}

	/// <summary>
	/// Provides the field for setting the decoder properties.
	/// </summary>
	public interface ISetDecoderProperties
	{
		/// <summary>
		/// Takes the bytes written by WriteCoderProperties and must be called before Code so the
		/// decoder is configured.
		/// </summary>
		void SetDecoderProperties(byte[] properties);
	}
}
