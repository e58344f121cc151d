using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Downloadable locations: LZMA, the content client against the stand-in content server, saved bundles.</summary>
    public class ContentTests : EngineTest
    {
        /// <summary>
        /// Going by the assertion on items[0], a line starting with a tab adds a line of text to
        /// the entry above it, so assetBundleNames holds the two sound paths.
        /// </summary>
        private const string Frozen = "assetBundleNames\tTextAsset\n\t_sounds/frozen/wind\n\t_sounds/frozen/crowd\n"
            + "_sounds/frozen/wind\tAudioClip\n_sounds/frozen/crowd\tAudioClip\nwin_frozen\tTexture2D\n";

        /// <summary>
        /// A fresh GUID-named folder per test instance, so files from other runs cannot be served.
        /// </summary>
        private readonly string folder = Path.Combine(DataPath, "content-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Kept so Dispose can restore this process-wide variable for later tests.
        /// </summary>
        private readonly string previousUrl = Environment.GetEnvironmentVariable("CONTENT_SERVER_URL");
        private bool serverStarted;

        public ContentTests()
        {
            Directory.CreateDirectory(folder);
            // Only frozen.unity3d is asked for in the Sochi test, so this file's absence from the
            // saved folder shows the download fetches just the requested location.
            File.WriteAllText(Path.Combine(folder, "stadion.unity3d"), "assetBundleNames\tTextAsset\n\t_sounds/stadion/crowd\n_sounds/stadion/crowd\tAudioClip\n");
            File.WriteAllText(Path.Combine(folder, "frozen.unity3d"), Frozen);
            string saved = Path.Combine(Application.persistentDataPath, "asset_bundles");
            // Clears bundles saved by earlier tests, so every file the assertions see came from
            // this test.
            if (Directory.Exists(saved)) Directory.Delete(saved, true);
        }

        public override void Dispose()
        {
            base.Dispose();
            // Stops the server only if one was started; NoServerEndsInTheWorkersLoadError never
            // starts one.
            if (serverStarted) ContentServer.Stop();
            Environment.SetEnvironmentVariable("CONTENT_SERVER_URL", previousUrl);
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// An empty component, needed only because coroutines run on a MonoBehaviour.
        /// </summary>
        private sealed class CoroutineHost : MonoBehaviour { }

        /// <summary>The stand-in content server on a free loopback port, and the game pointed at it.</summary>
        private void StartServer()
        {
            int port = FreePort();
            ContentServer.Start(port, folder);
            serverStarted = true;
            // Set after the server is started, so a request can only reach a listening port.
            Environment.SetEnvironmentVariable("CONTENT_SERVER_URL", "http://127.0.0.1:" + port);
        }

        /// <summary>Runs frames (letting real time pass for the requests) until done, at most ten seconds.</summary>
        private static void FramesUntil(Func<bool> done)
        {
            // At most 2000 frames with a 5 ms sleep each, so at least ten seconds of real time,
            // after which the assertion reports the timeout.
            for (int i = 0; i < 2000 && !done(); i++)
            {
                EngineHost.Frame();
                Thread.Sleep(5);
            }
            Assert.True(done(), "not done in time");
        }

        private static LocationDownloader.Worker Download(LocationType location)
        {
            LocationDownloader.Worker result = null;
            // The callback receives the worker whether the download succeeded or failed.
            LocationDownloader.Instance.LoadLocation(location, worker => result = worker);
            FramesUntil(() => result != null);
            return result;
        }

        private static string SavedPath(string nameOnClient)
        {
            return Path.Combine(Application.persistentDataPath, "asset_bundles", nameOnClient + ".unity3d");
        }

        [Fact]
        public void EncoderThenDecoderThroughCompressionLZMAGiveBackTheBytesWithProgressRisingToOne()
        {
            // The fixed seed gives the same input every run; 12 letters only make the data
            // compressible, which the packed-length assertion needs.
            var random = new System.Random(7);
            byte[] data = new byte[300000];
            for (int i = 0; i < data.Length; i++) data[i] = (byte)('a' + random.Next(12));
            var unpack = new GameObject("unpack").AddComponent<UnpackTest>();

            byte[] packed = null;
            unpack.StartCoroutine(unpack.EncodeAsync(data, (result, time) => packed = result));
            // Encoding must not finish inside StartCoroutine; it completes only as frames run.
            Assert.Null(packed);
            FramesUntil(() => packed != null);
            Assert.True(packed.Length < data.Length);

            var lzma = new CompressionLZMA();
            byte[] unpacked = null;
            var progress = new List<float> { lzma.ProgressCurrent };
            unpack.StartCoroutine(lzma.DecodeAsync(packed, (result, time) => unpacked = result));
            // No sleep here: this wait is bounded by a frame count, 100, with a progress sample
            // taken after each frame.
            for (int i = 0; i < 100 && unpacked == null; i++)
            {
                EngineHost.Frame();
                progress.Add(lzma.ProgressCurrent);
            }

            Assert.Equal(data, unpacked);
            Assert.Equal(0f, progress[0]);
            Assert.Contains(progress, p => p > 0f && p < 1f);
            // Progress must never fall, start at exactly 0, pass through some value strictly
            // between 0 and 1 and end at exactly 1.
            for (int i = 1; i < progress.Count; i++) Assert.True(progress[i] >= progress[i - 1], "progress went back");
            Assert.Equal(1f, progress[progress.Count - 1]);
        }

        [Fact]
        public void LocationDownloadedThroughTheWorkerIsSavedUnpackedWithItsHashAndItsAssetsLoad()
        {
            StartServer();

            LocationDownloader.Worker worker = Download(LocationType.Sochi);

            Assert.Equal(LocationDownloader.Worker.ErrorTypes.OK, worker.ErrorType);
            Assert.Equal(LocationDownloader.Worker.ProcessStatusTypes.Done, worker.ProcessStatus);
            byte[] file = Encoding.UTF8.GetBytes(Frozen);
            // The saved file is byte for byte the plain text the server holds, stored under the
            // client name LocationFrozen.
            Assert.Equal(file, File.ReadAllBytes(SavedPath("LocationFrozen")));
            // The lowercase hex MD5 of those bytes is expected in PlayerPrefs under the prefix
            // plus "frozen".
            string hash = Convert.ToHexString(MD5.HashData(file)).ToLowerInvariant();
            Assert.Equal(hash, PlayerPrefsWrapper.GetString(LocationDownloader.Instance.PREFS_LOCATION_VERSION_CODE_PREFIX + "frozen", string.Empty));
            Assert.False(File.Exists(SavedPath("LocationStadion")));

            // What RSGameResult and SoundsManager load from the saved location.
            bool loaded = false;
            // Results come back in the order asked; "missing" names no entry in the manifest and
            // must load as null.
            var receiver = new AssetBundleLoader.BundleReceiver(LocationType.Sochi, new[] { "assetBundleNames", "_sounds/frozen/wind", "win_frozen", "missing" }, () => loaded = true);
            receiver.Load();
            FramesUntil(() => loaded);
            Assert.Equal("_sounds/frozen/wind\n_sounds/frozen/crowd", ((TextAsset)receiver.items[0].obj).text);
            Assert.IsType<AudioClip>(receiver.items[1].obj);
            Assert.IsAssignableFrom<Texture>(receiver.items[2].obj);
            Assert.Null(receiver.items[3].obj);
        }

        [Fact]
        public void NameTheServerLacksEndsInTheWorkersError()
        {
            StartServer();

            LocationDownloader.Worker worker = Download(LocationType.Inferno);

            // Inferno has no file in the server folder, so the worker reports the missing file,
            // names the location and saves nothing.
            Assert.Equal(LocationDownloader.Worker.ErrorTypes.CantGetFileFromServer, worker.ErrorType);
            Assert.Contains("Inferno", worker.Error);
            Assert.False(File.Exists(SavedPath("LocationInferno")));

            // Asked for it all the same, the server answers the protocol's NotFound.
            var receiver = new ContentReceiver(LocationDownloader.CONTENT_URL);
            string error = null;
            bool received = false;
            receiver.OnError += (sender, e) => error = e.message;
            receiver.OnContentReceived += (sender, e) => received = true;
            // Calls the receiver directly, bypassing the worker, and waits for whichever event
            // fires first.
            new GameObject("host").AddComponent<CoroutineHost>().StartCoroutine(receiver.DownloadContent("inferno"));
            FramesUntil(() => error != null || received);
            Assert.False(received);
            Assert.Contains("NotFound", error);
        }

        [Fact]
        public void NoServerEndsInTheWorkersLoadError()
        {
            // A free port with no server listening, so the connection fails and the worker's error
            // comes from the load step.
            Environment.SetEnvironmentVariable("CONTENT_SERVER_URL", "http://127.0.0.1:" + FreePort());

            LocationDownloader.Worker worker = Download(LocationType.Sochi);

            Assert.Equal(LocationDownloader.Worker.ErrorTypes.OnLoad, worker.ErrorType);
            Assert.False(string.IsNullOrEmpty(worker.Error));
            Assert.False(File.Exists(SavedPath("LocationFrozen")));
        }
    }
}
