// Plain stand-in for Prime31's Play Game Services plug-in (Google Play Games sign-in, achievements, leaderboards, real-time rooms):
// signed out until authenticate, which raises GPGManager.authenticationSucceededEvent on the next frame; unlocked achievements and
// submitted scores are recorded in public lists, and a leaderboard's scores come back through loadScoresSucceededEvent.
// Rooms connect to a stand-in opponent; what the game sends is recorded, and a test makes the opponent send, disconnect or leave.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace Prime31
{
	public enum GPGToastPlacement { Top, TopCenter }

	public enum GPGLeaderboardTimeScope { AllTime }

	public enum GPGRoomUpdateStatus { Ok }

	public class GPGScore
	{
		public string leaderboardId;
		public string playerId;
		public long value;
		public int rank;
	}

	public class GPGRoom
	{
		public string roomId;

		public override string ToString () { return roomId; }
	}

	public static class GPGManager
	{
		public static event Action<string> authenticationSucceededEvent;
		public static event Action<List<GPGScore>> loadScoresSucceededEvent;

		// test hook: drops every handler (the host's reset does not run OnDisable)
		public static void testReset ()
		{
			authenticationSucceededEvent = null;
			loadScoresSucceededEvent = null;
		}

		internal static void authenticationSucceeded (string playerId) { if (authenticationSucceededEvent != null) authenticationSucceededEvent(playerId); }
		internal static void loadScoresSucceeded (List<GPGScore> scores) { if (loadScoresSucceededEvent != null) loadScoresSucceededEvent(scores); }
	}

	public static class PlayGameServices
	{
		// test hooks: the signed-in player's id, the achievements unlocked (in order, once each) and every score submitted
		// (a test may add other players' scores to the list)
		public static string localPlayerId = "jogador";
		public static readonly List<string> unlockedAchievements = new List<string>();
		public static readonly List<GPGScore> submittedScores = new List<GPGScore>();

		static bool signedIn, authorized;

		public static void testReset ()
		{
			localPlayerId = "jogador";
			unlockedAchievements.Clear();
			submittedScores.Clear();
			signedIn = authorized = false;
		}

		// test hook: the player authorized the game on an earlier run (attemptSilentAuthentication signs them in)
		public static void testAuthorizedBefore () { authorized = true; }

		public static bool isSignedIn ()
		{
			return signedIn;
		}

		public static void authenticate ()
		{
			PluginRunner.Later(() =>
			{
				signedIn = authorized = true;
				GPGManager.authenticationSucceeded(localPlayerId);
			});
		}

		// signs in without asking only a player who authorized the game before (and did not sign out)
		public static void attemptSilentAuthentication ()
		{
			if (authorized) authenticate();
		}

		public static void signOut ()
		{
			signedIn = authorized = false;
		}

		public static void setAchievementToastSettings (GPGToastPlacement placement, int offset)
		{
		}

		public static void showAchievements ()
		{
		}

		public static void showLeaderboard (string leaderboardId)
		{
		}

		public static void unlockAchievement (string achievementId, bool showsCompletionNotification)
		{
			if (signedIn && !unlockedAchievements.Contains(achievementId)) unlockedAchievements.Add(achievementId);
		}

		public static void submitScore (string leaderboardId, long score, string scoreTag)
		{
			if (signedIn) submittedScores.Add(new GPGScore { leaderboardId = leaderboardId, playerId = localPlayerId, value = score });
		}

		// each player's best score on the leaderboard, ranked from the highest
		public static void loadScoresForLeaderboard (string leaderboardId, GPGLeaderboardTimeScope timeScope, bool isSocial, bool personalWindow)
		{
			if (!signedIn) return;
			Dictionary<string, GPGScore> best = new Dictionary<string, GPGScore>();
			foreach (GPGScore s in submittedScores)
				if (s.leaderboardId == leaderboardId && (!best.ContainsKey(s.playerId) || best[s.playerId].value < s.value))
					best[s.playerId] = s;
			List<GPGScore> scores = new List<GPGScore>();
			foreach (GPGScore s in best.Values) scores.Add(new GPGScore { leaderboardId = s.leaderboardId, playerId = s.playerId, value = s.value });
			scores.Sort((a, b) => b.value.CompareTo(a.value));
			for (int i = 0; i < scores.Count; i++) scores[i].rank = i + 1;
			PluginRunner.Later(() => GPGManager.loadScoresSucceeded(scores));
		}
	}

	public static class GPGMultiplayerManager
	{
		public static event Action<GPGRoom, GPGRoomUpdateStatus> onRoomCreatedEvent;
		public static event Action<GPGRoom, GPGRoomUpdateStatus> onJoinedRoomEvent;
		public static event Action<GPGRoom, GPGRoomUpdateStatus> onRoomConnectedEvent;
		public static event Action<string> onP2PConnectedEvent;
		public static event Action<string> onP2PDisconnectedEvent;
		public static event Action<string> onPeerLeftEvent;
		public static event Action<string> onInvitationRemovedEvent;
		public static event Action<string, byte[]> onRealTimeMessageReceivedEvent;
		public static event Action<bool> onInvitePlayersCompletedEvent;
		public static event Action<bool> onInvitationInboxCompletedEvent;

		// test hook: drops every handler (the host's reset does not run OnDisable)
		public static void testReset ()
		{
			onRoomCreatedEvent = null;
			onJoinedRoomEvent = null;
			onRoomConnectedEvent = null;
			onP2PConnectedEvent = null;
			onP2PDisconnectedEvent = null;
			onPeerLeftEvent = null;
			onInvitationRemovedEvent = null;
			onRealTimeMessageReceivedEvent = null;
			onInvitePlayersCompletedEvent = null;
			onInvitationInboxCompletedEvent = null;
		}

		internal static void roomCreated (GPGRoom room) { if (onRoomCreatedEvent != null) onRoomCreatedEvent(room, GPGRoomUpdateStatus.Ok); }
		internal static void joinedRoom (GPGRoom room) { if (onJoinedRoomEvent != null) onJoinedRoomEvent(room, GPGRoomUpdateStatus.Ok); }
		internal static void roomConnected (GPGRoom room) { if (onRoomConnectedEvent != null) onRoomConnectedEvent(room, GPGRoomUpdateStatus.Ok); }
		internal static void p2pConnected (string id) { if (onP2PConnectedEvent != null) onP2PConnectedEvent(id); }
		internal static void p2pDisconnected (string id) { if (onP2PDisconnectedEvent != null) onP2PDisconnectedEvent(id); }
		internal static void peerLeft (string id) { if (onPeerLeftEvent != null) onPeerLeftEvent(id); }
		internal static void messageReceived (string id, byte[] data) { if (onRealTimeMessageReceivedEvent != null) onRealTimeMessageReceivedEvent(id, data); }
		internal static void invitePlayersCompleted (bool ok) { if (onInvitePlayersCompletedEvent != null) onInvitePlayersCompletedEvent(ok); }
		internal static void invitationInboxCompleted (bool ok) { if (onInvitationInboxCompletedEvent != null) onInvitationInboxCompletedEvent(ok); }
	}

	public static class GPGMultiplayer
	{
		// test hooks: the stand-in opponent's participant id, whether one is found when a room is made,
		// and every message the game sent to the room (UTF-8 text, in order)
		public static string opponentId = "oponente";
		public static bool opponentAvailable = true;
		public static readonly List<string> sentMessages = new List<string>();

		static GPGRoom room;
		static bool opponentIn;
		static int rooms;

		public static void testReset ()
		{
			opponentId = "oponente";
			opponentAvailable = true;
			sentMessages.Clear();
			room = null;
			opponentIn = false;
		}

		public static bool isConnected { get { return room != null && opponentIn; } }

		public static void createRoomProgrammatically (int minAutoMatchPlayers, int maxAutoMatchPlayers, long exclusiveBitmask, int variant)
		{
			Open(true);
		}

		public static void startQuickMatch (int minOpponents, int maxOpponents, long exclusiveBitmask, int variant)
		{
			Open(true);
		}

		public static void joinRoomWithInvitation (string invitationId)
		{
			Open(false);
		}

		// the player picks a friend to invite: the room is made with the stand-in opponent
		public static void showPlayerSelector (int minPlayers, int maxPlayers, int variant)
		{
			PluginRunner.Later(() => GPGMultiplayerManager.invitePlayersCompleted(true));
			Open(true);
		}

		// the stand-in has no invitations: the inbox closes with none accepted
		public static void showInvitationInbox ()
		{
			PluginRunner.Later(() => GPGMultiplayerManager.invitationInboxCompleted(false));
		}

		public static void leaveRoom ()
		{
			room = null;
			opponentIn = false;
		}

		public static void sendReliableRealtimeMessageToAll (byte[] data)
		{
			if (isConnected) sentMessages.Add(Encoding.UTF8.GetString(data));
		}

		public static void sendUnreliableRealtimeMessageToAll (byte[] data)
		{
			if (isConnected) sentMessages.Add(Encoding.UTF8.GetString(data));
		}

		// test hooks: the stand-in opponent sends a message, loses its connection, or leaves the room
		public static void opponentSends (string text)
		{
			if (isConnected) GPGMultiplayerManager.messageReceived(opponentId, Encoding.UTF8.GetBytes(text));
		}

		public static void opponentDisconnects ()
		{
			if (!isConnected) return;
			opponentIn = false;
			GPGMultiplayerManager.p2pDisconnected(opponentId);
		}

		public static void opponentLeaves ()
		{
			if (!isConnected) return;
			opponentIn = false;
			GPGMultiplayerManager.peerLeft(opponentId);
		}

		// created (or joined) on the next frame; with an opponent at hand it connects on the frame after
		static void Open (bool creates)
		{
			GPGRoom novo = new GPGRoom { roomId = "sala" + (++rooms) };
			room = novo;
			opponentIn = false;
			bool withOpponent = opponentAvailable;
			PluginRunner.Later(() =>
			{
				if (room != novo) return;
				if (creates) GPGMultiplayerManager.roomCreated(novo); else GPGMultiplayerManager.joinedRoom(novo);
				if (!withOpponent) return;
				PluginRunner.Later(() =>
				{
					if (room != novo) return;
					opponentIn = true;
					GPGMultiplayerManager.p2pConnected(opponentId);
					GPGMultiplayerManager.roomConnected(novo);
				});
			});
		}
	}
}
