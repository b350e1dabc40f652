/*
 * Opens a store developer page in the browser, then reports this button's area string as a
 * cross-promotion event.
 */
using UnityEngine;

public class ChartButton : MenuButton
{

    public string area;

    public override void  OnTouch()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=TalreRix");

        SingletonBehaviour<SWRVE_EventsManager>.instance.CrossPromotion(area);
    }
}
