/*
 * Builds a random string of lowercase letters and digits, drawing bytes from a cryptographic
 * generator.
 */
using UnityEngine;
using System.Text;
using System.Security.Cryptography;

public class PasswordGenerator {

	private static readonly string passwordChars = "0123456789abcdefghijklmnopqrstuvwxyz";

	public static string GeneratePassword(int length) {
		StringBuilder builder = new StringBuilder(length);
		RandomNumberGenerator random = RandomNumberGenerator.Create();
		byte[] buffer = new byte[1];
		// 256 % 36 is 4, so limit is 252. Bytes 252 to 255 are drawn again, which gives each of
		// the 36 characters exactly seven byte values.
		int limit = 256 - 256 % passwordChars.Length;
		for (int charCounter = 0; charCounter < length; charCounter++) {
			do {
				random.GetBytes(buffer);
			} while (buffer[0] >= limit);
			int index = buffer[0] % passwordChars.Length;
			char nextChar = passwordChars[index];
			builder.Append(nextChar);
		}
		return builder.ToString();
	}
}
