using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using EvreRio.Net.Protocol;
using ObteTix.Net;
using DeviceType = EvreRio.Net.Protocol.DeviceType;

/// <summary>
/// The game's link to its online server. It registers the player, keeps the signature and the last full status in
/// the saved settings, sends results, friends, profile updates and daily-reward claims, and loads progress and
/// the friends leaderboards. Each request is one HTTP POST of the request written with PrecompiledSerializer to the
/// server's address plus the request's path; the reply is read with the same serializer. The address comes from
/// the GAME_SERVER_URL setting. Without it, or when the server can't be reached, every request is reported through
/// NetworkError and the game goes on with what was kept.
/// </summary>
public class Client : MonoBehaviour
{
	public enum SocialAuthStatus { None, OK, Fail }

	/// <summary>
	/// The setting holding the server's address, e.g. http://127.0.0.1:8085/. It is read when the client starts.
	/// </summary>
	public const string SERVER_URL_VARIABLE = "GAME_SERVER_URL";

	private const int MAX_LEADERBOARD_SIZE = 100;
	private const string ID_KEY = "client_id";
	private const string SECURE_ID_KEY = "client_secure_id";
	private const string STATUS_KEY = "client_status";
	private const string WEEK_KEY = "client_week";

	/// <summary>
	/// The requests. Each goes to its own path, its name in lower case; its value is the packet byte of its errors.
	/// </summary>
	private enum Packet : byte { Register = 1, Status, Submit, Progress, Friends, Profile, DailyReward }

