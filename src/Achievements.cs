using System.Linq;
using UnityEngine;

/// <summary>
/// An achievement is earned once its Google id is set to 1 in PlayerPrefs, so it stays earned
/// across restarts.
/// </summary>
public class Achievement
{
	public string GoogleHash;

	public bool have
	{
		get { return PlayerPrefs.GetInt(GoogleHash, 0) == 1; }
	}
}

public static class Achievements
{
	public static Achievement[] ListOfAchievements = Enumerable.Range(0, 22).Select(i => new Achievement { GoogleHash = "YOUR_ACHIEVEMENT_" + i + "_ID" }).ToArray();
}
