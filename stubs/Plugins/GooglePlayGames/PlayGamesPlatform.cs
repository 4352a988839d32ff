// Stands in for Google Play Games (GooglePlayGames, GooglePlayGames.BasicApi): a local player is signed in and has no achievements.
using System;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		static readonly PlayGamesPlatform instance = new PlayGamesPlatform();

		public static PlayGamesPlatform Instance { get { return instance; } }

		/// <summary>The desktop's local player counts as signed in.</summary>
		public bool IsAuthenticated()
		{
			return true;
		}

		/// <summary>The signed-in player's achievements: none.</summary>
		public void LoadAchievements(Action<IAchievement[]> callback)
		{
			callback(new IAchievement[0]);
		}

		/// <summary>An achievement's details; null, as the player has none.</summary>
		public Achievement GetAchievement(string achievementId)
		{
			return null;
		}

		public void ShowAchievementsUI()
		{
			Debug.Log("Google Play Games: achievements UI (nothing to draw)");
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public class Achievement
	{
		public string Name = "";
		public string Description = "";
		public bool IsIncremental;
		public int TotalSteps;
	}
}
