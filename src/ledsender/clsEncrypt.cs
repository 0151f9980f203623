/*
 * Triple DES encryption and decryption of byte arrays and strings, plus MD5 helpers. Every key,
 * whether given or the fixed built-in string, is first hashed with MD5 into the cipher key, and
 * the cipher runs in ECB mode with the provider's default PKCS7 padding. The string forms encode
 * text and key with the system default encoding, carry cipher text as Base64 and call down to the
 * byte-array forms. Encrypting and decrypting with the same key string therefore round-trips.
 */
using System;
using System.Security.Cryptography;

namespace ledsender
{
    // 此类继承自 System.Object 类，使用加密服务提供程序(CSP)提供的服务，对数据进行加密和解密。
    public class clsEncrypt
    {
        // 构造函数
        public clsEncrypt()
        {
        }

        // 使用 3DES 密钥对 Base64 编码的加密字符串进行解密。
        public String Decrypt(String encrypted)
        {
            // Unlike the other overloads this one is an instance method, so the default-key string
            // decrypt needs new clsEncrypt().
            return Decrypt(encrypted, "YOUR_ENCRYPTION_KEY", System.Text.Encoding.Default);
        }

        // 使用 3DES 密钥解密 Byte[] 数组。
        public static Byte[] Decrypt(Byte[] encrypted)
        {
            Byte[] key = System.Text.Encoding.Default.GetBytes("YOUR_ENCRYPTION_KEY");
            return Decrypt(encrypted, key);
        }

        // 使用指定的 3DES 密钥对加密后的字符串进行 Base64 解密。
        public static String Decrypt(String encrypted, String key)
        {
            return Decrypt(encrypted, key, System.Text.Encoding.Default);
        }

        // 使用指定的 3DES 密钥解密 Byte[] 数组。
        public static Byte[] Decrypt(Byte[] encrypted, Byte[] key)
        {
            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
            // The 16-byte MD5 hash gives a two-key 3DES key, so a key of any length is accepted;
            // in ECB mode equal 8-byte plaintext blocks encrypt to equal output.
            des.Key = MakeMD5(key);
            des.Mode = CipherMode.ECB;
            // A wrong key usually fails the padding check and throws CryptographicException
            // instead of returning garbage.
            return des.CreateDecryptor().TransformFinalBlock(encrypted, 0, encrypted.Length);
        }

        // 使用指定的 3DES 密钥和编码格式对加密后的字符串进行 Base64 解密。
        public static String Decrypt(String encrypted, String key, System.Text.Encoding encoding)
        {
            // Invalid Base64 throws FormatException; the key is always encoded with the default
            // encoding, while the plain text is decoded with the encoding passed in.
            Byte[] by = Convert.FromBase64String(encrypted);
            Byte[] bkey = System.Text.Encoding.Default.GetBytes(key);
            return encoding.GetString(Decrypt(by, bkey));
        }

        // 使用 3DES 密钥加密字符串并进行 Base64 编码。
        public static String Encrypt(String original)
        {
            return Encrypt(original, "YOUR_ENCRYPTION_KEY");
        }

        // 使用 3DES 密钥加密 Byte[] 数组。
        public static Byte[] Encrypt(Byte[] original)
        {
            Byte[] Key = System.Text.Encoding.Default.GetBytes("YOUR_ENCRYPTION_KEY");
            return Encrypt(original, Key);
        }

        // 使用指定的 3DES 密钥加密字符串并进行 Base64 编码。
        public static String Encrypt(String original, String key)
        {
            Byte[] keyByte;
            // Text and key both go through the machine's default encoding, so the cipher text
            // depends on that code page.
            Byte[] bytes = System.Text.Encoding.Default.GetBytes(original);
            keyByte = System.Text.Encoding.Default.GetBytes(key);
            return Convert.ToBase64String(Encrypt(bytes, keyByte));
        }

        // 使用指定的 3DES 密钥加密 Byte[] 数组。
        public static Byte[] Encrypt(Byte[] original, Byte[] key)
        {
            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
            des.Key = MakeMD5(key);
            des.Mode = CipherMode.ECB;
            return des.CreateEncryptor().TransformFinalBlock(original, 0, original.Length);
        }

        /// <summary>
        /// 计算字节数组的 MD5 哈希
        /// </summary>
        public static Byte[] MakeMD5(Byte[] original)
        {
            Byte[] keyhash = new MD5CryptoServiceProvider().ComputeHash(original);
            return keyhash;
        }

        /// <summary>
        /// 计算字符串的 MD5 哈希
        /// </summary>
        public static String GetMd5(String ConvertString)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            // Returns 16 upper-case hex digits: bytes 4 to 11 of the MD5 hash, without dashes.
            return BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.Default.GetBytes(ConvertString)), 4, 8).Replace("-", "");
        }

        public static string GetMd5(string s, string _input_charset)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            Byte[] t = md5.ComputeHash(System.Text.Encoding.GetEncoding(_input_charset).GetBytes(s));
            System.Text.StringBuilder sb = new System.Text.StringBuilder(32);
            for (int i = 0; i < t.Length; i++)
            {
                // Builds the full 32-digit lower-case MD5 of the text in the named charset; "abc"
                // in utf-8 gives 900150983cd24fb0d6963f7d28e17f72.
                sb.Append(t[i].ToString("x").PadLeft(2, '0'));
            }
            return sb.ToString();
        }
    }
}
