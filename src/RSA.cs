/*
 * Encrypts and decrypts byte arrays with RSA. Each method loads its own embedded XML key, and each
 * returns null after logging when decryption or encryption fails.
 */
using log4net;
using System.Security.Cryptography;

namespace Konverter
{
    public class RSA
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public static byte[] Encrypt(byte[] data)
        {
            try
            {
                byte[] cipherText;

                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    string publicKey = "<RSAKeyValue><Modulus>q5EApLBqKhxhbxkgOePvvIQywqvqPnoZgeuZX11bq+aq3Ul2jY1o2ZXiU/Ug/IcF230gbIF5oJqju8m8u72CvBQmgm//d671KCvXmVPonQ9AyEeUmYdKZCaXi4Spd0Sj9LXUVQFEKKyLLqaM4Q5J6Uw/T18bsgzWBNN5md6VkVk=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

                    rsa.FromXmlString(publicKey);
                    // With false, PKCS#1 v1.5 padding is used, so data can be at most the key size
                    // in bytes minus 11. Longer input throws a CryptographicException and gives
                    // null.
                    cipherText = rsa.Encrypt(data, false);
                }

                return cipherText;
            }
            catch (CryptographicException e)
            {
                log.Error(e);
                // Callers get null instead of an exception and must check for it.
                return null;
            }
        }

        public static byte[] Decrypt(byte[] encryptedData)
        {
            try
            {
                byte[] plainText;

                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    string privateKey = "<RSAKeyValue><Modulus>PLACEHOLDER_MODULUS</Modulus><Exponent>AQAB</Exponent><P>PLACEHOLDER_P</P><Q>PLACEHOLDER_Q</Q><DP>PLACEHOLDER_DP</DP><DQ>PLACEHOLDER_DQ</DQ><InverseQ>PLACEHOLDER_INVERSEQ</InverseQ><D>PLACEHOLDER_D</D></RSAKeyValue>";

                    rsa.FromXmlString(privateKey);
                    // Decrypt needs the private parameters loaded above. The padding mode must
                    // match the one used by Encrypt.
                    plainText = rsa.Decrypt(encryptedData, false);
                }

                return plainText;
            }
            catch (System.Exception e) when (e is CryptographicException || e is System.FormatException)
            {
                log.Error(e);
                return null;
            }
        }
    }
}
