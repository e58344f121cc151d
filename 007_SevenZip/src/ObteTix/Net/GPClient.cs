/*
 * Defines the EventArgs payloads that the networking code in this namespace hands to event
 * subscribers, one class per kind of server reply, push notification or error. Most simply hold
 * the received protocol message behind a property with a private setter. A few convert data:
 * TimeReceivedEventArgs turns Unix seconds into a UTC DateTime, and the leaderboard, progress and
 * prize classes have second constructors that build a succeeded reply from an already received
 * full profile, so a caller can answer from cached data without a new request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using EvreRio.Net.Protocol;

namespace ObteTix.Net {

	/// <summary>
	/// Reports a network failure; packet defaults to 0 and userData to null when the caller has no
	/// packet id or context to pass back.
	/// </summary>
	public class NetworkErrorEventArgs : System.EventArgs
	{
		public NetworkErrorEventArgs(string errorDescription, Exception exception, byte packet=0, object userData=null) { 
			ErrorDescription = errorDescription; 
			Exception = exception;
			Packet = packet;
			UserData = userData;
		}
		
		public string ErrorDescription { get; private set; } 
		public Exception Exception { get; private set; } 
		public byte Packet { get; private set; }
		public object UserData {get; private set;}
	}
	
	/// <summary>
	/// Carries no data; raising the event is itself the signal that a plain acknowledgement
	/// arrived.
	/// </summary>
	public class DefaultResponseReceivedEventArgs : System.EventArgs { }

	public class TimeReceivedEventArgs : System.EventArgs
	{
		public TimeReceivedEventArgs(long timestamp) {	
			// The seconds become ticks counted from 0001-01-01, and adding 1969 years moves that
			// origin to the Unix epoch: timestamp 0 gives 1970-01-01 00:00 UTC and 86400 gives
			// 1970-01-02. A negative timestamp makes negative ticks, which the DateTime
			// constructor rejects with ArgumentOutOfRangeException.
			ReceivedTime = new DateTime(timestamp * TimeSpan.TicksPerSecond,DateTimeKind.Utc).AddYears(1969);
		} 
		
		public DateTime ReceivedTime { get; private set; }  
	}

	public class RegistrationDataReceivedEventArgs : System.EventArgs
	{
		/// <summary>
		/// Unpacks the two parts of the registration reply so subscribers reach the signature and
		/// the status directly; a null reply throws here.
		/// </summary>
		public RegistrationDataReceivedEventArgs(RegisterResponse cRegister) {	
			signature = cRegister.signature;
			completeStatus = cRegister.completeStatus;
		} 
		
		public Signature signature { get; private set; } 
		public CompleteStatusResponse completeStatus { get; private set; } 
	}

	/// <summary>
	/// This class and most below only keep the given message behind a property that callers can
	/// read but not reassign.
	/// </summary>
	public class FullProfileReceivedEventArgs : System.EventArgs
	{
		public FullProfileReceivedEventArgs(CompleteStatusResponse profile) {	
			this.profile = profile;
		} 
		
		public CompleteStatusResponse profile { get; private set; } 
	}
	
	public class SocialFlagsReceivedEventArgs : System.EventArgs
	{
		public SocialFlagsReceivedEventArgs(UserProfileMsg response) {	
			this.flags = response;
		} 
		
		public UserProfileMsg flags { get; private set; } 
	}
	
	public class UpdateProfileReceivedEventArgs : System.EventArgs
	{
		public UpdateProfileReceivedEventArgs(UpdateProfileResponse response) {	
			this.response = response;
		} 
		
		public UpdateProfileResponse response { get; private set; } 
	}
	
	public class SelectProfileReceivedEventArgs : System.EventArgs
	{
		public SelectProfileReceivedEventArgs(CSelectProfile cSelectProfile) {	
			this.selectProfile = cSelectProfile;
		} 
		
		public CSelectProfile selectProfile { get; private set; } 
	}
	
	public class GetProfileReceivedEventArgs : System.EventArgs
	{
		public GetProfileReceivedEventArgs(UserProfileMsg response) {	
			this.profile = response;
		} 
		
		public UserProfileMsg profile { get; private set; } 
	}
	
	public class UpdateOutfitsReceivedEventArgs : System.EventArgs
	{
		public UpdateOutfitsReceivedEventArgs(CUpdateOutfits cUpdateOutfits) {	
			this.updateOutfits = cUpdateOutfits;
		} 
		
		public CUpdateOutfits updateOutfits { get; private set; } 
	}
	
	public class GetOutfitsReceivedEventArgs : System.EventArgs
	{
		public GetOutfitsReceivedEventArgs(UserProfileMsg response) {	
			this.getOutfits = response;
		} 
		
		public UserProfileMsg getOutfits { get; private set; } 
	}
	
	public class UpdatePowerupReceivedEventArgs : System.EventArgs
	{
		public UpdatePowerupReceivedEventArgs(CUpdatePowerup cUpdatePowerup) {	
			this.powerup = cUpdatePowerup;
		} 
		
		public CUpdatePowerup powerup { get; private set; } 
	}
	
	public class GetPowerupsReceivedEventArgs : System.EventArgs
	{
		public GetPowerupsReceivedEventArgs(UserProfileMsg response) {	
			this.powerups = response;
		} 
		
		public UserProfileMsg powerups { get; private set; } 
	}
	
	public class UpdateActiveOutfitReceivedEventArgs : System.EventArgs
	{
		public UpdateActiveOutfitReceivedEventArgs(CUpdateActiveOutfit cUpdateActiveOutfit) {	
			this.updateActiveOutfit = cUpdateActiveOutfit;
		} 
		
		public CUpdateActiveOutfit updateActiveOutfit { get; private set; } 
	}
	
	public class GetObjectivesReceivedEventArgs : System.EventArgs
	{
		public GetObjectivesReceivedEventArgs(UserProfileMsg response) {	
			this.objectives = response;
		} 
		
		public UserProfileMsg objectives { get; private set; } 
	}
	
	public class SubmitResultsReceivedEventArgs : System.EventArgs
	{
		public SubmitResultsReceivedEventArgs(CSubmitResults response) {	
			this.response = response;
		} 
		
		public CSubmitResults response { get; private set; } 
	}

	public class LeaderBoardReceivedEventArgs : System.EventArgs
	{
		public LeaderBoardReceivedEventArgs(CLeaderboard cLeaderboard, bool fromUI = false) {
			this.response = cLeaderboard;
            // Friends versus global is read from the leaderboard type the server returned rather
            // than passed in by the caller.
            isFriends = cLeaderboard.type == LeaderboardType.FRIENDS;
            isFromUI = fromUI;
        }

        /// <summary>
        /// Synthesizes a successful leaderboard reply from a full profile instead of a server
        /// request. location is 1-based: location 2 reads element 1 of friendsLeaderboards when
        /// friends is true, else of globalLeaderboards, so location must run from 1 to that list's
        /// count or the indexing throws.
        /// </summary>
        public LeaderBoardReceivedEventArgs(CompleteStatusResponse fullProfile, int location, bool friends, bool fromUI = false)
        {
            this.response = new CLeaderboard();
            response.locationId = location;
            // Marked succeeded because the data comes from an already received profile.
            response.response = ResponseCodes.RESPONSE_SUCCEEDED;
            response.playerPosition = friends ? fullProfile.friendsLeaderboards[location - 1].playerPosition : fullProfile.globalLeaderboards[location - 1].playerPosition;
            response.records.AddRange(friends ? fullProfile.friendsLeaderboards[location - 1].records : fullProfile.globalLeaderboards[location - 1].records);
            isFriends = friends;
            isFromUI = fromUI;
        }

        public CLeaderboard response { get; private set; } 
        public bool isFriends { get; private set; } 
        public bool isFromUI { get; private set; } 
	} 

	public class GetProgressReceivedEventArgs : System.EventArgs
	{
		public GetProgressReceivedEventArgs(CGetProgress cGetProgress) {	
			this.getProgress = cGetProgress;
		} 

		/// <summary>
		/// Builds a progress reply from the full profile for a 1-based location without throwing on
		/// a bad location: it logs a warning and substitutes an all-zero record instead.
		/// </summary>
		public GetProgressReceivedEventArgs(CompleteStatusResponse fullProfile, int location) {
			this.getProgress = new CGetProgress();
			int index = location - 1;
			LocationProgress dummyProgress = null;
			if (index < 0 || fullProfile.userProfile.locationProgress.Count <= index) {
				Debug.LogWarning("Client: Wrong location in GetProgressReceivedEventArgs: " + location + 
					" received array count: " + fullProfile.userProfile.locationProgress.Count);
				// Non-positive locations fall back to Location value 6, positive ones keep their
				// number: location 0 gives index -1 and a zeroed record for 6, while location 9
				// with only 5 entries gives a zeroed record for 9.
				dummyProgress = new LocationProgress {
					location = (Location)(location > 0  ?  location : 6),
					highscoreLifetime = 0,
					highscoreWeekly = 0,
					runtimeLifetime = 0,
					runtimeWeekly = 0
				};
			}
			this.getProgress.response = ResponseCodes.RESPONSE_SUCCEEDED;
			// The index is known valid only when no dummy was made, so the list is read only on
			// that path.
			this.getProgress.locationProgress = dummyProgress == null ? fullProfile.userProfile.locationProgress[location - 1] : dummyProgress;
		}

		public CGetProgress getProgress { get; private set; } 
	} 

	public class OpenedLocationsReceivedEventArgs : System.EventArgs
	{
		public OpenedLocationsReceivedEventArgs(UserProfileMsg response) {	
			this.openedLocations = response;
		} 
		
		public UserProfileMsg openedLocations { get; private set; } 
	}

	public class BroadcastPushReceivedEventArgs : System.EventArgs
	{
		public BroadcastPushReceivedEventArgs(CBroadcastNotificationMessage cBroadcast) {	
			this.response = cBroadcast;
		} 
		
		public CBroadcastNotificationMessage response { get; private set; } 
	}

	public class DirectPushReceivedEventArgs : System.EventArgs
	{
		public DirectPushReceivedEventArgs(CDirectNotificationMessage cDirect) {	
			this.response = cDirect;
		} 
		
		public CDirectNotificationMessage response { get; private set; } 
	}

	public class CancelPushReceivedEventArgs : System.EventArgs
	{
		public CancelPushReceivedEventArgs(CCancelPushTaskMessage cCancel) {	
			this.response = cCancel;
		} 
		
		public CCancelPushTaskMessage response { get; private set; } 
	}
	
	public class GetNotAcceptedPrizesReceivedEventArgs : System.EventArgs
	{
		public GetNotAcceptedPrizesReceivedEventArgs(GetNotAcceptedPrizesResponse response) {
			// Keeps the server's own response code, which may report failure.
			this.response = response.responseCode;
			this.prizes = response.prizes;
		} 
		
		/// <summary>
		/// Built from a profile, so the code is always succeeded and the prizes are the profile's
		/// notAcceptedPrizes.
		/// </summary>
		public GetNotAcceptedPrizesReceivedEventArgs(UserProfileMsg response) {
			this.response = ResponseCodes.RESPONSE_SUCCEEDED;
			this.prizes = response.notAcceptedPrizes;
		} 
		
		public ResponseCodes response { get; private set; } 
		public List<AssignedPrizeMsg> prizes { get; private set; } 
	}

	public class GetFullProfileReceivedEventArgs : System.EventArgs
	{
		public GetFullProfileReceivedEventArgs(UserProfileMsg response) {	
			this.response = response;
		} 
		
		public UserProfileMsg response { get; private set; } 
	}
	
	public class PurchaseVerificationReceivedEventArgs : System.EventArgs
	{
		/// <summary>
		/// userData is stored as given so a handler can get back whatever context was passed with
		/// this result.
		/// </summary>
		public PurchaseVerificationReceivedEventArgs(VerifyPurchaseResponse response, object userData) {
			this.response = response;
			this.userData = userData;
		}
		
		public VerifyPurchaseResponse response { get; private set; }
		public object userData { get; private set; }
	}
}
