/*
 * Saves player data to PlayerPrefs as JSON, with the jagged world-level array stored as separate
 * text, and loads both back. Saving writes both keys, then calls SendToCloud. Loading parses the
 * JSON first, then fills playerData.worldsUnlock in place.
 */
using UnityEngine;
using System;

public class NativeSave {

	public static PlayerData CloudServicesGetData(){
		PlayerData playerData = null;
		string cloudData = PlayerPrefs.GetString("playerdata");
		string worldSaved = PlayerPrefs.GetString("worldLevel");
        playerData = JsonUtility.FromJson<PlayerData>(cloudData);
        if (playerData == null) return null;
        // The level string overwrites entries of the arrays already on the deserialized object, so
        // it never resizes them.
        deserializeWorldLevel(worldSaved, playerData.worldsUnlock);
		return playerData;
	}

	public static void CloudServicesSetData (PlayerData playerData) {
		string cloudData = JsonUtility.ToJson(playerData);
		string worldSaved = serializeWorldLevel(playerData.worldsUnlock);
        PlayerPrefs.SetString("playerdata", cloudData);
		PlayerPrefs.SetString("worldLevel", worldSaved);
		SendToCloud ();
	}

	public static void SendToCloud(){}

	public static void GetFromCloud(){}

    private static void deserializeWorldLevel(string serializedWorld , int[][] worldLevels)
    {
        string[] worlds = serializedWorld.Split(';');
        for (int i = 0; i < worlds.Length; i++)
        {
            string[] levels = worlds[i].Split(',');
            for (int j = 0; j < levels.Length; j++)
            {
                // A piece that fails to parse stores 0, since TryParse sets its out value to 0 on
                // failure.
                int.TryParse(levels[j], out worldLevels[i][j]);
            }
        }
    }

    /// <summary>
    /// Rows are joined by ';' and values by ','. For example, {{1,2},{3}} gives "1,2;3".
    /// </summary>
    public static string serializeWorldLevel(int[][] worldLevels)
    {
        string result = string.Empty;
        for(int i = 0; i < worldLevels.Length; i++)
        {
            for(int j = 0; j < worldLevels[i].Length; j++)
            {
                result += worldLevels[i][j];
                if (j < worldLevels[i].Length - 1) result += ",";
            }
            if (i < worldLevels.Length - 1) result += ";";
        }
        return result;
    }
}
