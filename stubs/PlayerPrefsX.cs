// Stand-in for PlayerPrefsX, the helper that the game used beside PlayerPrefs: bools and colours
// stored in PlayerPrefs. Unset reads false and (0, 0, 0, 0); a colour comes back exactly as stored.
using UnityEngine;

public static class PlayerPrefsX
{
	public static bool GetBool(string key) => PlayerPrefs.GetInt(key) == 1;

	public static void SetBool(string key, bool value) => PlayerPrefs.SetInt(key, value ? 1 : 0);

	public static Color GetColor(string key) =>
		new Color(PlayerPrefs.GetFloat(key + "_r"), PlayerPrefs.GetFloat(key + "_g"), PlayerPrefs.GetFloat(key + "_b"), PlayerPrefs.GetFloat(key + "_a"));

	public static void SetColor(string key, Color color)
	{
		PlayerPrefs.SetFloat(key + "_r", color.r);
		PlayerPrefs.SetFloat(key + "_g", color.g);
		PlayerPrefs.SetFloat(key + "_b", color.b);
		PlayerPrefs.SetFloat(key + "_a", color.a);
	}
}
