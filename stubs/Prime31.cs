// Stand-in for the Prime31 Play Games and Play billing plugin: a local player signs in, and
// achievements and saved games are kept in memory. Billing answers unpaid and grants nothing.
using System;
using System.Collections.Generic;
using System.Text;

namespace Prime31
{
	public enum GPGSnapshotConflictPolicy { MOST_RECENTLY_MODIFIED }

	public static class GPGManager
	{
		public static event Action<string> authenticationSucceededEvent, authenticationFailedEvent;

		internal static void SignedIn(string player) => authenticationSucceededEvent?.Invoke(player);
	}

	public static class PlayGameServices
	{
		static bool signedIn;
		static List<string> unlocked = new List<string>();
		static Dictionary<string, byte[]> snapshots = new Dictionary<string, byte[]>();

		public static bool isSignedIn() => signedIn;

		/// <summary>
		/// Succeeds at once and raises the success event before returning; the real plugin signs in
		/// asynchronously and may fail.
		/// </summary>
		public static void authenticate()
		{
			signedIn = true;
			Console.WriteLine("signed in to Play Games");
			GPGManager.SignedIn("player");
		}

		public static void showAchievements() => Console.WriteLine("achievements: " + string.Join(", ", unlocked));
		public static void showLeaderboard(string id) => Console.WriteLine("leaderboard: " + id);

		public static void unlockAchievement(string id, bool showsCompletionNotification)
		{
			if (!unlocked.Contains(id)) {
				unlocked.Add(id);
				Console.WriteLine("achievement unlocked: " + id);
			}
		}

		public static void saveSnapshot(string name, bool saveAndClose, byte[] data, string description, GPGSnapshotConflictPolicy policy)
		{
			snapshots[name] = data;
			Console.WriteLine("saved game " + name + ": " + description);
		}

		public static void showSnapshotList(int maxSavedGamesToShow, string title, bool allowAdd, bool allowDelete) =>
			Console.WriteLine(title + " " + string.Join(", ", snapshots.Keys));

		public static void loadSnapshot(string name) =>
			Console.WriteLine(snapshots.TryGetValue(name, out var data) ? "loaded " + name + ": " + Encoding.UTF8.GetString(data) : "no saved game " + name);
	}

	public static class GoogleIAB
	{
		/// <summary>
		/// Prints only, with no purchase flow or result event, unlike the real plugin.
		/// </summary>
		public static void purchaseProduct(string sku) => Console.WriteLine("purchase " + sku + ": not paid");
	}
}
