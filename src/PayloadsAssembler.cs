using System.Collections.Generic;

public enum PayloadsType
{
	CURRENT_LEVEL
}

public static class PayloadsAssembler
{
	/// <summary>
	/// A payload holding the value of each type asked for.
	/// </summary>
	public static Dictionary<string, string> From_Params(params PayloadsType[] types)
	{
		Dictionary<string, string> payload = new Dictionary<string, string>();
		foreach (PayloadsType type in types)
		{
			if (type == PayloadsType.CURRENT_LEVEL)
				payload.Add("current_level", LevelsManager.currentEndlessLevelId.ToString());
		}
		return payload;
	}
}
