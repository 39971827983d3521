/// <summary>
/// Level outcome: still playing, completed or failed.
/// </summary>
public enum GameState
{
	gamePlaying,
	gameCompleted,
	gameFailed
}
