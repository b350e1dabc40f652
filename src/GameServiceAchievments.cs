/*
 * Menu button that fills in the analytics event fields on touch and opens the Google Play Games
 * achievements screen. If the player is not signed in, it starts sign-in instead, unless a sign-in
 * is already running. Update separately pushes locally earned achievements to the service.
 */
using UnityEngine;

public class GameServiceAchievments : MenuButtonSWRVE
{
	public override void OnTouch ()
	{
		Debug.Log ("Show Achievments");
		
		UIEventSufix = SWRVE_EventsManager.UiInterfaceSufix.Clicked;
		pure_payload = PayloadsAssembler.From_Params(PayloadsType.CURRENT_LEVEL);
		
		SWRVE_NamedEvent = "achievements";
		
		if (PlayGameServices.isSignedIn())
		    PlayGameServices.showAchievements();
		else if (!GameServiceMgr.instance.authenticating)
			GameServiceMgr.instance.Authenticate();
		
		base.OnTouch ();
	}
	bool done;
	// Update is called once per frame
    void Update()
    {
        // Runs once per component: when menu camera 11 is current, it checks indices 0 to 21 (22
        // entries), unlocks each held achievement, and sets done on the last pass.
        if ( SingletonBehaviour<MainMenuCameraManager>.instance.current_MenuCamera_id == 11 && done == false)
        {
            for (int i = 0; i <= 21; i++)
            {
                if ( Achievements.ListOfAchievements[i].have )
                {
                    PlayGameServices.unlockAchievement(Achievements.ListOfAchievements[i].GoogleHash, true);
                }
                if ( i == 21)
                {
                    done = true;
                }
            }
        }
    }
	
}
