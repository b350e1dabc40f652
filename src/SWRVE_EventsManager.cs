using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds each event's name and payload and sends it to Swrve.
/// </summary>
public class SWRVE_EventsManager : SingletonBehaviour<SWRVE_EventsManager>
{
	public enum UiInterfaceSufix
	{
		Clicked
	}

	public void CrossPromotion(string area)
	{
		Dictionary<string, string> payload = new Dictionary<string, string>();
		payload.Add("area", area);
		Swrve.NamedEvent("cross_promotion", payload);
	}

	public void UiEvent(string name, UiInterfaceSufix sufix, Dictionary<string, string> payload)
	{
		Swrve.NamedEvent("ui." + name + "." + sufix.ToString().ToLower(), payload);
	}
}
