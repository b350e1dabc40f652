// Stand-in for the Facebook plugin: no social network here. Each call is printed and answered at
// once: with success, or with the error that the setting Facebook.requestError names. The
// FacebookManager methods play the device's side, raising the plugin's login and re-authorisation
// results.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Prime31
{
	public enum HTTPVerb
	{
		GET,
		POST
	}

	public class P31Error
	{
		public readonly string message;

		public P31Error(string message)
		{
			this.message = message;
		}

		public override string ToString()
		{
			return message;
		}
	}

	public static class FacebookCombo
	{
		public static bool sessionValid;

		public static void init()
		{
			Console.WriteLine("FacebookCombo init");
		}

		public static bool isSessionValid()
		{
			return sessionValid;
		}

		public static void showDialog(string dialogType, Dictionary<string, string> options)
		{
			Console.WriteLine("FacebookCombo dialog " + dialogType + " " + string.Join(", ", options.Select(pair => pair.Key + "=" + pair.Value)));
			FacebookManager.DialogAnswered(Facebook.requestError);
		}
	}

	public class Facebook
	{
		public static readonly Facebook instance = new Facebook();
		public static string requestError;

		void Answer(string request, Action<string, object> completionHandler)
		{
			Console.WriteLine("Facebook " + request.Replace("\n", "\\n"));
			completionHandler(requestError, null);
		}

		public void postMessageWithLink(string message, string link, string linkName, Action<string, object> completionHandler)
		{
			Answer("post \"" + message + "\" link " + link + " (" + linkName + ")", completionHandler);
		}

		public void graphRequest(string graphPath, HTTPVerb httpMethod, Action<string, object> completionHandler)
		{
			Answer(httpMethod + " " + graphPath, completionHandler);
		}

		public void postImage(byte[] image, string message, Action<string, object> completionHandler)
		{
			Answer("image of " + image.Length + " bytes \"" + message + "\"", completionHandler);
		}
	}

	public static class FacebookManager
	{
		public static event Action sessionOpenedEvent;
		public static event Action<P31Error> loginFailedEvent;
		public static event Action reauthorizationSucceededEvent;
		public static event Action<P31Error> reauthorizationFailedEvent;
		public static event Action<Dictionary<string, object>> shareDialogSucceededEvent;
		public static event Action<P31Error> shareDialogFailedEvent;

		static void Answer(string error, Action succeeded, Action<P31Error> failed)
		{
			if (error == null)
				succeeded?.Invoke();
			else
				failed?.Invoke(new P31Error(error));
		}

		internal static void DialogAnswered(string error)
		{
			Answer(error, () => shareDialogSucceededEvent?.Invoke(new Dictionary<string, object>()), shareDialogFailedEvent);
		}

		/// <summary>
		/// The device's login result: the session opened with no error, else the login failed with it.
		/// </summary>
		public static void loginAnswered(string error)
		{
			Answer(error, sessionOpenedEvent, loginFailedEvent);
		}

		public static void reauthorizationAnswered(string error)
		{
			Answer(error, reauthorizationSucceededEvent, reauthorizationFailedEvent);
		}
	}
}
