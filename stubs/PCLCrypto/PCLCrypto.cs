// Stand-in for the PCLCrypto package (not served here): only the members cCryptoService calls, handing on to System.Security.Cryptography (AES-CBC, PKCS7).
using System.Security.Cryptography;

namespace PCLCrypto
{
    /// <summary>The symmetric algorithms offered (only the one the app uses).</summary>
    public enum SymmetricAlgorithm
    {
        AesCbcPkcs7,
    }

    /// <summary>A symmetric key made by <see cref="SymmetricKeyAlgorithmProvider.CreateSymmetricKey"/>.</summary>
    public interface ICryptographicKey
    {
    }

    /// <summary>Entry point, as in PCLCrypto.</summary>
    public static class WinRTCrypto
    {
        public static SymmetricKeyAlgorithmProviderFactory SymmetricKeyAlgorithmProvider { get; } = new SymmetricKeyAlgorithmProviderFactory();

        public static CryptographicEngine CryptographicEngine { get; } = new CryptographicEngine();
    }

    public class SymmetricKeyAlgorithmProviderFactory
    {
        public SymmetricKeyAlgorithmProvider OpenAlgorithm(SymmetricAlgorithm algorithm)
        {
            return new SymmetricKeyAlgorithmProvider();
        }
    }

    public class SymmetricKeyAlgorithmProvider
    {
        /// <summary>Makes an AES key; throws CryptographicException unless the material is 16, 24 or 32 bytes long.</summary>
        public ICryptographicKey CreateSymmetricKey(byte[] keyMaterial)
        {
            Aes aes = Aes.Create();
            aes.Key = keyMaterial;
            return new AesKey { Aes = aes };
        }
    }

    public class CryptographicEngine
    {
        public byte[] Encrypt(ICryptographicKey key, byte[] data, byte[] iv)
        {
            return ((AesKey)key).Aes.EncryptCbc(data, iv, PaddingMode.PKCS7);
        }

        public byte[] Decrypt(ICryptographicKey key, byte[] data, byte[] iv)
        {
            return ((AesKey)key).Aes.DecryptCbc(data, iv, PaddingMode.PKCS7);
        }
    }

    internal class AesKey : ICryptographicKey
    {
        internal Aes Aes;
    }
}
