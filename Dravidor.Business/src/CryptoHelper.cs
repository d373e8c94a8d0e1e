/*
 * Encrypt and Decrypt share CreateAes, which derives the AES key from the pass phrase and the salt
 * with PBKDF2, so the same pass phrase and the stored salt rebuild the same key. Each Encrypt call
 * draws a fresh salt and IV, so encrypting one text twice gives two different results.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Dravidor.Business
{
    /// <summary>
    /// Encrypts a text with a pass phrase (AES, the key derived from the pass phrase and a random
    /// salt) and decrypts it again. The cipher text is Base64: salt, IV, then the encrypted UTF-8 text.
    /// </summary>
    public static class CryptoHelper
    {
        private const int SALT_SIZE = 16;
        /// <summary>
        /// Number of PBKDF2 rounds; changing this value or SALT_SIZE makes texts encrypted earlier
        /// undecryptable.
        /// </summary>
        private const int ITERATIONS = 10000;

        public static string Encrypt(string clearText, string passPhrase)
        {
            byte[] salt = new byte[SALT_SIZE];
            using (var random = RandomNumberGenerator.Create())
                random.GetBytes(salt);
            using (var aes = CreateAes(passPhrase, salt))
            using (var stream = new MemoryStream())
            {
                aes.GenerateIV();
                stream.Write(salt, 0, salt.Length);
                stream.Write(aes.IV, 0, aes.IV.Length);
                // The CryptoStream has to be disposed before ToArray so the final padded block is
                // written; a closed MemoryStream still answers ToArray.
                using (var crypto = new CryptoStream(stream, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] clear = Encoding.UTF8.GetBytes(clearText);
                    crypto.Write(clear, 0, clear.Length);
                }
                // For "abc": 16 salt bytes, 16 IV bytes and one padded 16-byte block make 48
                // bytes, which is 64 Base64 characters.
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        public static string Decrypt(string cipherText, string passPhrase)
        {
            byte[] data = Convert.FromBase64String(cipherText);
            byte[] salt = new byte[SALT_SIZE];
            Array.Copy(data, salt, SALT_SIZE);
            using (var aes = CreateAes(passPhrase, salt))
            {
                // AES blocks are 128 bits, so the IV is 16 bytes and the encrypted text starts at
                // byte 32.
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, SALT_SIZE, iv, 0, iv.Length);
                aes.IV = iv;
                int offset = SALT_SIZE + iv.Length;
                // A wrong pass phrase derives a different key, and the padding check then usually
                // throws a CryptographicException instead of returning text.
                using (var decryptor = aes.CreateDecryptor())
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, offset, data.Length - offset));
            }
        }

        private static Aes CreateAes(string passPhrase, byte[] salt)
        {
            var aes = Aes.Create();
            using (var key = new Rfc2898DeriveBytes(passPhrase, salt, ITERATIONS))
                aes.Key = key.GetBytes(aes.KeySize / 8);
            return aes;
        }
    }
}
