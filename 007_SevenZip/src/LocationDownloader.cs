using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using ObteTix.Content;

/// <summary>
/// Класс, отвечающий за загрузку данных о локациях из сети, проверки версии и т.п.
/// </summary>
public class LocationDownloader : MonoBehaviour
{
	/// <summary>
	/// Текущая версия клиента - все локации будут загружены заново при несоответствии
	/// </summary>
	public const string PROTOCOL_VERSION = "2_3";

	/// <summary>
	/// Сервер, с которого следует качать данные (the setting CONTENT_SERVER_URL names another)
	/// </summary>
	public static string CONTENT_URL { get { return Environment.GetEnvironmentVariable("CONTENT_SERVER_URL") ?? "http://203.0.113.10:18778"; } }

	/// <summary> Данные о локациях - [тип локации, имя ассета на сервере]  </summary>
	public static readonly Dictionary<LocationType, string> LOCATIONS_NAMES_ON_SERVER = new Dictionary<LocationType, string>()
	{
		{ LocationType.Stadion, "stadion"},
		{ LocationType.Sochi, "frozen"},
		{ LocationType.Inferno, "inferno"}
	};

	/// <summary> Данные о локациях - [тип локации, имя ассета в локаций клиента]  </summary>
	public static readonly Dictionary<LocationType, string> LOCATIONS_NAMES_ON_CLIENT = new Dictionary<LocationType, string>()
	{
		{ LocationType.Stadion, "LocationStadion"},
		{ LocationType.Sochi, "LocationFrozen"},
		{ LocationType.Inferno, "LocationInferno"}
	};

	/// <summary> Минимальная версия локаций. Если версия клиента меньше указанной - качай содержимое </summary>
	public static readonly Dictionary<LocationType, int> LOCATIONS_VERSIONS = null;

	/// <summary> Префиксный префикс ключей [+location +LOCATIONS_VERSIONS) значений версии для загруженных локаций в  PlayerPrefs </summary>
	public string PREFS_LOCATION_VERSION_CODE_PREFIX = "prfsgmVrsnCdhsh";

	/// <summary>
	/// Ключ последней загруженной версии клиента, нужен чтобы при обновлении клиента все данные о загруженных 
	/// локация перекачивались из сети.
	/// </summary>
	public string PREFS_LAST_CLIENT_VERSION = "prfsgmVrsnCdvrsn";


	/// <summary> Ссылка на синглтон класса </summary>
	private static LocationDownloader instance = null;

	/// <summary> Ссылка на игровой объект синглтона </summary>
	private static GameObject instanceGo = null;


	/// <summary> Информация о всех загрузках - [тип локации, параметры загружаемых файлов] </summary>
	private Dictionary<LocationType, Worker> workers = new Dictionary<LocationType, Worker>();

	/// <summary> Ссылка на экземпляр класса, получающего данные о доступных для скачивания файлах </summary>
	private ContentReceiver checkVersionsReceiver = null;

	/// <summary> Идентификатор попапа с инфой о прогрессе загрузки. Если попап не существует - значение индентификатора -1. </summary>
	private int popupId = -1;

	/// <summary>
	/// Статический конструктор для корректной инициализации ссылок
	/// </summary>
	static LocationDownloader()
	{
		instance = null;
		instanceGo = null;
	}
	/// <summary>
	/// Ссылка на синглтон класса
	/// </summary>
	public static LocationDownloader Instance
	{
		get
		{
			if (instanceGo == null)
			{
				instanceGo = new GameObject("LocationDownloader");
				instance = instanceGo.AddComponent<LocationDownloader>();
			}

			return instance;
		}
	}

	#region MonoBehaviour

	private void Awake()
	{
		CheckVersions();
		
	}

	/// <summary>
	/// На фрейм - обновляем инфу о загрузках
	/// </summary>
	private void Update()
	{
		if (workers.Count > 0)
		{
			foreach (LocationType locationType in Enum.GetValues(typeof(LocationType)))
			{
				Worker worker = null;
				if (workers.TryGetValue(locationType, out worker) == true)
				{
					worker.Progress();
				}
			}
		}
	}

	/// <summary>
	/// Игровой объект уничтожен - чисти яйца
	/// </summary>
	private void OnDestroy()
	{
		StopAllCoroutines();
	}

