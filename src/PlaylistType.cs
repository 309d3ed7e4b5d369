/// <summary>
/// The playlists MusicManager plays: checkpoint reached and level clear.
/// </summary>
public enum PlaylistType
{
	CheckpointReached,
	LevelClearTheme
}
