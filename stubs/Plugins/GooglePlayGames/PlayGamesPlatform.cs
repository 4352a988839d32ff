// Stands in for Google Play Games (GooglePlayGames, GooglePlayGames.BasicApi): nobody is signed in, so there are no achievements.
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

		public bool IsAuthenticated()
		{
			return false;
		}

		/// <summary>The signed-in player's achievements: none, as nobody is signed in.</summary>
		public void LoadAchievements(Action<IAchievement[]> callback)
		{
			callback(new IAchievement[0]);
		}

		/// <summary>An achievement's details; null when not signed in.</summary>
		public Achievement GetAchievement(string achievementId)
		{
			return null;
		}

		public void ShowAchievementsUI()
		{
			Debug.Log("Google Play Games: not signed in, achievements UI not shown");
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
