using System;

[Serializable]
public class PlayerData {

	// Worlds and their levels, as NativeSave writes them under "worldLevel".
	public int[][] worldsUnlock;
}
