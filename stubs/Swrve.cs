// Stand-in for the Swrve analytics service: no service here; each named event is printed with its
// payload.
using System;
using System.Collections.Generic;
using System.Linq;

public static class Swrve
{
	public static void NamedEvent(string name, Dictionary<string, string> payload)
	{
		Console.WriteLine("Swrve event " + name + " " + string.Join(", ", payload.Select(pair => pair.Key + "=" + pair.Value)));
	}
}
