using System;
using System.Text;

namespace DPSApp2
{
    /// <summary>
    /// The RC4 stream cipher over the characters of Text, as DpsSqlDb stores the credentials. Each
    /// EnDeCrypt starts the key stream anew, so the same call encrypts and decrypts.
    /// </summary>
    class RC4
    {
        private byte[] fKey;

        public string Text { get; set; }

        public RC4(string key)
        {
            fKey = Encoding.UTF8.GetBytes(key);
        }

        public string EnDeCrypt()
        {
            byte[] box = new byte[256];
            for (int i = 0; i < 256; i++)
            {
                box[i] = (byte)i;
            }
            for (int i = 0, j = 0; i < 256; i++)
            {
                j = (j + box[i] + fKey[i % fKey.Length]) % 256;
                byte tmp = box[i]; box[i] = box[j]; box[j] = tmp;
            }

            StringBuilder result = new StringBuilder(Text.Length);
            for (int n = 0, i = 0, j = 0; n < Text.Length; n++)
            {
                i = (i + 1) % 256;
                j = (j + box[i]) % 256;
                byte tmp = box[i]; box[i] = box[j]; box[j] = tmp;
                result.Append((char)(Text[n] ^ box[(box[i] + box[j]) % 256]));
            }
            return result.ToString();
        }

        /// <summary>
        /// Two hex digits a character.
        /// </summary>
        public static string StrToHexStr(string str)
        {
            StringBuilder hex = new StringBuilder(str.Length * 2);
            foreach (char c in str)
            {
                hex.Append(((int)c).ToString("X2"));
            }
            return hex.ToString();
        }

        public static string HexStrToStr(string hexStr)
        {
            StringBuilder str = new StringBuilder(hexStr.Length / 2);
            for (int i = 0; i + 1 < hexStr.Length; i += 2)
            {
                str.Append((char)Convert.ToInt32(hexStr.Substring(i, 2), 16));
            }
            return str.ToString();
        }
    }
}
