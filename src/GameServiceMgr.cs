/*
 * Owns Google Play Games sign-in and exposes loggedIn and authenticating for the menu buttons.
 * Awake reads a persisted opt-out flag, subscribes to the plugin's result events and initializes
 * the plugin. Start then attempts an automatic sign-in, unless the flag is set or a player is
 * already signed in. A failed sign-in sets the flag so later launches skip the automatic attempt,
 * and only a success that followed an explicit Authenticate call clears it again.
 */
using UnityEngine;

public class GameServiceMgr : SingletonBehaviour<GameServiceMgr>
{
	public bool loggedIn = false;
	public bool authenticating = false;
	
	bool _dontAuthenticateOnStart = false;
	
	/// <summary>
	/// The setter writes through to PlayerPrefs, whereas Awake assigns the backing field directly,
	/// so loading the stored value does not write it back.
	/// </summary>
	bool dontAuthenticateOnStart
	{
		get
		{
			return _dontAuthenticateOnStart;
		}
		set
		{
			_dontAuthenticateOnStart = value;
			PlayerPrefs.SetInt("GPGDontAuthenticate", value ? 1 : 0);
		}
	}
	
	bool userTriedToAuthenticate = false;
	
	static readonly string clientId = "YOUR_GPG_CLIENT_ID";
	
	
	void Awake ()
	{
		_dontAuthenticateOnStart = PlayerPrefs.GetInt("GPGDontAuthenticate", 0) != 0;
		
		GPGManager.authenticationFailedEvent += OnAuthenticationFailedEvent;
		GPGManager.authenticationSucceededEvent += OnAuthenticationSucceededEvent;
		GPGManager.userSignedOutEvent += OnUserSignedOut;
		
		PlayGameServices.init( clientId, true, true, true);
	}
	
	void Start ()
	{
		AuthenticateOnStart();
	}
	
	public void AuthenticateOnStart()
	{
		if (!dontAuthenticateOnStart && !PlayGameServices.isSignedIn())
		{
				authenticating = true;
				PlayGameServices.authenticate();
					PlayGameServices.setWelcomeBackToastSettings(GPGToastPlacement.Top, 10);
		}
	}
	
	public void Authenticate()
	{
		userTriedToAuthenticate = true;
		authenticating = true;
		
		PlayGameServices.authenticate();
			PlayGameServices.setWelcomeBackToastSettings(GPGToastPlacement.Top, 10);
	}
	
	void OnAuthenticationFailedEvent( string error )
	{
		if (DebugManager.instance.gpgDebug)
			Debug.Log("GPG Authentication Failed: " + error);
		
		authenticating = false;
		
		dontAuthenticateOnStart = true;
	}

	void OnAuthenticationSucceededEvent( string userId )
	{
		if (DebugManager.instance.gpgDebug)
			Debug.Log("GPG Authentication succeeded");
		
		loggedIn = true;
		authenticating = false;
		
		if (userTriedToAuthenticate)
		{
			dontAuthenticateOnStart = false;
			userTriedToAuthenticate = false;
		}
		
	}

	void OnUserSignedOut()
	{
		if (DebugManager.instance.gpgDebug)
			Debug.Log("GPG user signed out");
		
		loggedIn = false;
	}
}
