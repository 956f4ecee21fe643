using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// AES-GCM under a key derived from the password with PBKDF2. The text is base64 of salt, nonce,
/// tag and cipher text; the tag makes a wrong password or an altered text fail to decrypt.
/// </summary>
public class AesEncryption : IEncryption
{
	private const int SaltSize = 16;
	private const int NonceSize = 12;
	private const int TagSize = 16;
	private const int Iterations = 10000;

	public string Encrypt(string plainText, string password) {
		byte[] plain = Encoding.UTF8.GetBytes(plainText);
		byte[] data = new byte[SaltSize + NonceSize + TagSize + plain.Length];
		RandomNumberGenerator.Fill(data.AsSpan(0, SaltSize + NonceSize));
		using (AesGcm aes = new AesGcm(deriveKey(password, data), TagSize)) {
			aes.Encrypt(data.AsSpan(SaltSize, NonceSize), plain, data.AsSpan(SaltSize + NonceSize + TagSize), data.AsSpan(SaltSize + NonceSize, TagSize));
		}
		return Convert.ToBase64String(data);
	}

	public bool TryDecrypt(string cipherText, string password, out string plainText) {
		plainText = null;
		try {
			byte[] data = Convert.FromBase64String(cipherText);
			if (data.Length < SaltSize + NonceSize + TagSize) {
				return false;
			}
			byte[] plain = new byte[data.Length - SaltSize - NonceSize - TagSize];
			using (AesGcm aes = new AesGcm(deriveKey(password, data), TagSize)) {
				aes.Decrypt(data.AsSpan(SaltSize, NonceSize), data.AsSpan(SaltSize + NonceSize + TagSize), data.AsSpan(SaltSize + NonceSize, TagSize), plain);
			}
			plainText = Encoding.UTF8.GetString(plain);
			return true;
		}
		catch (FormatException) {
			return false;
		}
		catch (CryptographicException) {
			return false;
		}
	}

	private static byte[] deriveKey(string password, byte[] data) {
		return Rfc2898DeriveBytes.Pbkdf2(Encoding.UTF8.GetBytes(password), data.AsSpan(0, SaltSize).ToArray(), Iterations, HashAlgorithmName.SHA256, 32);
	}
}