	#endregion // MonoBehaviour
	/// <summary>
	/// Перегруженный метод, пока без параметров, вызов метода приводит к созданию этого класса
	/// </summary>
	public void Initialize()
	{

	}

	private void CheckVersions()
	{
		string lastVersion = PlayerPrefsWrapper.GetString(PREFS_LAST_CLIENT_VERSION, string.Empty);

		string folderPath = Application.persistentDataPath + "/asset_bundles/";

		if (lastVersion != MenuScreenManager.VERSION)
		{
			foreach (var kvp in LOCATIONS_NAMES_ON_CLIENT)
			{
				string locationPath = folderPath + kvp.Value + ".unity3d";

				if (File.Exists(locationPath) == true)
				{
					File.Delete(locationPath);
				}

				PlayerPrefsWrapper.SetString(PREFS_LOCATION_VERSION_CODE_PREFIX + LOCATIONS_NAMES_ON_SERVER[kvp.Key], string.Empty);
			}

			PlayerPrefsWrapper.SetString(PREFS_LAST_CLIENT_VERSION, MenuScreenManager.VERSION);

			return;
		}

		checkVersionsReceiver = new ContentReceiver(CONTENT_URL);

		checkVersionsReceiver.OnAvailableContentReceived += delegate(object sender, ContentReceiver.AvailableContentReceivedEventsArgs e)
		{
			foreach (ContentDescriptorMsg desc in e.response.contentFiles)
			{
				string hash = PlayerPrefsWrapper.GetString(PREFS_LOCATION_VERSION_CODE_PREFIX + desc.name, string.Empty);

				if (!hash.Equals(desc.hash))
				{
					LocationType type = LocationType.None;

					foreach (KeyValuePair<LocationType, string> kvp in LOCATIONS_NAMES_ON_SERVER)
					{
						if (kvp.Value.Equals(desc.name) == true)
						{
							type = kvp.Key;
							break;
						}
					}
					if (type != LocationType.None)
					{
						if (File.Exists(folderPath + LOCATIONS_NAMES_ON_CLIENT[type] + ".unity3d") == true)
						{
							PopupPaperSoftSimple.BuildSimpleWithTitle("Update available", "Do you want to download\nnew version of " + type + " ?", 
								new PopupButtonTamplate[] { PopupButtonTamplate.Yes, PopupButtonTamplate.No },
							                                          delegate(int popupID, Popup.ClickType clickType, string info)
							                                          {
								if (clickType == Popup.ClickType.ON_BUTTON && info == PopupButtonTamplate.Yes.ToString())
								{
									string locationPath = folderPath + LOCATIONS_NAMES_ON_CLIENT[type] + ".unity3d";
									File.Delete(locationPath);
									LocationManager.InitializeLoaded();
									MainMenuPlayButton.UpdateButtonStage();
									LocationManager.DownloadLocation(type);
								}
							});
						}
					}
					else Debug.LogWarning("Not defined content name: " + desc.name);
				}
			}
		};

		checkVersionsReceiver.OnError += delegate(object sender, ContentReceiver.ErrorEventsArgs e)
		{
			Debug.LogWarning("Can't receive list of available content for check versions");
		};
		
		StartCoroutine(checkVersionsReceiver.GetAvailableContent());
	}

	private IEnumerator IsExistsWWW(string path, LocationType location, Action<LocationType, bool, string> onResult)
	{
	    var www = new WWW(path);
		yield return www;

		if (!string.IsNullOrEmpty(www.error))
		{
			string error = "Can't load location " + location + "\nerror: " + www.error;
			string edited = string.Empty;
			for (int i = 0; i < error.Length; ++i)
			{
				edited += error[i];
				if (((i % 25) == 0))
				{
					edited += "\n";
				}
			}

			onResult(location, false, edited);
		}
		else
		{
			onResult(location, true, string.Empty);

		}
	}

