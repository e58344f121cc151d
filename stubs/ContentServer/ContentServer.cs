// Stand-in for the game's content server (not this project's): answers the content protocol (ObteTix.Content
// messages, written and read with the game's PrecompiledSerializerContent) over HTTP on 127.0.0.1, from a folder of
// location files. Each file is a content named after the file less its extension ("stadion.unity3d" is "stadion");
// it is packed with LZMA when the server starts, in the .lzma layout (5 property bytes, the unpacked size in 8 bytes
// little-endian, the packed stream). Its hash is the MD5 of the file, in hex; its size is the packed size.
//   GET  /content/available                          -> GetAvailableContentResponse
//   POST /content/key       CSRequestKeyForName      -> GetPublicKeyResponse (a request number and a key for the name)
//   POST /content/download  DownloadContentRequest   -> the packed content, if the request number and key are the
//                                                       ones given for that name
// A name it does not have is answered 404 with the protocol's Error NotFound; a request it can't read, or a download
// without a key given for its name, 400 with InvalidRequest.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Threading;
using ObteTix.Content;
using SevenZip;
using SevenZip.Compression.LZMA;

public static class ContentServer
{
    private class Content
    {
        public ContentDescriptorMsg descriptor;
        public byte[] packed;
    }

    private class Key
    {
        public string name;
        public byte[] key;
    }

    private static readonly object gate = new object();
    private static HttpListener listener;
    private static Thread thread;
    private static Dictionary<string, Content> contents = new Dictionary<string, Content>();
    private static readonly ConcurrentDictionary<int, Key> keys = new ConcurrentDictionary<int, Key>();
    private static int lastRequestNumber;

    /// <summary>Usage: ContentServer [--port N] [--folder DIR]; the port is 18778 and the folder the sample locations
    /// beside the program unless given. Runs until stopped (Ctrl+C).</summary>
    public static int Main(string[] args)
    {
        int port = 18778;
        string folder = Path.Combine(AppContext.BaseDirectory, "locations");
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--port") port = int.Parse(args[i + 1]);
            else if (args[i] == "--folder") folder = args[i + 1];
            else { System.Console.Error.WriteLine("usage: ContentServer [--port N] [--folder DIR]"); return 2; }
        }
        if (args.Length % 2 != 0) { System.Console.Error.WriteLine("usage: ContentServer [--port N] [--folder DIR]"); return 2; }

