/// <summary>
/// Static fields that keep the chosen level and saved progress across scene loads.
/// </summary>
public class SceneLevel{
	public static int currentLevel = 1;
	public static int passLevel;
}
