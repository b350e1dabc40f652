/// <summary>
/// A scene singleton that only holds the gpgDebug flag, off by default.
/// </summary>
public class DebugManager : SingletonBehaviour<DebugManager>
{
	public bool gpgDebug = false;
}
