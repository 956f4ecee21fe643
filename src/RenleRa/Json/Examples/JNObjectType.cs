/// <summary>
/// Declares a password-based string encryption contract beside a two-value object-kind enum.
/// </summary>
public interface IEncryption
{
	string Encrypt(string plainText, string password);
	bool TryDecrypt(string cipherText, string password, out string plainText);
}

namespace RenleRa.Json.Examples
{
	public enum JNObjectType
	{
		BaseClass,
		SubClass,
	}
}