	/// <summary>
	/// Проверяем на наличие скаченной локации
	/// </summary>
	/// <param name="location"></param>
	/// <param name="onResult"></param>
	public void IsLocationLoaded(LocationType location, Action<LocationType,bool,string> onResult)
	{
		if (onResult == null)
		{
			Debug.LogWarning("Bad parameter onResult for IsLocationLoaded()");
			return;
		}

		if (location == LocationType.None 
			|| location == LocationType.COUNT)
		{
			onResult(location, false, "Bad location: " + location);
			return;
		}
		if (location == LocationType.Stadion)
		{
			onResult(location, true, string.Empty);
			return;
		}

		string folderPath = Application.persistentDataPath + "/asset_bundles/";

		string locationNameOnClient = LOCATIONS_NAMES_ON_CLIENT[location];

		if (System.IO.File.Exists(folderPath + locationNameOnClient + ".unity3d") == true)
		{
			onResult(location, true, string.Empty);
		}
		else onResult(location, false, "Location #" + location + " not exists on disk.");
	}

	public void LoadLocation(LocationType location, Action<Worker> onResult)
	{
		Worker newWorker = new Worker(location, onResult, null);
		if (workers.ContainsKey(location) == true)
		{
			newWorker.ThrowError(Worker.ErrorTypes.LoadInProgressAlready, "Location " + location + " downloading already in progress.");
			Debug.Log("Location " + location + " downloading already in progress.");
			return;
		}

		PopupLoadingContent.OnUpdateContent popupLoadingContentCallback = delegate(ref string status, ref float progress)
		{
			progress = newWorker.Progress();
			if (newWorker.ProcessStatus == Worker.ProcessStatusTypes.Connecting)
			{
				status = "Connecting to the server...";
			}
			else if (newWorker.ProcessStatus == Worker.ProcessStatusTypes.Downloading)
			{
				float size = (newWorker.Size / 1024f / 1024f);
				status = "Loading game resources: " + (size * newWorker.DownloadProcess).ToString("#0.00")
					+ "/" + size.ToString("#0.00") + " Mb";
			}
			else if (newWorker.ProcessStatus == Worker.ProcessStatusTypes.Unpacking)
			{
				status = "Unpacking resources...";
			}
			else if (newWorker.ProcessStatus == Worker.ProcessStatusTypes.Done)
			{
				status = "Done";
			}
			else
			{
				status = "Something wrong...";
			}
		};

		Popup.OnClick popupLoadingContentOnClick = delegate(int popupID, Popup.ClickType clickType, string info)
		{
			if (clickType == Popup.ClickType.ON_BUTTON)
			{
				if (info == "Cancel")
				{
					this.StopAllCoroutines();
					workers.Clear();
				}
			}
		};

		popupId = PopupManager.ShowLoadingContent(popupLoadingContentOnClick, popupLoadingContentCallback);

		workers.Add(location, newWorker);

		newWorker.Receiver.OnAvailableContentReceived += delegate(object sender, ContentReceiver.AvailableContentReceivedEventsArgs e)
		{
			Worker worker = GetWorkerByReceiver(sender as ContentReceiver);
			LocationType receivedLocation = (worker == null) ? (LocationType)(-1) : worker.Location;

			bool isValid = false;
			for (int i = e.response.contentFiles.Count - 1; i >= 0; --i)
			{
				string nameOfContent = e.response.contentFiles[i].name;
				if (LOCATIONS_NAMES_ON_SERVER[receivedLocation] == nameOfContent)
				{
					worker.Receiver.SelectContent(nameOfContent);
					StartCoroutine(worker.Receiver.GetPublicKey());
					isValid = true;
					break;
				}
			}
			if (isValid == false)
			{
				RemoveWorker(sender as ContentReceiver);
				PopupManager.HidePopup(popupId);
				popupId = -1;
				worker.ThrowError(Worker.ErrorTypes.CantGetFileFromServer, "No items for location\n" + receivedLocation);
			}
		};

		newWorker.Receiver.OnPublicKeyReceived += delegate(object sender, ContentReceiver.PublicKeyReceivedEventsArgs e)
		{
			Worker worker = GetWorkerByReceiver(sender as ContentReceiver);

			string nameOfContent = worker.Receiver.CurrentContentName();

			worker.StartDownloadContent();

			StartCoroutine(worker.Receiver.DownloadContent(nameOfContent));
		};

		newWorker.Receiver.OnContentReceived += delegate(object sender, ContentReceiver.ContentReceivedEventsArgs e)
		{
			Worker worker = GetWorkerByReceiver(sender as ContentReceiver);
			LocationType receivedLocation = (worker == null) ? (LocationType)(-1) : worker.Location;
			
			if (receivedLocation != LocationType.None)
			{
				worker.StartUnpackingContent(e.data, delegate(byte[] result, float time)
				{ 	
					SaveLocationOnDisk(receivedLocation, result, worker.Receiver.CurrentContentName(), worker.Receiver.CurrentContentHash());
					PopupManager.HidePopup(popupId);
					popupId = -1;
					worker.Done();
					RemoveWorker(sender as ContentReceiver);
				});
			}
			else
			{
				PopupManager.HidePopup(popupId);
				popupId = -1;
				worker.Done();
				RemoveWorker(sender as ContentReceiver);
			}
		};

		newWorker.Receiver.OnError += delegate(object sender, ContentReceiver.ErrorEventsArgs e)
		{
			Worker worker = GetWorkerByReceiver(sender as ContentReceiver);
			PopupManager.HidePopup(popupId, true);
			popupId = -1;

			if (worker != null)
			{
				Debug.Log("LocationDownloader: Error " + e.message);

				worker.ThrowError(Worker.ErrorTypes.OnLoad, e.message);
				RemoveWorker(worker.Receiver);
			}
		};

		newWorker.ConnectToServer();

		StartCoroutine(newWorker.Receiver.GetAvailableContent());
	}
	private void SaveLocationOnDisk(LocationType location, byte[] data, string nameOfContent, string hash)
	{
		if (data == null)
		{
			Debug.Log("Cancel write " + location + " to disk. NULL data.");
			return;
		}

		string locationNameOnClient = LOCATIONS_NAMES_ON_CLIENT[location];
		
		string path = Application.persistentDataPath + "/asset_bundles/";
		
		if (!Directory.Exists(path))
		{
			Directory.CreateDirectory(path);
		}
		
		path += locationNameOnClient + ".unity3d";
		
		int i = 0;
		BinaryWriter writer = null;
		
		while (i < 3)
		{
			try
			{
				
				writer = new BinaryWriter(new FileStream(path, FileMode.Create));
				writer.Write(data);
				PlayerPrefsWrapper.SetString(PREFS_LOCATION_VERSION_CODE_PREFIX + nameOfContent, hash);
				break;
			}
			catch (Exception)
			{
				i++;
				continue;
			}
			finally
			{
				if (writer != null)
				{
					writer.Close();
					writer = null;
				}
			}
		}
	}