	private static readonly DateTime EPOCH = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	private static Client instance;
	public static Client Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject go = new GameObject("Client");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<Client>();
			}
			return instance;
		}
	}

	public event EventHandler<NetworkErrorEventArgs> NetworkError;
	public event EventHandler<FullProfileReceivedEventArgs> FullProfileReceived;
	public event EventHandler<DefaultResponseReceivedEventArgs> DefaultResponseReceived;

	private readonly PrecompiledSerializer serializer = new PrecompiledSerializer();
	private string serverUrl;
	private Signature signature;
	private CompleteStatusResponse status;
	private long serverOffset;
	private long? previousTimeRecord;
	private LocationType activeLocationForUI;
	private readonly Dictionary<Socialization, List<string>> friends = new Dictionary<Socialization, List<string>>();
	private readonly Dictionary<string, Texture2D> avatars = new Dictionary<string, Texture2D>();

	/// <summary>
	/// The player's name on the boards: the server's until a social profile gives another.
	/// </summary>
	public string facebookName = string.Empty;
	public string googleId;
	public string googleToken;
	public SocialAuthStatus FirstSocialStatus;

	/// <summary>
	/// The secure id the server gave at registration; null before.
	/// </summary>
	public static byte[] DeviceID
	{
		get { return Instance.signature == null ? null : Instance.signature.secureId; }
	}

	public int pid
	{
		get { return signature == null ? 0 : signature.id; }
	}

	public bool IsIdLoaded()
	{
		return pid > 0;
	}

	public bool SubmitResultSucces { get; private set; }

	/// <summary>
	/// Set by a status that arrives in another week than the last one seen; cleared once the leaderboard has opened.
	/// </summary>
	public bool IsWeekEnds { get; private set; }

	/// <summary>
	/// The first-login reward stays on offer while the profile holds no Facebook account.
	/// </summary>
	public bool FirstLoginInFacebook
	{
		get { return status == null || status.userProfile == null || !status.userProfile.socialInfo.Exists(s => s.socializationType == Socialization.FB); }
	}

	public bool FirstLoginInGoogle
	{
		get { return string.IsNullOrEmpty(googleId); }
	}

	/// <summary>
	/// Seconds until the weekly boards are reset (Monday 00:00 UTC) by the server's clock, as far as the last status
	/// tells it (a kept one gives the device's clock); 0 before any status.
	/// </summary>
	public long SecondsToWeekend
	{
		get
		{
			if (status == null)
				return 0;
			DateTime now = DateTime.UtcNow.AddMilliseconds(serverOffset);
			return (long)(WeekStart(now).AddDays(7) - now).TotalSeconds;
		}
	}

	/// <summary>
	/// The player's week time before the last submit, until the board has shown the climb (GUIReorderShowDone); the
	/// current week time otherwise.
	/// </summary>
	public long PreviousTimeRecord
	{
		get { return previousTimeRecord.HasValue ? previousTimeRecord.Value : WeekTimeOnLocation(activeLocationForUI); }
	}

	public void GUIReorderShowDone()
	{
		previousTimeRecord = null;
	}

	/// <summary>
	/// The location the leaderboard shows; setting it fills the board from the last status.
	/// </summary>
	public LocationType ActiveLocationForUI
	{
		get { return activeLocationForUI; }
		set
		{
			activeLocationForUI = value;
			ShowBoard();
		}
	}

	public long BestTimeOnLocation(LocationType location)
	{
		LocationProgress progress = Progress(location);
		return progress == null ? 0L : progress.runtimeLifetime;
	}

	public long WeekTimeOnLocation(LocationType location)
	{
		LocationProgress progress = Progress(location);
		return progress == null ? 0L : progress.runtimeWeekly;
	}

	private void Awake()
	{
		instance = this;
		serverUrl = Environment.GetEnvironmentVariable(SERVER_URL_VARIABLE);
		if (PlayerPrefsWrapper.GetInt(ID_KEY, 0) > 0)
		{
			signature = new Signature();
			signature.id = PlayerPrefsWrapper.GetInt(ID_KEY, 0);
			signature.secureId = Convert.FromBase64String(PlayerPrefsWrapper.GetString(SECURE_ID_KEY, string.Empty));
		}
		string kept = PlayerPrefsWrapper.GetString(STATUS_KEY, string.Empty);
		if (kept.Length > 0)
		{
			status = Read<CompleteStatusResponse>(Convert.FromBase64String(kept));
		}
	}

	/// <summary>
	/// Registers the player on the first call, loads the full status on later ones.
	/// </summary>
	public void Initialize()
	{
		StartCoroutine(LoadStatus(null));
	}

	/// <summary>
	/// Loads the status for the leaderboard, then opens it, also when the server could not be reached.
	/// </summary>
	public void NeedUpdateLeaderboard()
	{
		StartCoroutine(LoadStatus(delegate(bool loaded) {
			if (LeaderboardManager.Instance != null)
				LeaderboardManager.Instance.ShowLeaderboard();
			IsWeekEnds = false;
		}));
	}

	/// <summary>
	/// Loads the status and lets the daily rewards decide from the last claim and the server's time.
	/// </summary>
	public void RequestDailyRewards()
	{
		StartCoroutine(LoadStatus(delegate(bool loaded) {
			if (loaded)
			{
				DailyRewardInfoMsg info = status.userProfile.dailyRewardInfo;
				DailyRewards.Check(info == null ? 0L : info.lastTimestamp, info == null ? 0 : info.lastNumber, status.serverTime);
			}
		}));
	}

	/// <summary>
	/// Claims the day's reward: day is the streak's day, serverTime the server's time of the check.
	/// </summary>
	public void SendDailyRewards(long serverTime, int day)
	{
		UpdateDailyRewardInfoRequest request = new UpdateDailyRewardInfoRequest();
		request.signature = signature;
		request.info = new DailyRewardInfoMsg();
		request.info.lastTimestamp = serverTime;
		request.info.lastNumber = day;
		StartCoroutine(Post<DailyRewardInfoResponse>(Packet.DailyReward, request, delegate(DailyRewardInfoResponse reply) {
			if (reply.responseCode != ResponseCodes.OK)
			{
				Fail(Packet.DailyReward, "daily reward refused: " + reply.responseCode, null);
				return;
			}
			if (status != null)
				status.userProfile.dailyRewardInfo = reply.info;
			Raise(DefaultResponseReceived, new DefaultResponseReceivedEventArgs());
		}));
	}

	/// <summary>
	/// Sends the finished run's time on the played location. SubmitResultSucces turns true once the server has it;
	/// the location's progress is then reloaded.
	/// </summary>
	public void SumbitCurrentScores()
	{
		LocationType location = LocationManager.GetPreloadedLocation();
		int points = (int)GameInfo.GetInstance().GetCoin();
		long time = TimeCounter.Instance.GameMilliseconds;
		previousTimeRecord = WeekTimeOnLocation(location);
		SubmitResultSucces = false;
		StartCoroutine(Submit(location, time, points));
	}

	/// <summary>
	/// Sends the player's name and social id to the server; withToken adds the push token.
	/// </summary>
	public void UpdateProfile(Socialization social, bool withToken = false)
	{
		UpdateInfo update = new UpdateInfo();
		update.deviceType = DeviceType.Android;
		update.info = new SocialInfo();
		update.info.name = facebookName;
		update.info.id = social == Socialization.GooglePlus ? googleId : null;
		update.info.token = withToken ? googleToken : null;
		SUpdateProfile request = new SUpdateProfile();
		request.signature = signature;
		request.updateInfo = update;
		StartCoroutine(Post<UpdateProfileResponse>(Packet.Profile, request, delegate(UpdateProfileResponse reply) { }));
	}

	public void AddFriend(Socialization social, string id)
	{
		if (!friends.ContainsKey(social))
			friends[social] = new List<string>();
		if (!friends[social].Contains(id))
			friends[social].Add(id);
	}

	/// <summary>
	/// Sends the friends gathered by AddFriend, then reloads the status so the boards show them. The wire has no
	/// Google member for friends: Google Play ids go in the game-center slot, as the Android build's game center is
	/// Google Play Games.
	/// </summary>
	public void PostFriendsList(Socialization social)
	{
		SAddFriends request = new SAddFriends();
		request.signature = signature;
		request.friendType = social == Socialization.GooglePlus ? Socialization.GC : social;
		if (friends.ContainsKey(social))
			request.ids.AddRange(friends[social]);
		StartCoroutine(Post<CAddFriend>(Packet.Friends, request, delegate(CAddFriend reply) {
			Raise(DefaultResponseReceived, new DefaultResponseReceivedEventArgs());
			Initialize();
		}));
	}

	/// <summary>
	/// Loads the avatars of Google players (id to picture address); the boards show them from then on.
	/// </summary>
	public void LoadGoogleAvatars(Dictionary<string, string> urls)
	{
		foreach (KeyValuePair<string, string> url in urls)
			if (!avatars.ContainsKey(url.Key) && !string.IsNullOrEmpty(url.Value))
				StartCoroutine(LoadAvatar(url.Key, url.Value));
	}

	private IEnumerator LoadAvatar(string id, string url)
	{
		WWW www = new WWW(url);
		yield return www;
		if (string.IsNullOrEmpty(www.error))
			avatars[id] = www.texture;
	}

	private IEnumerator Submit(LocationType location, long time, int points)
	{
		if (signature == null)
			yield return StartCoroutine(LoadStatus(null));
		if (signature == null)
			yield break;
		SSubmitResults request = new SSubmitResults();
		request.signature = signature;
		request.location = (Location)Wire(location);
		request.points = points;
		request.time = time;
		yield return StartCoroutine(Post<CSubmitResults>(Packet.Submit, request, delegate(CSubmitResults reply) {
			SubmitResultSucces = reply.response == ResponseCodes.Ok;
			if (!SubmitResultSucces)
				Fail(Packet.Submit, "result refused: " + reply.response, null);
		}));
		if (!SubmitResultSucces)
			yield break;
		SGetProgress progress = new SGetProgress();
		progress.signature = signature;
		progress.location = (Location)Wire(location);
		yield return StartCoroutine(Post<CGetProgress>(Packet.Progress, progress, delegate(CGetProgress reply) {
			if (reply.response != ResponseCodes.OK || reply.locationProgress == null)
				return;
			if (status != null)
			{
				List<LocationProgress> list = status.userProfile.locationProgress;
				int index = list.FindIndex(p => p.location == reply.locationProgress.location);
				if (index >= 0)
					list[index] = reply.locationProgress;
				else
					list.Add(reply.locationProgress);
				Keep();
			}
		}));
	}

	/// <summary>
	/// Registers when there is no signature yet, else loads the full status; then calls done with whether a status
	/// came.
	/// </summary>
	private IEnumerator LoadStatus(Action<bool> done)
	{
		bool loaded = false;
		if (signature == null)
		{
			RegisterRequest request = new RegisterRequest();
			request.deviceInfo = new DeviceInfoMsg();
			request.deviceInfo.deviceType = DeviceType.Android;
			request.deviceInfo.pushToken = googleToken;
			request.maxLeaderboardSize = MAX_LEADERBOARD_SIZE;
			yield return StartCoroutine(Post<RegisterResponse>(Packet.Register, request, delegate(RegisterResponse reply) {
				if (reply.signature == null)
				{
					Fail(Packet.Register, "registration refused", null);
					return;
				}
				signature = reply.signature;
				PlayerPrefsWrapper.SetInt(ID_KEY, signature.id);
				PlayerPrefsWrapper.SetString(SECURE_ID_KEY, Convert.ToBase64String(signature.secureId));
				loaded = TakeStatus(Packet.Register, reply.completeStatus);
			}));
		}
		else
		{
			CompleteStatusRequest request = new CompleteStatusRequest();
			request.signature = signature;
			request.maxLeaderboardSize = MAX_LEADERBOARD_SIZE;
			yield return StartCoroutine(Post<CompleteStatusResponse>(Packet.Status, request, delegate(CompleteStatusResponse reply) {
				loaded = TakeStatus(Packet.Status, reply);
			}));
		}
		if (done != null)
			done(loaded);
	}

	/// <summary>
	/// Keeps a full status and fills the board from it. A status refused for the signature drops the signature, so
	/// the next request registers again.
	/// </summary>
	private bool TakeStatus(Packet packet, CompleteStatusResponse reply)
	{
		if (reply == null || reply.responseCode != ResponseCodes.OK || reply.userProfile == null)
		{
			if (reply != null && reply.responseCode == ResponseCodes.AUTHORIZATION_FAILED)
				signature = null;
			Fail(packet, "status refused: " + (reply == null ? "none" : reply.responseCode.ToString()), null);
			return false;
		}
		status = reply;
		serverOffset = reply.serverTime - (long)(DateTime.UtcNow - EPOCH).TotalMilliseconds;
		Keep();
		string week = WeekStart(EPOCH.AddMilliseconds(reply.serverTime)).ToString("yyyy-MM-dd");
		string lastWeek = PlayerPrefsWrapper.GetString(WEEK_KEY, string.Empty);
		if (lastWeek.Length > 0 && lastWeek != week)
			IsWeekEnds = true;
		PlayerPrefsWrapper.SetString(WEEK_KEY, week);
		Raise(FullProfileReceived, new FullProfileReceivedEventArgs(reply));
		ShowBoard();
		return true;
	}

	private void Keep()
	{
		PlayerPrefsWrapper.SetString(STATUS_KEY, Convert.ToBase64String(Write(status)));
	}

	/// <summary>
	/// Puts the friends board of ActiveLocationForUI from the last status into TimeStorage.
	/// </summary>
	private void ShowBoard()
	{
		int location = Wire(activeLocationForUI);
		if (status == null || location < 1 || location > status.friendsLeaderboards.Count)
			return;
		LeaderBoardReceivedEventArgs board = new LeaderBoardReceivedEventArgs(status, location, true, true);
		List<HighscoreInfo> times = new List<HighscoreInfo>();
		HighscoreInfo self = null;
		foreach (EvreRio.Net.Protocol.LeaderboardRecord record in board.response.records)
		{
			HighscoreInfo info = new HighscoreInfo();
			info.Name = record.name;
			info.Score = record.score;
			info.userId = record.id.ToString();
			info.googleId = record.googleId;
			info.fbId = record.facebookId;
			info.gcId = record.gamecenterId;
			info.Type = string.IsNullOrEmpty(record.facebookId) ? HighscoreType.Google : HighscoreType.Facebook;
			info.MillisecondsRunning = record.weekTime;
			info.MillisecondsRunningBest = record.lifeTime;
			info.position = record.position;
			info.positionInFriends = record.position;
			info.activeHelmet = record.activeOutfit;
			info.coinsReward = record.prizeCoins;
			if (record.googleId != null && avatars.ContainsKey(record.googleId))
				info.Avatar = avatars[record.googleId];
			if (record.id == pid)
				self = info;
			times.Add(info);
		}
		if (self != null && string.IsNullOrEmpty(facebookName))
			facebookName = self.Name;
		TimeStorage.SelfHighscore = self;
		TimeStorage.FriendsTimes = times.ToArray();
	}

	private LocationProgress Progress(LocationType location)
	{
		if (status == null || status.userProfile == null)
			return null;
		return status.userProfile.locationProgress.Find(p => (int)p.location == Wire(location));
	}

	/// <summary>
	/// Posts a request to its path and hands the read reply to answered; a missing address, a failed transfer or an
	/// unreadable reply goes to NetworkError instead.
	/// </summary>
	private IEnumerator Post<T>(Packet packet, object request, Action<T> answered)
	{
		if (string.IsNullOrEmpty(serverUrl))
		{
			Fail(packet, "offline: " + SERVER_URL_VARIABLE + " is not set", null);
			yield break;
		}
		WWW www = new WWW(serverUrl.TrimEnd('/') + "/" + packet.ToString().ToLowerInvariant(), Write(request));
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{
			Fail(packet, www.error, null);
			yield break;
		}
		T reply;
		try
		{
			reply = Read<T>(www.bytes);
		}
		catch (Exception e)
		{
			Fail(packet, "unreadable reply", e);
			yield break;
		}
		answered(reply);
	}

	private byte[] Write(object message)
	{
		MemoryStream stream = new MemoryStream();
		serializer.Serialize(stream, message);
		return stream.ToArray();
	}

	private T Read<T>(byte[] data)
	{
		return (T)serializer.Deserialize(new MemoryStream(data), null, typeof(T));
	}

	private void Fail(Packet packet, string description, Exception exception)
	{
		Debug.LogWarning("Client: " + packet + " failed: " + description);
		Raise(NetworkError, new NetworkErrorEventArgs(description, exception, (byte)packet));
	}

	private void Raise<T>(EventHandler<T> handler, T args) where T : EventArgs
	{
		if (handler != null)
			handler(this, args);
	}

	/// <summary>
	/// The protocol numbers locations from 1: Stadion is 1.
	/// </summary>
	private static int Wire(LocationType location)
	{
		return (int)location + 1;
	}

	private static DateTime WeekStart(DateTime time)
	{
		return time.Date.AddDays(-(((int)time.DayOfWeek + 6) % 7));
	}
}
