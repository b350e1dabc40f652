using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Plays Unity's part: builds the scene, runs its frames, and turns each input line into what the
/// UI, the inspector and the game's other scripts would do.
/// </summary>
public static class Program
{
	/// <summary>
	/// The one argument, where given, is the folder for saved data (PlayerPrefs, the screenshot).
	/// </summary>
	public static void Main(string[] args)
	{
		if (args.Length > 0)
			Application.persistentDataPath = args[0];
		BuildScene();
		Application.RunFrame();
		string line;
		while ((line = Console.ReadLine()) != null)
			Execute(line);
		Application.Quit();
	}

	public static void BuildScene()
	{
		GameObject container = new GameObject("Container");
		container.AddComponent<KeepContainerOnLoad>();
		container.AddComponent<DebugManager>();
		container.AddComponent<SWRVE_EventsManager>();
		container.AddComponent<FlurryController>();
		container.AddComponent<FacebookController>();
		container.AddComponent<GameServiceMgr>();
		container.AddComponent<AdsScript>();

		GameObject menu = new GameObject("Menu");
		menu.AddComponent<MainMenuCameraManager>();
		menu.AddComponent<ChartButton>().area = "main_menu";
		menu.AddComponent<GameServiceAchievments>();
		menu.AddComponent<GameServiceLeaderboards>();
	}

	/// <summary>
	/// `frame`, `load N`, or `CLASS MEMBER [ARG...]`: calls the method, or sets the field or
	/// property, of the scene's object of CLASS, or of the class where the member is static.
	/// </summary>
	public static void Execute(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		if (words[0] == "frame")
		{
			Application.RunFrame();
			return;
		}
		if (words[0] == "load")
		{
			Application.LoadLevel(int.Parse(words[1]));
			BuildScene();
			return;
		}

		Type type = typeof(AdsScript).Assembly.GetTypes().Concat(typeof(Application).Assembly.GetTypes()).First(t => t.Name == words[0]);
		object target = UnityEngine.Object.FindObjectOfType(type);
		const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;
		MethodInfo method = type.GetMethods(flags).FirstOrDefault(m => m.Name == words[1]);
		if (method != null)
		{
			object[] args = method.GetParameters().Select((parameter, i) => Convert(words, i + 2, parameter.ParameterType)).ToArray();
			method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
			return;
		}
		FieldInfo field = type.GetField(words[1], flags);
		PropertyInfo property = type.GetProperty(words[1], flags);
		if (field != null)
			field.SetValue(target, Convert(words, 2, field.FieldType));
		else
			property.SetValue(target, Convert(words, 2, property.PropertyType));
	}

	/// <summary>
	/// The word at index converted to type, enums by name; null where the line has no such word.
	/// </summary>
	static object Convert(string[] words, int index, Type type)
	{
		if (index >= words.Length)
			return null;
		return type.IsEnum ? Enum.Parse(type, words[index]) : System.Convert.ChangeType(words[index], type, CultureInfo.InvariantCulture);
	}
}
