using System;
using System.Text;
using System.Security.Cryptography;

namespace CashFlowPlanner.Model
{
    [Serializable]
    public class Password
    {
        [NonSerialized]
        static private readonly MD5CryptoServiceProvider md5Hasher = new MD5CryptoServiceProvider();
        private byte[] m_Password;
        private int m_Length;

        public delegate void PasswordHandler();
        [field:NonSerialized]
        public event PasswordHandler OnPasswordChange;

        public void Set(string i_typedPsw)
        {
            if (i_typedPsw == null || i_typedPsw == "")
            { m_Password = null; m_Length = 0; }
            else
            {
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
            return md5Hasher.ComputeHash(Encoding.Default.GetBytes(i_str));
        }

        public Password()
        {
        }
    }
}
