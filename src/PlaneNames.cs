/// <summary>
/// Plane numbers as GAME_CONFIG.plane holds them: the Cessna 172 and the A340 (sold as the A380). This
/// game has no F18, F22 or A330, so they take numbers no plane of it uses.
/// </summary>
public class PlaneNames {
	public const int Cessna = 0;
	public const int A380 = 3;
	public const int F18 = -1;
	public const int F22 = -2;
	public const int A330 = -3;
}