	private Worker GetWorkerByReceiver(ContentReceiver receiver)
	{
		Worker result = null;

		foreach (LocationType key in workers.Keys)
		{
			if (workers[key].Receiver == receiver)
			{
				result = workers[key];				
				break;
			}
		}

		return result;
	}

	private void RemoveWorker(ContentReceiver receiver)
	{
		Worker worker = GetWorkerByReceiver(receiver);
		LocationType receivedLocation = (worker == null) ? (LocationType)(-1) : worker.Location;
		
		if (receivedLocation != LocationType.None)
		{
			workers.Remove(receivedLocation);
		}
	}

	/// <summary>
	/// Объект, содержащий данные о стадии загрузки файла. 
	/// Пришлось все обьявить public - иначе не видно из за вложенных обработчиков событий
	/// </summary>
	public class Worker
	{

		public enum ErrorTypes
		{
			OK						=	0,
			CantGetFileFromServer	=	1,
			LoadInProgressAlready	=	2,
			OnLoad					=	3,

			Unknown					=	4
		}

		public enum ProcessStatusTypes
		{ 
			Connecting	=	0,
			Downloading	=   1,
			Unpacking	=   2,
			Done		=   3,

			Unknown		=   4
		}

		/// <summary>
		/// Приемник для файлов с сервера
		/// </summary>
		private ContentReceiver receiver = null;

		/// <summary>
		/// Колбэк, вызываемый при получении ответа от сервера
		/// </summary>
		private Action<Worker> resultEvent = null;

		/// <summary>
		/// Колбэк, вызываемый на фрейм до окончания загрузки
		/// </summary>
		private Action<Worker> progressEvent = null;

		/// <summary>
		/// Тип загружаемого файла
		/// </summary>
		private LocationType location = LocationType.Stadion;

		/// <summary>
		/// Код ошибки, если она была
		/// </summary>
		private ErrorTypes errorType = ErrorTypes.Unknown;

