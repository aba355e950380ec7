using System;
using System.Security.Cryptography;
using System.Text;

namespace Cyteren.Core.RemotingService
{
    /// <summary>
    /// Turns a password into a stored secret and back. The AES key is derived from the account
    /// name only, so the same password always gives the same secret for the same user
    /// (ConfigSettings compares secrets to detect a change). This keeps the password out of plain
    /// view; it does not hide it from someone who knows the account name.
    /// </summary>
    public static class PasswordEncryption
    {
        private static readonly byte[] salt = Encoding.UTF8.GetBytes("Cyteren.Core.RemotingService.PasswordEncryption");

        public static string encrypt(string password)
        {
            byte[] plain = Encoding.UTF8.GetBytes(password);
            using (Aes aes = CreateAes())
            using (ICryptoTransform encryptor = aes.CreateEncryptor())
            {
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        public static string decrypt(string secret)
        {
            byte[] cipher = Convert.FromBase64String(secret);
            using (Aes aes = CreateAes())
            using (ICryptoTransform decryptor = aes.CreateDecryptor())
            {
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }

        private static Aes CreateAes()
        {
            using (Rfc2898DeriveBytes derived = new Rfc2898DeriveBytes(
                Environment.UserDomainName + "\\" + Environment.UserName, salt, 1000))
            {
                Aes aes = Aes.Create();
                aes.Key = derived.GetBytes(32);
                aes.IV = derived.GetBytes(16);
                return aes;
            }
        }
    }
}
