/*
 * Encrypts text with AES under a key derived from a passphrase, and reverses it. EncryptMessage
 * draws a random salt, has CreateAes derive the key from passphrase and salt, and packs salt, IV
 * and ciphertext into one Base64 string. DecryptMessage reads salt and IV back from the front in
 * the same order, derives the same key and decrypts the rest.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace GarveZa
{
    /// <summary>
    /// Symmetrische Verschlüsselung (AES, Schlüssel aus einer Passphrase) für Texte
    /// </summary>
    public static class ClassCrypto
    {
        /// <summary>
        /// Decryption reads exactly this many leading bytes as salt, so both methods must agree on
        /// it.
        /// </summary>
        private const int iSaltSize = 16;
        /// <summary>
        /// Changing this count derives a different key, so existing ciphertexts would no longer
        /// decrypt with the same passphrase.
        /// </summary>
        private const int iIterations = 10000;

        /// <summary>
        /// Verschlüsselt einen Text
        /// </summary>
        /// <param name="sText">Klartext</param>
        /// <param name="sPassPhrase">Passphrase</param>
        /// <returns>Base64-Text aus Salt, IV und Chiffrat</returns>
        public static string EncryptMessage(string sText, string sPassPhrase)
        {
            byte[] bSalt = new byte[iSaltSize];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(bSalt);
            }
            using (Aes aes = CreateAes(sPassPhrase, bSalt))
            using (MemoryStream ms = new MemoryStream())
            {
                aes.GenerateIV();
                // Output layout: 16 salt bytes, then the IV, then the ciphertext.
                ms.Write(bSalt, 0, bSalt.Length);
                ms.Write(aes.IV, 0, aes.IV.Length);
                // The CryptoStream must be disposed before ms.ToArray so that the final padded
                // block is written.
                using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] bData = Encoding.UTF8.GetBytes(sText ?? string.Empty);
                    cs.Write(bData, 0, bData.Length);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// Entschlüsselt einen Text
        /// </summary>
        /// <param name="sCipherText">Base64-Text von EncryptMessage</param>
        /// <param name="sPassPhrase">Passphrase</param>
        /// <returns>Klartext, oder einen leeren Text bei falscher Passphrase oder beschädigten Daten</returns>
        public static string DecryptMessage(string sCipherText, string sPassPhrase)
        {
            try
            {
                byte[] bAll = Convert.FromBase64String(sCipherText);
                byte[] bSalt = new byte[iSaltSize];
                Array.Copy(bAll, bSalt, iSaltSize);
                using (Aes aes = CreateAes(sPassPhrase, bSalt))
                {
                    // The IV is one block long: 128 bits / 8 = 16 bytes, so the ciphertext starts
                    // at offset 16 + 16 = 32.
                    byte[] bIV = new byte[aes.BlockSize / 8];
                    Array.Copy(bAll, iSaltSize, bIV, 0, bIV.Length);
                    aes.IV = bIV;
                    int iOffset = iSaltSize + bIV.Length;
                    using (ICryptoTransform ct = aes.CreateDecryptor())
                    {
                        return Encoding.UTF8.GetString(ct.TransformFinalBlock(bAll, iOffset, bAll.Length - iOffset));
                    }
                }
            }
            catch (Exception)
            {
                // Bad Base64, too-short input or a wrong passphrase that breaks the padding all
                // end here.
                return string.Empty;
            }
        }

        /// <summary>
        /// AES mit dem aus Passphrase und Salt abgeleiteten Schlüssel
        /// </summary>
        private static Aes CreateAes(string sPassPhrase, byte[] bSalt)
        {
            Aes aes = Aes.Create();
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(sPassPhrase ?? string.Empty, bSalt, iIterations))
            {
                // 32 bytes yield a 256-bit AES key.
                aes.Key = kdf.GetBytes(32);
            }
            return aes;
        }
    }
}
