/// <summary>
/// Game constants: scene build indices, level count and the saved level states.
/// </summary>
public class GameConfig {
	// Scene build indices; the welcome scene is 0 and the levels follow on consecutive indices.
	public const int CHOOSELEVEL_LEVELINDEX = 1;
	public const int TUTORIAL_LEVELINDEX = 2;
	public const int CREDITS_LEVELINDEX = 3;
	public const int QUALIFYSCREEN_LEVELINDEX = 4;
	public const int FIRSTLEVEL_LEVELINDEX = 5;

	public const int NUMLEVELS = 10;

	// Saved level states, in rising order so a better result is a larger number.
	public const int LEVEL_STATE_LOCKED = 0;
	public const int LEVEL_STATE_NEVERPLAYED = 1;
	public const int LEVEL_STATE_PLAYED = 2;
	public const int LEVEL_STATE_QUALIFY1 = 3;
	public const int LEVEL_STATE_QUALIFY2 = 4;
	public const int LEVEL_STATE_QUALIFY3 = 5;

	/// <summary>
	/// Seconds the camera fades out before the result scene loads.
	/// </summary>
	public const float FADEOUT_TIME = 1;

	public const bool ENABLE_CHEATS = false;
	public const bool CHEAT_ALWAYS_QUALIFY = false;
}
