using UnityEngine;

/// <summary>
/// PlayerPrefs strings kept encrypted with a password under the same key.
/// </summary>
public class SecurePlayerPrefs
{
	private static IEncryption encryption = new AesEncryption();

	public static void SetString(string key, string value, string password) {
		PlayerPrefs.SetString(key, encryption.Encrypt(value, password));
	}

	/// <summary>
	/// "" when the key is missing or its text does not decrypt with this password.
	/// </summary>
	public static string GetString(string key, string password) {
		string plainText;
		if (PlayerPrefs.HasKey(key) && encryption.TryDecrypt(PlayerPrefs.GetString(key), password, out plainText)) {
			return plainText;
		}
		return string.Empty;
	}

	public static bool HasKey(string key) {
		return PlayerPrefs.HasKey(key);
	}
}