		/// <summary>
		/// Статус загрузки
		/// </summary>
		private ProcessStatusTypes processStatus = ProcessStatusTypes.Unknown;

		/// <summary>
		/// Текст ошибки, если она была
		/// </summary>
		private string error = null;

		/// <summary>
		/// Алгоритм сжатия
		/// </summary>
		private CompressionLZMA compressor = null;

		/// <summary>
		/// Ссылка на поток декомпрессии
		/// </summary>
		private IEnumerator compression = null;

		/// <summary>
		/// Предыдущее значение прогресса скачивания, чтобы 
		/// подобие прогрессбара не откатывался назад при ошибке
		/// </summary>
		private float previousProgressValue = 0;

		/// <summary>
		/// Прогресс подключения
		/// </summary>
		private float connectingToServerProgress = 0;

		/// <summary>
		/// Прогресс распаковки
		/// </summary>
		private float unpackingProgress = 0;

		/// <summary>
		/// Конструктор, создает приемник
		/// </summary>
		public Worker(LocationType location, Action<Worker> onResultEvent, Action<Worker> progressEvent)
		{
			receiver = new ContentReceiver(CONTENT_URL);
			this.location = location;
			resultEvent = onResultEvent;
			this.progressEvent = progressEvent;
		}

		public ContentReceiver 		Receiver				{ get { return receiver; } }
		public LocationType   		Location				{ get { return location;} }

		public ProcessStatusTypes	ProcessStatus			{ get { return processStatus; } }


		/// <summary>
		/// Текущий размер загрузки (кидать в подсказку, суммируя все Worker.Size в одну ценность)
		/// </summary>
		public int Size 
		{
			get
			{
				return receiver.CurrentContentSize();
			}
		}

		/// <summary>
		/// Текущий прогресс загрузки (кидать в подсказку)
		/// </summary>
		public float DownloadProcess
		{
			get
			{
				return previousProgressValue;
			}
		}

		/// <summary>
		/// Код ошибки или статус OK
		/// </summary>
		public ErrorTypes ErrorType	{ get { return errorType; } }

		public string Error 
		{ 
			get { return error; }
		}

		public void Done()
		{
			unpackingProgress = 1f;
			processStatus = ProcessStatusTypes.Done;
			errorType = Worker.ErrorTypes.OK;
			error = string.Empty;

			if (resultEvent != null)
			{
				resultEvent(this);
			}
		}
		public void ConnectToServer()
		{
			connectingToServerProgress = 0f;
			processStatus = ProcessStatusTypes.Connecting;
		}

		public void StartDownloadContent()
		{
			connectingToServerProgress = 1f;
			previousProgressValue = 0;
			processStatus = ProcessStatusTypes.Downloading;
		}

		public void StartUnpackingContent(byte[] data, Action<byte[], float> onFinish)
		{
			previousProgressValue = 1f;
			unpackingProgress = 0f;
			processStatus = ProcessStatusTypes.Unpacking;

			compressor = new CompressionLZMA();

			compression = compressor.DecodeAsync(data, onFinish);
		}
		
		/// <summary>
		/// Расчет текущего прогресса загрузки
		/// </summary>
		public float Progress()
		{
			if (compression != null
				&& compression.MoveNext() == false)
			{
				compression = null;
			}

			float newDownloadValue = (processStatus == ProcessStatusTypes.Downloading ? receiver.GetCurrentRequestProgress() : 0);

			if (previousProgressValue < newDownloadValue)
			{
				previousProgressValue = newDownloadValue;
			}

			if (progressEvent != null
				&& newDownloadValue >= 0)
			{
				progressEvent(this);
			}

			if (compressor != null)
			{
				unpackingProgress = compressor.ProgressCurrent;
			}
			float result = connectingToServerProgress * 0.1f + previousProgressValue * 0.7f + unpackingProgress * 0.2f;

			if (result < 0) result = 0;
			if (result > 1f) result = 1f;

			return result;
		}

		/// <summary>
		/// Установка ошибки
		/// </summary>
		public void ThrowError(ErrorTypes errorType, string error)
		{
			unpackingProgress = 1f;
			processStatus = ProcessStatusTypes.Done;
			this.errorType = errorType;
			this.error = error;

			if (resultEvent != null)
			{
				resultEvent(this);
			}
		}
	}
}
