/*
 * Keeps a local cache of promotional banners: a JSON config is downloaded, parsed into AdBanner
 * entries keyed by a hash of each image URL, and saved to persistent storage along with the
 * images, whose textures are then loaded into memory. Start launches the download, which retries
 * every 3 seconds on failure. On success, image files of banners no longer listed are deleted,
 * missing images are fetched and cached ones are loaded. HasBannerForShow and RequestAdBanner
 * consider only banners with a loaded texture, and ShowBannerPopup builds a popup around a
 * BigScreen one. Initialize creates the cache directory that every file write here depends on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using MiniJSON;
using UnityEngine;


namespace Ads
{

    public class AdCacheController : MonoBehaviour
    {
        const string AD_CONFIG_URL = "https://images.elsarex.example/ad_config.json";

        const string STORAGE_PATH_BANNERS = "AdCache";

        const string STORAGE_AD_CONFIG_FILE_NAME = "ad_config.json";

        static AdCacheController instance = null;
        /// <summary>
        /// Lazily creates a GameObject holding the component and keeps it across scene loads; its
        /// Start, and so the config download, runs on the following frame.
        /// </summary>
        public static AdCacheController Instance
        {
            get 
            {
                if (instance == null)
                {
                    instance = new GameObject("AdCacheController").AddComponent<AdCacheController>();
                    DontDestroyOnLoad(instance.gameObject);
                }
                return AdCacheController.instance; 
            }
        }

        /// <summary>
        /// Maps BannerId, which is also the image file name in the cache directory, to its banner;
        /// replaced as a whole after each successful parse.
        /// </summary>
        Dictionary<string, AdBanner> localAdConfig = new Dictionary<string, AdBanner>();

        /// <summary>
        /// Consecutive config download failures, reset to 0 on success.
        /// </summary>
        int configUpdateFailsCount;

        /// <summary>
        /// Each read returns the stored value and saves it incremented, so merely reading it
        /// advances the count; an unset counter starts at 1.
        /// </summary>
        static int adShowsCounter
        {
            get
            {
                int curValue = PlayerPrefs.GetInt("adscntr", 1);
                PlayerPrefs.SetInt("adscntr", curValue + 1);
                return curValue;
            }
        }

        
        public static bool CanShowAdBannerNow
        {
            get
            {
                int tmp = adShowsCounter;
                
                Debug.Log("AdCounter = " + tmp);

                // Because every read advances the counter, reads return false, false, true, false,
                // false, true… for stored values 1, 2, 3, 4, 5, 6; a stored value of 0 or below
                // gives false.
                return tmp > 0 && tmp % 3 == 0;
            }
        }

        public static string CacheStoragePath
        {
            get
            {
                // Ends with a slash so banner ids and file names are appended directly.
                return Application.persistentDataPath + "/" + STORAGE_PATH_BANNERS + "/";
            }
        }       

        public void Initialize()
        {
            Debug.Log("Ad cache storage path: " + CacheStoragePath);
            
            if (!Directory.Exists(CacheStoragePath))
            {
                Directory.CreateDirectory(CacheStoragePath);
            }
        }

        public bool HasBannerForShow(AdBannerType type)
        {
            foreach (KeyValuePair<string, AdBanner> banner in localAdConfig)
            {
                // A banner whose image is still downloading has no texture and counts as absent.
                if (banner.Value.Type == type && banner.Value.IsValid && banner.Value.Texture != null) return true;
            }
            
            return false;
        }

        public AdBanner RequestAdBanner(AdBannerType type)
        {
            AdBanner selectedBanner = null;
             
            foreach (KeyValuePair<string, AdBanner> banner in localAdConfig)
            {
                if (banner.Value.Type == type && banner.Value.IsValid && banner.Value.Texture != null)
                {
                    selectedBanner = banner.Value;

                    // Each match has a 50% chance to end the search, otherwise the last match
                    // wins: with matches A, B, C in enumeration order, A is chosen with
                    // probability 1/2, B 1/4 and C 1/4. Returns null when nothing matches.
                    if (UnityEngine.Random.Range(0, 100) < 50) break;
                }
            }

            return selectedBanner; 
        }

        /// <summary>
        /// The callback runs immediately when no BigScreen banner is ready, and otherwise when the
        /// popup reports a click, so callers get it in both outcomes; yOffset becomes the popup
        /// root's y position.
        /// </summary>
        public bool ShowBannerPopup(Action afterPopupClosed, float yOffset = -1)
        {
            AdBannerType type = AdBannerType.BigScreen;

            if (!HasBannerForShow(type))
            {
                if (afterPopupClosed != null)
                {
                    afterPopupClosed();
                }

                return false;
            }

            UnityEngine.Object tmpObjectForRemove = Resources.Load("AdBannerPopup", typeof(AdBannerView));

            GameObject popupRoot = new GameObject("AdPopupRoot");        
        
            // The instantiated banner view is the popup's content, with no buttons.
            PopupPaperSoft popup = PopupPaperSoftSimple.BuildWithCustomContent(((UnityEngine.Object.Instantiate(tmpObjectForRemove) as AdBannerView).gameObject), new PopupButtonTamplate[] { }, (int popupID, Popup.ClickType clickType, string info) =>
            {
                // The root is destroyed by a coroutine on the singleton after a 2-second delay
                // rather than at once.
                Instance.StartCoroutine(DestroyObjectAfterObjectDestroyed(popupRoot));

                if (afterPopupClosed != null)
                {
                    afterPopupClosed();
                }
            });        

            // Parenting under the root makes the root's position and scale apply to the popup.
            popup.transform.parent = popupRoot.transform;
            popupRoot.transform.position = new Vector3(0, yOffset, 0);

            //Для совместимости с маленьким окном выигрыша
            popupRoot.transform.localScale = new Vector3(1.4f, 1.4f, 1);

            return true;
        }

        IEnumerator DestroyObjectAfterObjectDestroyed(GameObject destroyedObject)
        {
            // Real time since startup is unaffected by Time.timeScale, so the delay elapses even
            // while the game is paused.
            float realtimeSinceStartup = Time.realtimeSinceStartup;

            while (Time.realtimeSinceStartup - realtimeSinceStartup < 2)
            {
                yield return null;
            }

            Destroy(destroyedObject);
        }

        // Use this for initialization
        void Start()
        {
            SyncAdConfig();
        }
        
        /// <summary>
        /// Rebuilds the in-memory config from the saved JSON and loads each banner's texture from
        /// disk, without any network access.
        /// </summary>
        void LoadLocalAdConfig()
        {
            if (File.Exists(CacheStoragePath + STORAGE_AD_CONFIG_FILE_NAME))
            {
                string localAdConfigJson = File.ReadAllText(CacheStoragePath + STORAGE_AD_CONFIG_FILE_NAME);

                if (!string.IsNullOrEmpty(localAdConfigJson))
                {
                    ParseAdConfig(localAdConfigJson, delegate(Dictionary<string, AdBanner> newConfig)
                        {
                            if (newConfig != null)
                            {
                                localAdConfig = newConfig;

                                foreach (KeyValuePair<string, AdBanner> banner in localAdConfig)
                                {
                                    banner.Value.LoadTextureInMemory();
                                }
                            }
                        });
                }
            }
        }

        void SyncAdConfig()
        {
            StartCoroutine(DownloadBannersConfig());
        }

        IEnumerator DownloadBannersConfig()
        {
            // Attempts run while the count is 0 to 5, so at most 6 downloads are tried before the
            // retry chain ends.
            if (configUpdateFailsCount > 5)
            {
                yield break;
            }

            string url = AD_CONFIG_URL;

            using (WWW configLoader = new WWW(url))
            {
                while (!configLoader.isDone)
                {
                    // Yielding the WWW object resumes the coroutine once the request completes.
                    yield return configLoader;
                }

                if (string.IsNullOrEmpty(configLoader.error))
                {
                    //Парсим полученный файл
                    
                    string json = configLoader.text;

                    configUpdateFailsCount = 0;

                    Debug.Log("downloaded AdConfig json: " + json);

                    ParseAdConfig(json, delegate(Dictionary<string, AdBanner> newConfig)
                        {
                            if (newConfig != null)
                            {
                                //Удаляем те файлы, которые исчезли
                                
                                foreach (KeyValuePair<string, AdBanner> banner in localAdConfig)
                                {
                                    if (!newConfig.ContainsKey(banner.Key))
                                    {
                                        try
                                        {
                                            Debug.Log("Remove deprecated file: " + CacheStoragePath + banner.Key);
                                            File.Delete(CacheStoragePath + banner.Key);
                                        }
                                        catch (Exception ex)
                                        {
                                            
                                        }
                                    }
                                }
                                
                                // Saving the raw JSON lets LoadLocalAdConfig rebuild the config
                                // later.
                                File.WriteAllText(CacheStoragePath + STORAGE_AD_CONFIG_FILE_NAME, json);

                                localAdConfig = newConfig;

                                //Проверяем, что все баннеры загружены

                                foreach (KeyValuePair<string, AdBanner> banner in localAdConfig)
                                {
                                    if (banner.Value.IsValid)
                                    {
                                        if (!File.Exists(CacheStoragePath + banner.Key))
                                        {
                                            Debug.Log("Start downloading banner from url: " + banner.Value.ImageUrl);
                                            string imageUrl = banner.Value.ImageUrl;
                                            // Locals hold the URL and id the download callback
                                            // needs after the loop has moved on.
                                            string bannerId = banner.Key;

                                            StartCoroutine(DownloadImage(imageUrl, delegate(byte[] data)
                                                {
                                                    if (data != null)
                                                    {
                                                        Debug.Log("Downloaded banner from: " + imageUrl);
                                                        File.WriteAllBytes(CacheStoragePath + bannerId, data);                                                                                                   
                                                        // The banner is looked up by id when the download
                                                        // finishes, in whatever config is current at that
                                                        // moment.
                                                        localAdConfig[bannerId].LoadTextureInMemory();
                                                    }
                                                }));
                                        }
                                        else
                                        {
                                            // Image already cached: a texture is loaded only if
                                            // one is not already in memory.
                                            if (banner.Value.Texture == null)
                                            {
                                                banner.Value.LoadTextureInMemory();
                                            }
                                        }
                                    }
                                }
                            }
                        });

                    
                }
                else
                {
                    Debug.LogWarning("Cannot download adConfig from: " + url);
                    
                    // After the wait a new coroutine performs the retry, and this one ends.
                    yield return new WaitForSeconds(3);

                    configUpdateFailsCount++;

                    SyncAdConfig();
                }
            }
        }

        IEnumerator DownloadImage(string url, Action<byte[]> onImageLoaded)
        {            
            // With no callback there is nowhere to deliver the data, so nothing is downloaded.
            if (onImageLoaded == null)
            {
                yield break;
            }

            using (WWW imageLoader = new WWW(url))
            {
                while (!imageLoader.isDone)
                {
                    yield return null;
                }

                if (string.IsNullOrEmpty(imageLoader.error))
                {
                    onImageLoaded(imageLoader.bytes);
                }
                else
                {
                    // A failed download reports null, which the caller skips.
                    onImageLoaded(null);
                }                
            }
        }
        
        /// <summary>
        /// Passes the callback a dictionary of valid banners keyed by BannerId, or null when the
        /// JSON does not parse into an object with a banners array. Banners sharing an image URL
        /// share an id, so the later one replaces the earlier.
        /// </summary>
        void ParseAdConfig(string receivedConfigJson, Action<Dictionary<string, AdBanner>> onParseDone)
        {
            IDictionary xmlData = null;

            try
            {
                xmlData = MiniJSON.Json.Deserialize(receivedConfigJson) as IDictionary;
            }
            catch (Exception ex)
            {
                Debug.LogWarning(ex);

                xmlData = null;
            }

            if (xmlData != null)
            {
                // A missing key reads as null through the non-generic indexer and falls through to
                // the null result.
                IList bannersArrayJson = xmlData["banners"] as IList;

                if (bannersArrayJson != null)
                {
                    Dictionary<string, AdBanner> tmpResult = new Dictionary<string, AdBanner>();

                    foreach (IDictionary bannerJson in bannersArrayJson)
                    {
                        AdBanner parsedBanner = ParseAdBannerFromJson(bannerJson);
                        
                        // Only entries with both image and store URLs are kept; the type is not
                        // checked, so Unknown banners are stored but never match a request.
                        if (parsedBanner.IsValid)
                        {
                            tmpResult[parsedBanner.BannerId] = parsedBanner;
                        }
                    }

                    if (onParseDone != null)
                    {
                        onParseDone(tmpResult);
                    }

                    return;
                }
            }           
            
            if (onParseDone != null)
            {
                onParseDone(null);           		
            }
            
        }

        AdBanner ParseAdBannerFromJson(IDictionary bannerJson)
        {
            string type = string.Empty;
            string gameName = string.Empty;;
            string imgUrl = string.Empty; ;
            string storeUrl = string.Empty; ;

            try
            {
                // Missing or non-string fields become null via as; a null entry throws, which is
                // logged and leaves all fields empty, so the banner is invalid.
                type = bannerJson["type"] as string;
                imgUrl = bannerJson["imgUrl"] as string;
                storeUrl = bannerJson["storeUrl"] as string;
                gameName = bannerJson["gameName"] as string;
            }
            catch (Exception ex)
            {
                Debug.LogWarning(ex);
            }

            return new AdBanner(type, gameName, imgUrl, storeUrl);
        }

        public class AdBanner
        {
            public AdBanner(string type, string gameName, string imageUrl, string storeUrl)
            {
                // Only the exact lowercase strings map to a known type; anything else, including
                // null, is Unknown.
                switch (type)
                { 
                    case "bigscreen":
                        Type = AdBannerType.BigScreen;
                        break;
                    case "smallline":
                        Type = AdBannerType.SmallLine;
                        break;
                    default:
                        Type = AdBannerType.Unknown;
                        break;
                }

                GameName = gameName;
                ImageUrl = imageUrl;
                StoreUrl = storeUrl;

                // The hex string from SHA.SHA1HexString of the UTF-8 image URL bytes serves as
                // both id and cache file name; invalid banners get an empty id.
                BannerId = IsValid ? SHA.SHA1HexString(System.Text.Encoding.UTF8.GetBytes(ImageUrl)) : string.Empty;
            }

            public AdBannerType Type{ get; private set; }

            public string GameName{ get; private set; }

            public string ImageUrl{ get; private set; }

            public string StoreUrl{ get; private set; }
            
            public string BannerId{ get; private set; }

            public bool IsValid
            {
                get 
                {
                    // Type and game name are not required for validity.
                    if (String.IsNullOrEmpty(ImageUrl) || String.IsNullOrEmpty(StoreUrl))                                    
                    {
                        return false;
                    }

                    return true;
                }
            }

            public Texture2D Texture{ get; private set; }

            public void UnloadTextureFromMemory()
            {
                if (Texture != null)
                {
                    // Textures are Unity objects, so they are released with Destroy rather than
                    // left to the garbage collector.
                    GameObject.Destroy(Texture);

                    Texture = null;
                }    
            }

            public void LoadTextureInMemory()
            {
                // Unloading first keeps a reload from leaving the previous texture allocated.
                UnloadTextureFromMemory();

                if (IsValid)
                {
                    string storageTexturePath = CacheStoragePath + BannerId;
                    
                    if (File.Exists(storageTexturePath))
                    {
                        byte[] rawBytes = File.ReadAllBytes(storageTexturePath);
                     
                        if (rawBytes != null)
                        {
                            // The 1×1 texture is a placeholder that LoadImage resizes to the
                            // decoded image; Apply(false) uploads it without generating mipmaps.
                            Texture = new Texture2D(1, 1, TextureFormat.RGB24, false);
                            Texture.LoadImage(rawBytes);
                            Texture.Apply(false);
                        }
                    }                    
                }                
            }           
        }
    }
}
