/*
 * Encodes a string's UTF-8 bytes, written without a byte-order mark, as Base64; decoding returns
 * raw bytes, not text.
 */
using System;
using System.Text;

namespace KeyEncDecUtil
{
    class Base64Util
    {
        public Base64Util()
        {
            this.enc = new UTF8Encoding(false);
        }

        public string Encode(string str)
        {
            return Convert.ToBase64String(enc.GetBytes(str));
        }

        public byte[] Decode(string str)
        {
            // Malformed Base64 input throws FormatException.
            return Convert.FromBase64String(str);
        }
        private Encoding enc;
    }
}
