using System;
using System.IO;
using System.Text;

namespace HomeBase.Utilities.FileEncoding
{
    /// <summary>
    /// Guesses a text file's encoding: a byte order mark wins (UTF-8, UTF-16 LE/BE, UTF-32 LE);
    /// otherwise the first 64 KB are checked for valid UTF-8 with at least one multi-byte
    /// sequence; anything else is taken as Windows-1252, the usual encoding of older exports.
    /// </summary>
    public static class FileEncodingUtil
    {
        private const int SampleSize = 64 * 1024;

        public static Encoding GetMostProbableCharSet(string fileName)
        {
            byte[] sample = new byte[SampleSize];
            int length;
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                length = stream.Read(sample, 0, sample.Length);
            }
            return GetMostProbableCharSet(sample, length);
        }

        public static Encoding GetMostProbableCharSet(byte[] data, int length)
        {
            if (length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF)
                return Encoding.UTF8;
            if (length >= 4 && data[0] == 0xFF && data[1] == 0xFE && data[2] == 0 && data[3] == 0)
                return Encoding.UTF32;
            if (length >= 2 && data[0] == 0xFF && data[1] == 0xFE)
                return Encoding.Unicode;
            if (length >= 2 && data[0] == 0xFE && data[1] == 0xFF)
                return Encoding.BigEndianUnicode;
            bool multiByte;
            if (IsValidUtf8(data, length, out multiByte) && multiByte)
                return Encoding.UTF8;
            return DefaultEncoding;
        }

        /// <summary>
        /// Windows-1252 where the runtime has it, else the system default.
        /// </summary>
        public static Encoding DefaultEncoding
        {
            get
            {
                try
                {
                    return Encoding.GetEncoding(1252);
                }
                catch (Exception)
                {
                    return Encoding.Default;
                }
            }
        }

        /// <summary>
        /// A sequence cut off at the end of the sample still counts as valid.
        /// </summary>
        private static bool IsValidUtf8(byte[] data, int length, out bool multiByte)
        {
            multiByte = false;
            int i = 0;
            while (i < length)
            {
                byte b = data[i];
                int extra;
                if (b < 0x80) extra = 0;
                else if (b >= 0xC2 && b <= 0xDF) extra = 1;
                else if (b >= 0xE0 && b <= 0xEF) extra = 2;
                else if (b >= 0xF0 && b <= 0xF4) extra = 3;
                else return false;
                for (int k = 1; k <= extra; k++)
                {
                    if (i + k >= length)
                        return true;
                    if ((data[i + k] & 0xC0) != 0x80)
                        return false;
                }
                if (extra > 0)
                    multiByte = true;
                i += extra + 1;
            }
            return true;
        }
    }
}
