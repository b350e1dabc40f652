using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One start of the game, as a new process would have it: the scripts and stand-ins loaded afresh
/// in a context of their own, the scene built by the example's own method and its first frame run.
/// Input lines go through the example too; what the stand-ins print is read back.
/// </summary>
sealed class Start : AssemblyLoadContext
{
	static readonly string bin = AppContext.BaseDirectory;
	const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;
	public readonly string data;
	public readonly string output;
	readonly Type program;

	/// <summary>
	/// Starts with saved data from the folder given (a restart), or a new one; runs the lines
	/// `before` ahead of the scene.
	/// </summary>
	public Start(string data = null, params string[] before)
	{
		this.data = data ?? Directory.CreateTempSubdirectory().FullName;
		program = LoadFromAssemblyPath(Path.Combine(bin, "Example.dll")).GetType("Program");
		Type("Application").GetField("persistentDataPath").SetValue(null, this.data);
		output = Read(() =>
		{
			Execute(before);
			program.GetMethod("BuildScene").Invoke(null, null);
			Execute("frame");
		});
	}

	protected override Assembly Load(AssemblyName name)
	{
		return name.Name == "Game" || name.Name == "Stubs" ? LoadFromAssemblyPath(Path.Combine(bin, name.Name + ".dll")) : null;
	}

	static string Read(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return printed.ToString().Replace("\r\n", "\n");
	}

	public Type Type(string name)
	{
		return new[] { "Game", "Stubs" }.SelectMany(assembly => LoadFromAssemblyName(new AssemblyName(assembly)).GetTypes()).First(type => type.Name == name);
	}

	/// <summary>
	/// Runs the lines as the example's input, returning what they printed.
	/// </summary>
	public string Run(params string[] lines)
	{
		return Read(() => Execute(lines));
	}

	void Execute(params string[] lines)
	{
		foreach (string line in lines)
			program.GetMethod("Execute").Invoke(null, new object[] { line });
	}

	public string Quit()
	{
		return Read(() => Type("Application").GetMethod("Quit").Invoke(null, null));
	}

	/// <summary>
	/// The member's value on the scene's object of the class, or on the class.
	/// </summary>
	public object Get(string className, string member)
	{
		Type type = Type(className);
		object target = Type("Object").GetMethod("FindObjectOfType").Invoke(null, new object[] { type });
		MemberInfo info = type.GetMember(member, all)[0];
		return info is FieldInfo field ? field.GetValue(target) : ((PropertyInfo)info).GetValue(target);
	}

	/// <summary>
	/// How many scripts of the class the scene holds.
	/// </summary>
	public int Count(string className)
	{
		Type type = Type(className);
		return ((IEnumerable)Type("Object").GetMethod("Scripts", all).Invoke(null, null)).Cast<object>().Count(type.IsInstanceOfType);
	}

	/// <summary>
	/// Adds a script of the class on a new object, as another scene would, returning what it printed.
	/// </summary>
	public string Add(string className)
	{
		object gameObject = Activator.CreateInstance(Type("GameObject"), className);
		MethodInfo add = Type("GameObject").GetMethod("AddComponent").MakeGenericMethod(Type(className));
		return Read(() => add.Invoke(gameObject, null));
	}

	/// <summary>
	/// Prints each raising of FacebookController's named events, with its value.
	/// </summary>
	public void Listen(params string[] events)
	{
		foreach (string name in events)
		{
			EventInfo info = Type("FacebookController").GetEvent(name);
			Delegate handler = info.EventHandlerType == typeof(Action) ? (Action)(() => Console.WriteLine(name)) : (Action<bool>)(value => Console.WriteLine(name + " " + value));
			info.AddEventHandler(null, handler);
		}
	}
}
