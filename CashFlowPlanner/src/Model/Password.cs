/*
 * Holds a plan password only as a hash plus the typed length. Set draws a fresh 16-byte random
 * salt and derives 20 bytes with Rfc2898DeriveBytes over 10000 iterations. Check rehashes the
 * tried text the same way and compares the bytes one by one, and data without a salt falls back to
 * an MD5 hash.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Runtime.Serialization;

namespace CashFlowPlanner.Model
{
    [Serializable]
    public class Password
    {
        [NonSerialized]
        static private readonly MD5CryptoServiceProvider md5Hasher = new MD5CryptoServiceProvider();
        static private readonly RNGCryptoServiceProvider s_random = new RNGCryptoServiceProvider();
        private byte[] m_Password;
        private int m_Length;
        // random for each password set; files saved without it keep their unsalted MD5 hash
        [OptionalField]
        private byte[] m_Salt;

        public delegate void PasswordHandler();
        [field:NonSerialized]
        public event PasswordHandler OnPasswordChange;

        public void Set(string i_typedPsw)
        {
            // Null or empty clears the hash; the old salt stays but goes unused until a new
            // password is set.
            if (i_typedPsw == null || i_typedPsw == "")
            { m_Password = null; m_Length = 0; }
            else
            {
                m_Salt = new byte[16];
                s_random.GetBytes(m_Salt);
                m_Password = cryptString(i_typedPsw);
                m_Length = i_typedPsw.Length;
            }
            if (OnPasswordChange != null)
                OnPasswordChange();
            
        }

        public int Length { get { return m_Length; } }

        public bool IsEmpty()
        {
            return m_Password == null;
        }

        public bool Check(string i_triedPsw)
        {
            // With no password only "" passes, so null fails.
            if (IsEmpty())
                return i_triedPsw == "";

            byte[] hashedTriedPsw = cryptString(i_triedPsw);
            if (m_Password.Length != hashedTriedPsw.Length) return false;
            for (int i = 0; i < m_Password.GetLength(0); ++i)
                if (hashedTriedPsw[i] != m_Password[i]) return false;
            return true;
        }

        private byte[] cryptString(string i_str)
        {
            // A null salt marks data saved before the OptionalField existed; hashing with MD5 over
            // Encoding.Default bytes keeps those stored hashes matching.
            if (m_Salt == null)
                return md5Hasher.ComputeHash(Encoding.Default.GetBytes(i_str));
            using (var kdf = new Rfc2898DeriveBytes(i_str, m_Salt, 10000))
                return kdf.GetBytes(20);
        }

        public Password()
        {
        }
    }
}
