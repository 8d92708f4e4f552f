/*
 * Checks whether a file, stream or byte buffer holds well-formed UTF-8. The file overload opens a
 * buffered stream, and the stream overload reads all of it into one array. The array overload then
 * scans that array sequence by sequence with IsValidChar and stops at the first invalid one. Empty
 * input counts as UTF-8.
 */
using System;
using System.IO;
using Strings;

namespace MitaVik.Business
{
    /// <summary>
    /// 判断一个文本文件是不是UTF8编码
    /// </summary>
    public class UTF8Checker
    {
        /// <summary>
        /// 根据传入的文件路径，判断这个文本文件是不是UTF8
        /// </summary>
        /// <param name="fileName">根据传入的文件路径，判断这个文本文件是不是UTF8</param>
        /// <returns></returns>
        public static Boolean IsUTF8(string fileName)
        {
            using (BufferedStream fs = new BufferedStream(File.OpenRead(fileName)))
            {
                return IsUTF8(fs);
            }
        }

        /// <summary>
        /// 从字节流判断是不是UTF8
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static Boolean IsUTF8(Stream stream)
        {
            int maxByteCount = 4096;
            byte[] buffer;
            int length;

            while (true)
            {
                buffer = new byte[maxByteCount];

                // Each attempt seeks back to the start and rereads into a buffer twice as large,
                // until a read returns fewer bytes than requested. A 5000-byte stream reads 4096,
                // then 5000 of 8192, and stops. The stream must support seeking.
                stream.Seek(0, SeekOrigin.Begin);
                length = stream.Read(buffer, 0, maxByteCount);

                // A stream of exactly 4096 bytes fills the buffer, so it is read again with 8192.
                if (length < maxByteCount)
                    break;

                buffer = null;
                maxByteCount = maxByteCount * 2;
            }

            return IsUTF8(buffer, length);
        }

        /// <summary>
        /// 判断字节数组是否是UTF8编码
        /// </summary>
        /// <param name="buffer">字节流</param>
        /// <param name="length">流的长度</param>
        /// <returns></returns>
		public static Boolean IsUTF8(byte[] buffer, int length)
		{
			int position = 0;
			int charLength = 0;
			// Each valid sequence reports its byte count, which moves position to the next lead
			// byte.
			while(position < length)
			{
				if(!IsValidChar(buffer, position, length, ref charLength))
				{
					return false;
				}
				position += charLength;
			}
			return true;
		}
		
		private static bool IsValidChar(byte[] buffer, int index, int length, ref int charLength)
		{
			if(length > buffer.Length)
			{
				throw new ArgumentException(StringTable.GetText18());
			}
			if(index > length - 1)
			{
				charLength = 0;
				return true;
			}
			byte first = buffer[index];
			if(first <= 127)
			{
				charLength = 1;
				return true;
			}
			// Lead bytes 194 to 223 start two-byte sequences. 192 and 193 are left out because
			// they could only encode values that fit in one byte.
			if(first >= 194 && first <= 223)
			{
				// A sequence cut off by the end of the data fails, e.g. a buffer ending in a lone
				// 195.
				if(index > length - 2)
				{
					charLength = 0;
					return false;
				}
				if(buffer[index + 1] < 128 || buffer[index + 1] > 191)
				{
					charLength = 0;
					return false;
				}
				charLength = 2;
				return true;
			}
			// After 224 the second byte must be 160 to 191, which rejects three-byte encodings of
			// values that fit in two bytes.
			if(first == 224)
			{
				if(index > length - 3)
				{
					charLength = 0;
					return false;
				}
				if(buffer[index + 1] < 160 || buffer[index + 1] > 191 || buffer[index + 2] < 128 || buffer[index + 2] > 191)
				{
					charLength = 0;
					return false;
				}
				charLength = 3;
				return true;
			}
			if(first >= 225 && first <= 239)
			{
				if(index > length - 3)
				{
					charLength = 0;
					return false;
				}
				if(buffer[index + 1] < 128 || buffer[index + 1] > 191 || buffer[index + 2] < 128 || buffer[index + 2] > 191)
				{
					charLength = 0;
					return false;
				}
				charLength = 3;
				return true;
			}
			// After 240 the second byte must be 144 or more, which rejects overlong four-byte
			// forms. After 244 it must be at most 143, which keeps code points at or below
			// U+10FFFF.
			if(first == 240)
			{
				if(index > length - 4)
				{
					charLength = 0;
					return false;
				}
				if(buffer[index + 1] < 144 || buffer[index + 1] > 191 || buffer[index + 2] < 128 || buffer[index + 2] > 191 || buffer[index + 3] < 128 || buffer[index + 3] > 191)
				{
					charLength = 0;
					return false;
				}
				charLength = 4;
				return true;
			}
			if(first == 244)
			{
				if(index > length - 4)
				{
					charLength = 0;
					return false;
				}
				if(buffer[index + 1] < 128 || buffer[index + 1] > 143 || buffer[index + 2] < 128 || buffer[index + 2] > 191 || buffer[index + 3] < 128 || buffer[index + 3] > 191)
				{
					charLength = 0;
					return false;
				}
				charLength = 4;
				return true;
			}
			if(first >= 241 && first <= 243)
			{
				if(index > length - 4)
				{
					charLength = 0;
					return false;
				}
				if(buffer[index + 1] < 128 || buffer[index + 1] > 191 || buffer[index + 2] < 128 || buffer[index + 2] > 191 || buffer[index + 3] < 128 || buffer[index + 3] > 191)
				{
					charLength = 0;
					return false;
				}
				charLength = 4;
				return true;
			}
			// Bytes 128 to 193 and 245 to 255 match no lead range and fail here.
			return false;
		}
    }
}
