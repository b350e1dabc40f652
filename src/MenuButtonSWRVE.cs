using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A menu button whose touch sends its named UI event, with its suffix and payload.
/// </summary>
public class MenuButtonSWRVE : MenuButton
{
	public SWRVE_EventsManager.UiInterfaceSufix UIEventSufix;
	public Dictionary<string, string> pure_payload;
	public string SWRVE_NamedEvent;

	public override void OnTouch()
	{
		SingletonBehaviour<SWRVE_EventsManager>.instance.UiEvent(SWRVE_NamedEvent, UIEventSufix, pure_payload);
		base.OnTouch();
	}
}
