/// <summary>
/// A scene singleton holding the id of the main menu camera in use.
/// </summary>
public class MainMenuCameraManager : SingletonBehaviour<MainMenuCameraManager>
{
	public int current_MenuCamera_id;
}
