using PCLCrypto;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Valrolin.mylife.Apps.Services.Cloud.Zip
{
    /// <summary>
    /// The cryto service provides means to decrypt and encrypt byte buffers
    /// </summary>
    public static class cCryptoService
    {
        /// <summary>
        /// encryption/decryption salt
        /// </summary>
        static readonly byte[] SALT = Encoding.UTF8.GetBytes("SALT_PLACEHOLDER");
        private const int BUFFER_SIZE = 16384;


        /// <summary>
        /// generates a symetric key
        /// </summary>
        /// <returns></returns>
        private static ICryptographicKey GetSymetricKey()
        {
            // The key bytes are the UTF-8 encoding of GetKey, and AES accepts only 16, 24 or 32
            // byte keys.
            return
                WinRTCrypto.SymmetricKeyAlgorithmProvider.OpenAlgorithm(SymmetricAlgorithm.AesCbcPkcs7)
                .
                CreateSymmetricKey(Encoding.UTF8.GetBytes(GetKey()));
        }

        /// <summary>
        /// Decrypts a byte array.
        /// </summary>
        /// <param name="paData">The data to decrypt.</param>
        /// <returns>The decrypted byte array.</returns>
        public static byte[] DecryptAes(byte[] paData)
        {
            // SALT is passed as the initialization vector, which for AES-CBC must be exactly one
            // 16-byte block. Encryption and decryption must use the same key and vector.
            return PCLCrypto.WinRTCrypto.CryptographicEngine.Decrypt(GetSymetricKey(), paData, SALT);
        }

        /// <summary>
        /// Encrypts a byte array.
        /// </summary>
        /// <param name="paData">The data to encrypt.</param>
        /// <returns>The decrypted byte array.</returns>
        public static byte[] EncryptAes(byte[] paData)
        {
            return PCLCrypto.WinRTCrypto.CryptographicEngine.Encrypt(GetSymetricKey(), paData, SALT);
        }


        /// <summary>
        /// Builds a symetric key.
        /// </summary>
        /// <returns>The synmetric key.</returns>
        private static string GetKey()
        {
            string part1 = "KEY_PART_1_HERE!";
            string part2 = "KEY_PART_2_HERE!";
            string part3 = "KEY_PART_3_HERE!";
            string part4 = "KEY_PART_4_HERE!";

            var keyBinary = "KEY_BINARY_HERE!";

            var keyParts = new List<string>
            {
                part4,
                part3,
                part2,
                part1
            };

            var loResKeyIntList = new List<Int32>();
            var loKeyIntList = new List<Int32>();

            for (int i = 0; i < keyBinary.Length; i++)
            {
                loKeyIntList.Add(char.ConvertToUtf32(keyBinary, i));
            }

            // Each part is XORed code point by code point with the running result, starting from
            // keyBinary. The result takes the part's length, so a part longer than the running
            // result makes ElementAt throw.
            for (int j = 0; j < keyParts.Count; j++)
            {
                var lsTmpPart = keyParts.ElementAt(j);

                for (int i = 0; i < lsTmpPart.Length; i++)
                {
                    var liTmp = char.ConvertToUtf32(lsTmpPart, i) ^ (loKeyIntList.ElementAt(i));
                    loResKeyIntList.Add(liTmp);
                }


                loKeyIntList.Clear();
                loKeyIntList.AddRange(loResKeyIntList);
                loResKeyIntList.Clear();

            }

            // Code points are turned back into a string. A surrogate or out-of-range value makes
            // ConvertFromUtf32 throw.
            var loKey = "";

            foreach (var li in loKeyIntList)
            {
                loKey += char.ConvertFromUtf32(li);
            }

            return loKey;
        }
    }
}
