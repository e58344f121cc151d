using System;
using System.Collections;
using System.IO;
using UnityEngine;
using ObteTix.Content;

/// <summary>
/// The content server's client. Each request goes through WWW to the server's url; its messages are
/// written and read with PrecompiledSerializerContent:
///   GET  url/content/available                          -> GetAvailableContentResponse (name, size, hash of each file)
///   POST url/content/key       CSRequestKeyForName      -> GetPublicKeyResponse (a request number and a key for the name)
///   POST url/content/download  DownloadContentRequest   -> the content, packed with LZMA
/// The download request carries the client's info, the request number and the key it was given for
/// that name. A server that can't answer answers an HTTP error whose body is the protocol's Error.
/// Each answer raises its event; a request that fails raises OnError instead.
/// </summary>
public class ContentReceiver
{
	public class AvailableContentReceivedEventsArgs : EventArgs
	{
		public GetAvailableContentResponse response;

		public AvailableContentReceivedEventsArgs(GetAvailableContentResponse response)
		{
			this.response = response;
		}
	}

	public class PublicKeyReceivedEventsArgs : EventArgs
	{
	}

	public class ContentReceivedEventsArgs : EventArgs
	{
		public byte[] data;

		public ContentReceivedEventsArgs(byte[] data)
		{
			this.data = data;
		}
	}

	public class ErrorEventsArgs : EventArgs
	{
		public string message;

		public ErrorEventsArgs(string message)
		{
			this.message = message;
		}
	}

	public event EventHandler<AvailableContentReceivedEventsArgs> OnAvailableContentReceived;
	public event EventHandler<PublicKeyReceivedEventsArgs> OnPublicKeyReceived;
	public event EventHandler<ContentReceivedEventsArgs> OnContentReceived;
	public event EventHandler<ErrorEventsArgs> OnError;

	private string url = null;
	private PrecompiledSerializerContent serializer = new PrecompiledSerializerContent();

	/// <summary> Files the server offered in its last list </summary>
	private GetAvailableContentResponse availableContent = null;

	/// <summary> The file chosen with SelectContent </summary>
	private ContentDescriptorMsg currentContent = null;

	/// <summary> The key the server gave for the chosen file </summary>
	private GetPublicKeyResponse publicKey = null;

	/// <summary> The request under way </summary>
	private WWW currentRequest = null;

	public ContentReceiver(string url)
	{
		this.url = url;
	}

	public IEnumerator GetAvailableContent()
	{
		WWW www = Request("/content/available", null);
		yield return www;

		GetAvailableContentResponse response = Read<GetAvailableContentResponse>(www);
		if (response != null)
		{
			availableContent = response;
			if (OnAvailableContentReceived != null)
			{
				OnAvailableContentReceived(this, new AvailableContentReceivedEventsArgs(response));
			}
		}
	}

	/// <summary>
	/// Chooses a file of the last list by its name; the current name, hash and size are that file's.
	/// </summary>
	public void SelectContent(string name)
	{
		currentContent = null;
		publicKey = null;
		if (availableContent != null)
		{
			foreach (ContentDescriptorMsg desc in availableContent.contentFiles)
			{
				if (desc.name == name)
				{
					currentContent = desc;
					break;
				}
			}
		}
	}

	public IEnumerator GetPublicKey()
	{
		CSRequestKeyForName request = new CSRequestKeyForName();
		request.name = CurrentContentName();
		WWW www = Request("/content/key", Write(request));
		yield return www;

		GetPublicKeyResponse response = Read<GetPublicKeyResponse>(www);
		if (response != null)
		{
			publicKey = response;
			if (OnPublicKeyReceived != null)
			{
				OnPublicKeyReceived(this, new PublicKeyReceivedEventsArgs());
			}
		}
	}

	public IEnumerator DownloadContent(string name)
	{
		DownloadContentRequest request = new DownloadContentRequest();
		request.clientInfo = new ClientInfoMsg();
		request.clientInfo.version = LocationDownloader.PROTOCOL_VERSION;
		request.clientInfo.gpuType = GpuType.GpuUnknown;
		request.contentName = name;
		if (publicKey != null)
		{
			request.requestNumber = publicKey.requestNumber;
			request.secretKey = publicKey.publicKey;
		}
		WWW www = Request("/content/download", Write(request));
		yield return www;

		if (!string.IsNullOrEmpty(www.error))
		{
			RaiseError(ErrorMessage(www));
		}
		else if (OnContentReceived != null)
		{
			OnContentReceived(this, new ContentReceivedEventsArgs(www.bytes));
		}
	}

	public string CurrentContentName()
	{
		return (currentContent == null) ? string.Empty : currentContent.name;
	}

	public string CurrentContentHash()
	{
		return (currentContent == null) ? string.Empty : currentContent.hash;
	}

	public int CurrentContentSize()
	{
		return (currentContent == null) ? 0 : currentContent.size;
	}

	/// <summary>
	/// How far the request under way is (0..1); 0 with none.
	/// </summary>
	public float GetCurrentRequestProgress()
	{
		return (currentRequest == null) ? 0f : currentRequest.progress;
	}

	private WWW Request(string path, byte[] postData)
	{
		currentRequest = (postData == null) ? new WWW(url + path) : new WWW(url + path, postData);
		return currentRequest;
	}

	private byte[] Write(object message)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			serializer.Serialize(stream, message);
			return stream.ToArray();
		}
	}

	/// <summary>
	/// The answer's message, or null after raising OnError when the request failed.
	/// </summary>
	private T Read<T>(WWW www) where T : class
	{
		if (!string.IsNullOrEmpty(www.error))
		{
			RaiseError(ErrorMessage(www));
			return null;
		}
		try
		{
			using (MemoryStream stream = new MemoryStream(www.bytes))
			{
				return (T)serializer.Deserialize(stream, null, typeof(T));
			}
		}
		catch (Exception e)
		{
			RaiseError("Bad answer from the content server: " + e.Message);
			return null;
		}
	}

	/// <summary>
	/// The protocol's Error the server answered with, else the request's own error.
	/// </summary>
	private string ErrorMessage(WWW www)
	{
		byte[] body = www.bytes;
		if (body != null && body.Length > 0)
		{
			try
			{
				using (MemoryStream stream = new MemoryStream(body))
				{
					return "Content server: " + (Error)serializer.Deserialize(stream, null, typeof(Error)) + " (" + www.error + ")";
				}
			}
			catch (Exception)
			{
			}
		}
		return www.error;
	}

	private void RaiseError(string message)
	{
		if (OnError != null)
		{
			OnError(this, new ErrorEventsArgs(message));
		}
	}
}
