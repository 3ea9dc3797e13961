/*
 * Guesses a text file's encoding by reading the whole stream. It reports UTF-8 when the bytes form
 * valid UTF-8 sequences or start with the UTF-8 byte-order mark. Otherwise it checks the first
 * three bytes against fixed patterns for big-endian and little-endian UTF-16, and falls back to
 * Encoding.Default.
 */
using System;
using System.IO;
using System.Text;

namespace FileEncoding
{
    public class EncodingType
    {
        /// <summary>
        /// 判断文本文件的编码格式
        /// </summary>
        /// <param name="FILE_NAME">文件路径</param>
        /// <returns></returns>
        public static Encoding GetType(string FILE_NAME)
        {
            // Opens the file read-only and shared through the stream overload; the using block
            // disposes the stream.
            using (FileStream fs = new FileStream(FILE_NAME, FileMode.Open, FileAccess.Read))
            {
                Encoding r = GetType(fs);
                fs.Close();
                return r;
            }
        }

        /// <summary>
        /// 判断文本文件的编码格式 only text
        /// </summary>
        /// <param name="fs">文件流</param>
        /// <returns></returns>
        public static Encoding GetType(FileStream fs)
        {
            byte[] Unicode = new byte[] { 0xFF, 0xFE, 0x41 };
            byte[] UnicodeBIG = new byte[] { 0xFE, 0xFF, 0x00 };
            byte[] UTF8 = new byte[] { 0xEF, 0xBB, 0xBF }; //带BOM 

            Encoding reVal = Encoding.Default;

            // Reads from the stream's current position. Closing this reader also closes the
            // caller's stream.
            BinaryReader r = new BinaryReader(fs, System.Text.Encoding.Default);
            int i;
            // If the length doesn't fit in an int, TryParse leaves i at 0. Nothing is read and the
            // result is Encoding.Default.
            int.TryParse(fs.Length.ToString(), out i);
            byte[] ss = r.ReadBytes(i);
            // Pure ASCII and empty files both pass IsUTF8Bytes, so they are reported as UTF-8.
            if (IsUTF8Bytes(ss) || (ss.Length >= 3 && ss[0] == 0xEF && ss[1] == 0xBB && ss[2] == 0xBF))
            {
                reVal = Encoding.UTF8;
            }
            else if (ss.Length >= 3 && ss[0] == 0xFE && ss[1] == 0xFF && ss[2] == 0x00)
            {
                reVal = Encoding.BigEndianUnicode;
            }
            else if (ss.Length >= 3 && ss[0] == 0xFF && ss[1] == 0xFE && ss[2] == 0x41)
            {
                reVal = Encoding.Unicode;
            }
            r.Close();
            return reVal;
        }

        /// <summary>
        /// 判断是否是不带 BOM 的 UTF8 格式
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private static bool IsUTF8Bytes(byte[] data)
        {
            // A value of 1 means the next byte starts a character. Above 1, it is the number of
            // bytes that character still needs, counting the current one.
            int charByteCounter = 1; //计算当前正分析的字符应还有的字节数
            for (int i = 0; i < data.Length; i++)
            {
                byte curByte = data[i]; //当前分析的字节.

                if (charByteCounter == 1)
                {
                    if (curByte >= 0x80)
                    {
                        //判断当前
                        while (((curByte <<= 1) & 0x80) != 0)
                        {
                            charByteCounter++;
                        }
                        //标记位首位若为非0 则至少以2个1开始 如:110XXXXx:“ 1101 0111”（‘×’的编码）

                        //1:说明不是7位 ASCII 字符
                        if (charByteCounter == 1 || charByteCounter > 6)
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    //若是UTF-8 此时第一位必须为1
                    if ((curByte & 0xC0) != 0x80)
                    {
                        return false;
                    }
                    charByteCounter--;
                }
            }
            // Input that ends partway through a character throws instead of returning false. For
            // example, a lone trailing 0xC3 throws, and the exception propagates out of GetType.
            if (charByteCounter > 1)
            {
                throw new Exception("非预期的byte格式");
            }
            return true;
        }
    }
}
