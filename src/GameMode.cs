/// <summary>
/// Names three game modes, valued 0, 1 and 2 in declaration order.
/// </summary>
public enum GameMode{
	generalMode,
	barMode,
	sevenMode
}
