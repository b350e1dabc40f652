/*
 * Singleton wrapper over the Prime31 Facebook plugin that posts scores, app requests, likes and a
 * saved screenshot. Each public action sets processing to true, which raises OnProcessingStart.
 * The matching callback sets it back to false and raises a completion event for that action, whose
 * bool is true when no error came back. Graph and post calls get their callbacks passed directly,
 * but the app request's result arrives through FacebookManager dialog events, which are subscribed
 * only between OnEnable and OnDisable. Awake keeps the first instance alive across scenes and
 * initializes the plugin once, and later copies destroy themselves.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;

public class FacebookController: SingletonBehaviour<FacebookController>
{
	private readonly string appID = "YOUR_FACEBOOK_APP_ID";
	private string appRequestMessage = "Play with me!";
	private readonly string screenshotFilename = "someScreenshot.png";
	
	public bool showDebug = false;

	/// <summary>
	/// Starting each event with an empty delegate lets the code invoke it without a null check,
	/// even when nobody has subscribed.
	/// </summary>
	public static event System.Action<bool> OnLikeApplicationFanpageCompleted = delegate { };
	public static event System.Action<bool> OnLikeAKFanpageCompleted = delegate { };
	public static event System.Action<bool> OnShareApplicationCompleted = delegate { };
	public static event System.Action<bool> OnShareNewRecordCompleted = delegate { };
	public static event System.Action<bool> OnShareNewScoreCompleted = delegate { };
	public static event System.Action OnProcessingStart = delegate { };
	public static event System.Action OnProcessingFinish = delegate { };
	
	private readonly string likeAppContentID = "409002042541579_505530802888702";
	private readonly string likeJalvaNixContentID = "89525279570_10152020493309571";
	
	private bool _processing = false;
	
	/// <summary>
	/// The setter raises a start or finish event on every assignment, even when the value does not
	/// change, so listeners get one notification per set.
	/// </summary>
	public bool processing
	{
		get { return _processing; }
		set
		{
			_processing = value;
			if (value) 
				OnProcessingStart();
			else
				OnProcessingFinish();
		}
	}
	
	/// <summary>
	/// Asks the plugin on every read instead of caching, so the value follows the live session.
	/// </summary>
	public bool loggedIn 
	{ 
		get 
		{ 
			return FacebookCombo.isSessionValid(); 
		}
	}
	
	void Log(string msg)
	{
		if (!showDebug) return;
		
		Debug.Log("Facebook Plugin: " + msg);
	}
	
	/// <summary>
	/// Builds the post text from the stored record and the current unit setting, and the result
	/// comes back through ShareNewScoreCallback.
	/// </summary>
	public void ShareNewScore()
	{
		Log("Share Score - start");
		processing = true;
		
		string message = "Try to beat my record!!!\n";
		string link = "https://www.facebook.com/FastOutlaw";
		
		// Worked example with speedRecord 41: the first branch gives Round(41 × 2.5 + 0.5) =
		// Round(103) = 103, and the other branch also multiplies by 0.6213712, giving Round(64.19)
		// = 64.
		if (GameSettings.IsKM)
			Facebook.instance.postMessageWithLink(message + "\nTry to beat me! " + GameSettings.KMstring + "\n" + "My record is: "  + Mathf.Round(GameSettings.speedRecord * 2.5f + 0.5f) + " " + GameSettings.KMstring , link, "Fast Outlaw", ShareNewScoreCallback);
		else 
			Facebook.instance.postMessageWithLink(message + "\nTry to beat me!  " + GameSettings.MILstring + "\n" + "My record is: " + Mathf.Round(GameSettings.speedRecord * .6213712f * 2.5f + 0.5f) + " " + GameSettings.MILstring, link, "Fast Outlaw", ShareNewScoreCallback);
		
		
	}
	
	/// <summary>
	/// A null error counts as success, and listeners are notified before the log line is written.
	/// </summary>
	void ShareNewScoreCallback (string error, object result)
	{
		processing = false;
		OnShareNewScoreCompleted(error == null);
		
		if (error != null)
			Log("Share Score error: " + error);
		else 
			Log("Share Score Succeeded");
	}
	
	public void ShareNewRecordScore()
	{
		Log("Share Record Score - start");
		processing = true;
		string message = "Try to beat my new record!!!\n";
		string link = "https://www.facebook.com/FastOutlaw";

		if (GameSettings.IsKM)
			Facebook.instance.postMessageWithLink(message + "\nTry to beat my new record! " + "\n" + "My record is: " + Mathf.Round(GameSettings.speedRecord * 2.5f + 0.5f) + " " + GameSettings.KMstring , link, "Fast Outlaw", ShareNewRecordScoreCallback);
		else 
			Facebook.instance.postMessageWithLink(message + "\nTry to beat my new record! " + "\n" + "My record is: " + Mathf.Round(GameSettings.speedRecord * .6213712f * 2.5f + 0.5f) + " " + GameSettings.MILstring, link, "Fast Outlaw", ShareNewRecordScoreCallback);
	}
	
	void ShareNewRecordScoreCallback (string error, object result)
	{
		processing = false;
		OnShareNewRecordCompleted(error == null);
		
		if (error != null)
			Log("Share Score error: " + error);
		else 
			Log("Share Score Succeeded");
	}
	
	/// <summary>
	/// No callback is passed here, so processing is cleared only by the share dialog success or
	/// failure handlers subscribed in OnEnable.
	/// </summary>
	public void ShareApplication()
	{
		Log("Share Application - start");
		processing = true;
		
		var data = new Dictionary<string,string>();
    	data.Add( "app_id", appID );
		data.Add( "message", appRequestMessage );
		
   		FacebookCombo.showDialog( "apprequests", data );
	}
	
	void OnShareApplicationDialogSucceededEvent(Dictionary<string, object> result)
	{
		Log("Share Succeeded");
		processing = false;
		OnShareApplicationCompleted(true);
	}
	
	void OnShareApplicationDialogFailedEvent(P31Error error)
	{
		processing = false;
		OnShareApplicationCompleted(false);
		Log("Share Error: " + error);
	}
	
	/// <summary>
	/// Posts to the content's likes edge through the graph API, and the callback reports through
	/// OnLikeApplicationFanpageCompleted.
	/// </summary>
	public void LikeApplication()
	{
		Log("Like - Application");
		processing = true;
						
		Facebook.instance.graphRequest(likeAppContentID + "/likes", HTTPVerb.POST, LikeApplicationFanpageCallback);
	}
	
	public void LikeJalvaNix()
	{
		Log("Like - JalvaNix");
		
		processing = true;
		
	    Facebook.instance.graphRequest(likeJalvaNixContentID + "/likes", HTTPVerb.POST, LikeAKFanpageCallback);
	}
	
	void LikeApplicationFanpageCallback (string error, object result)
	{
		processing = false;
		OnLikeApplicationFanpageCompleted(error == null);
		
		if (error != null)
			Log("Like Error: " + error);
		else 
			Log("Like Succeeded");
	}
	
	void LikeAKFanpageCallback (string error, object result)
	{
		processing = false;
		OnLikeAKFanpageCompleted(error == null);
		
		if (error != null)
			Log("Like Error: " + error);
		else 
			Log("Like Succeeded");
	}
	
	/// <summary>
	/// Reads the screenshot saved under persistentDataPath. If the file is missing, processing is
	/// switched off at once, so the start and finish events fire back to back and nothing is
	/// posted.
	/// </summary>
	public void CompleteShareImage()
	{
		Log("Share Image - start");
		processing = true;
		
		string path = Application.persistentDataPath + "/" + screenshotFilename;
		
		if (System.IO.File.Exists(path))
		{
			byte[] screenshot = System.IO.File.ReadAllBytes(path);
			Facebook.instance.postImage(screenshot, "This is my car in Fast Outlaw game. www.facebook.com/FastOutlaw", ShareImageCallback);
		}
		else
		{
			processing = false;
		}
	}
	
	/// <summary>
	/// Unlike the other callbacks, this one raises no completion event and only clears processing.
	/// </summary>
	void ShareImageCallback (string error, object result)
	{
		processing = false;
		if (error != null)
			Log("Share Image Error: " + error);
		else 
			Log("Share Image Succeeded");
	}
		
	/// <summary>
	/// Each subscription here is paired with a removal in OnDisable, so a disabled controller
	/// receives no plugin events.
	/// </summary>
	void OnEnable()
	{
		FacebookManager.sessionOpenedEvent += OnLoginSucceeded;
		FacebookManager.loginFailedEvent += OnLoginFailed;
		FacebookManager.reauthorizationSucceededEvent += OnReAuthSucceeded;
		FacebookManager.reauthorizationFailedEvent += OnReAuthFailedEvent;
		FacebookManager.shareDialogSucceededEvent += OnShareApplicationDialogSucceededEvent;
		FacebookManager.shareDialogFailedEvent += OnShareApplicationDialogFailedEvent;
	}

	void OnDisable()
	{
		FacebookManager.sessionOpenedEvent -= OnLoginSucceeded;
		FacebookManager.loginFailedEvent -= OnLoginFailed;
		FacebookManager.reauthorizationSucceededEvent -= OnReAuthSucceeded;
		FacebookManager.reauthorizationFailedEvent -= OnReAuthFailedEvent;
		FacebookManager.shareDialogSucceededEvent -= OnShareApplicationDialogSucceededEvent;
		FacebookManager.shareDialogFailedEvent -= OnShareApplicationDialogFailedEvent;

	}

	void OnLoginSucceeded()
	{
		Log("Login Succeeded");	
	}

	void OnLoginFailed (P31Error error)
	{
		Log("Login Failed");
	}
	
	void OnReAuthSucceeded()
	{
		Log("ReAuthentication Succeeded");
	}
    
	void OnReAuthFailedEvent(P31Error error)
	{
		Log("ReAuthentication Failed");
	}

   /// <summary>
   /// Static, so it survives scene loads and records whether a first instance already exists.
   /// </summary>
   static bool objectCreated = false;

    /// <summary>
    /// Hides the base Awake. The first instance sets itself as instance_, persists across scenes
    /// and initializes the plugin, and any later copy is destroyed immediately.
    /// </summary>
    public new void Awake()
    {
        if(!objectCreated)
        {
			instance_ = this;

            objectCreated = true;
            DontDestroyOnLoad(gameObject);

			FacebookCombo.init();
        }
        else
        {
            DestroyImmediate(gameObject);
            return;
        } 
    }
}