        Start(port, folder);
        System.Console.WriteLine("Content server on http://127.0.0.1:" + port + " with " + string.Join(", ", contents.Keys) + " from " + Path.GetFullPath(folder));
        var stopped = new ManualResetEventSlim();
        System.Console.CancelKeyPress += (s, e) => { e.Cancel = true; stopped.Set(); };
        AppDomain.CurrentDomain.ProcessExit += (s, e) => stopped.Set();
        stopped.Wait();
        Stop();
        return 0;
    }

    /// <summary>Packs the folder's files and answers on http://127.0.0.1:port/ until Stop.</summary>
    public static void Start(int port, string folder)
    {
        lock (gate)
        {
            if (listener != null) throw new InvalidOperationException("The content server runs already.");
            var packedContents = new Dictionary<string, Content>();
            foreach (string file in Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal))
            {
                byte[] data = File.ReadAllBytes(file);
                var content = new Content { packed = Pack(data) };
                content.descriptor = new ContentDescriptorMsg
                {
                    name = Path.GetFileNameWithoutExtension(file),
                    size = content.packed.Length,
                    hash = Convert.ToHexString(MD5.HashData(data)).ToLowerInvariant()
                };
                packedContents[content.descriptor.name] = content;
            }
            contents = packedContents;
            keys.Clear();

            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            HttpListener current = listener;
            thread = new Thread(() => Serve(current)) { IsBackground = true, Name = "ContentServer" };
            thread.Start();
        }
    }

    public static void Stop()
    {
        lock (gate)
        {
            if (listener == null) return;
            listener.Close();
            thread.Join(5000);
            listener = null;
            thread = null;
        }
    }

    /// <summary>The data in the .lzma layout, with its size and no end marker, packed by the game's own Encoder.</summary>
    private static byte[] Pack(byte[] data)
    {
        var encoder = new Encoder();
        encoder.SetCoderProperties(new[] { CoderPropID.DictionarySize, CoderPropID.NumFastBytes }, new object[] { 1 << 21, 128 });
        using (var packed = new MemoryStream())
        {
            encoder.WriteCoderProperties(packed);
            for (int i = 0; i < 8; i++) packed.WriteByte((byte)((long)data.Length >> (8 * i)));
            encoder.Code(new MemoryStream(data), packed, data.Length, -1, null);
            return packed.ToArray();
        }
    }

    private static void Serve(HttpListener current)
    {
        while (true)
        {
            HttpListenerContext context;
            try { context = current.GetContext(); }
            catch (Exception) { return; }
            ThreadPool.QueueUserWorkItem(_ => Answer(context));
        }
    }

    private static void Answer(HttpListenerContext context)
    {
        HttpListenerRequest request = context.Request;
        int status = 200;
        try
        {
            string path = request.Url.AbsolutePath;
            byte[] body;
            using (var read = new MemoryStream())
            {
                request.InputStream.CopyTo(read);
                body = read.ToArray();
            }
            if (request.HttpMethod == "GET" && path == "/content/available")
            {
                var response = new GetAvailableContentResponse();
                response.contentFiles.AddRange(contents.Values.Select(c => c.descriptor));
                Send(context, 200, Write(response));
            }
            else if (request.HttpMethod == "POST" && path == "/content/key")
            {
                var ask = Read<CSRequestKeyForName>(body);
                if (ask == null) status = Fail(context, 400, Error.InvalidRequest);
                else if (ask.name == null || !contents.ContainsKey(ask.name)) status = Fail(context, 404, Error.NotFound);
                else
                {
                    int number = Interlocked.Increment(ref lastRequestNumber);
                    var key = new Key { name = ask.name, key = RandomNumberGenerator.GetBytes(16) };
                    keys[number] = key;
                    Send(context, 200, Write(new GetPublicKeyResponse { requestNumber = number, publicKey = key.key }));
                }
            }
            else if (request.HttpMethod == "POST" && path == "/content/download")
            {
                var ask = Read<DownloadContentRequest>(body);
                Content content;
                Key key;
                if (ask == null) status = Fail(context, 400, Error.InvalidRequest);
                else if (ask.contentName == null || !contents.TryGetValue(ask.contentName, out content)) status = Fail(context, 404, Error.NotFound);
                else if (!keys.TryGetValue(ask.requestNumber, out key) || key.name != ask.contentName
                    || ask.secretKey == null || !ask.secretKey.AsSpan().SequenceEqual(key.key))
                    status = Fail(context, 400, Error.InvalidRequest);
                else Send(context, 200, content.packed);
            }
            else status = Fail(context, 400, Error.InvalidRequest);
        }
        catch (Exception e)
        {
            status = 500;
            System.Console.Error.WriteLine("[content] " + e.Message);
            try { context.Response.StatusCode = 500; context.Response.Close(); } catch (Exception) { }
        }
        System.Console.WriteLine("[content] " + request.HttpMethod + " " + request.Url.AbsolutePath + " " + status);
    }

    private static int Fail(HttpListenerContext context, int status, Error error)
    {
        Send(context, status, Write(error));
        return status;
    }

    private static void Send(HttpListenerContext context, int status, byte[] data)
    {
        HttpListenerResponse response = context.Response;
        response.StatusCode = status;
        response.ContentType = "application/octet-stream";
        response.ContentLength64 = data.Length;
        response.OutputStream.Write(data, 0, data.Length);
        response.Close();
    }

    private static byte[] Write(object message)
    {
        using (var stream = new MemoryStream())
        {
            new PrecompiledSerializerContent().Serialize(stream, message);
            return stream.ToArray();
        }
    }

    /// <summary>The message in the body, or null if it is none.</summary>
    private static T Read<T>(byte[] body) where T : class
    {
        try
        {
            using (var stream = new MemoryStream(body))
                return (T)new PrecompiledSerializerContent().Deserialize(stream, null, typeof(T));
        }
        catch (Exception) { return null; }
    }
}
