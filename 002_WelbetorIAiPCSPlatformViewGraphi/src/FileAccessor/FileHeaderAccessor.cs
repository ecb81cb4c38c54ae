/*
 * Reads and writes fixed-offset fields in the binary header of a window file: a help number, a
 * 24-byte window comment, a window type, a refresh rate, a text range near the end of the header
 * and a two-byte version. The path-based instance methods first validate the path with CheckPath,
 * then open their own FileStream, seek to a hard-coded offset and close the stream before
 * returning, rewrapping IOException as FileAccessorException. The static setters instead write
 * into a Stream the caller supplies and leave it open. Text is converted with the encoding from
 * GetDefaultEncoding for both reading and writing.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.Exception;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileAccessor
{
    /// <summary>
    /// This class provides read/write methods for HED file header
    /// 
    /// </summary>

    public class FileHeaderAccessor
    {
        /// <summary>
        /// EW is built in .Net without GDI module. We need to read PropertyInfo from .gfx file
        /// </summary>
        private const int START_ADDR = 0x248;
        /// <summary>
        /// Together with START_ADDR this marks a 256-byte range (0x348 - 0x248 = 0x100) read by
        /// GetLinkPartComment; the end is pulled in when the file is shorter.
        /// </summary>
        private const int END_ADDR = 0x348;

        //Single ton pattern
        private static FileHeaderAccessor instance;

        /// <summary>
        /// Being private, this makes GetInstance the only way to obtain an instance.
        /// </summary>
        private FileHeaderAccessor()
        {
            //Prevent from instance from inner class
        }

        public static FileHeaderAccessor GetInstance()
        {
            // The instance is created on the first call and the same object is returned afterward.
            if (instance == null)
            {
                instance = new FileHeaderAccessor();
            }
            return instance;
        }

        #region
        /// <summary>
        /// These values are not the on-disk codes; SetWindowType maps Graphic to 0, Overview to 1
        /// and Control to 2.
        /// </summary>
        public enum WindowType
        {
            Control = 0,
            Graphic = 1,
            Overview = 2,
            Other = 3
        }
        #endregion

        private static void CheckPath(string fullPath)
        {
            // An empty path and a path to a file that does not exist are both rejected; the
            // message is the path followed by the resource text.
            if (fullPath.Length == 0 || !File.Exists(fullPath))
            {
                string errorMsg = Resources.INVALIDPATH_TO_RTRVWINDOWCOMMENT;
                throw new FileAccessorArgumentException(fullPath + errorMsg);
            }
        }

        /// <summary>
        /// Read back the help number from HED file
        /// </summary>
        /// <param name="fullPath">HED file name</param>
        /// <returns>operation help number</returns>
        public UInt16 RetrieveHelpNum(String fullPath)
        {
            // Validation runs before the try, so its exception reaches the caller unwrapped.
            CheckPath(fullPath);
            try
            {
                UInt16 helpNum = 0;
                FileStream fs = new FileStream(fullPath,
                                               FileMode.Open,
                                               FileAccess.Read,
                                               FileShare.ReadWrite);
                BinaryReader br = new BinaryReader(fs);
                // The help number is two little-endian bytes at offset 318; the cast to UInt16
                // turns bytes FF FF, read as -1, into 65535.
                fs.Seek(318, SeekOrigin.Begin);
                helpNum = (UInt16)br.ReadInt16();
                br.Close();
                fs.Close();
                br = null;
                fs = null;
                return helpNum;
            }
            catch (IOException e)
            {
                // Only the message is kept for the help number read, without the stack trace.
                throw new FileAccessorException(e.Message);
            }
        }

        /// <summary>
        /// Get window comment from HED file header
        /// </summary>
        /// <param name="fullPath">The full path of the gfx file</param>
        /// <returns>Window comment</returns>
        public String RetrieveWindowComment(String fullPath)
        {
            CheckPath(fullPath);
            try
            {
                String comment = String.Empty;
                FileStream rfs = new FileStream(fullPath,
                                                FileMode.Open,
                                                FileAccess.Read,
                                                FileShare.ReadWrite);
                Encoding dlcEncoding = GetDefaultEncoding();
                BinaryReader br = new BinaryReader(rfs, dlcEncoding);
                // The comment field is 24 bytes at offset 272 (0x110), the same field
                // SetWindowComment writes.
                rfs.Seek(272, SeekOrigin.Begin);
                byte[] bytes = br.ReadBytes(24);
                comment = dlcEncoding.GetString(bytes);
                // NUL padding becomes spaces and is then trimmed, so "Main" followed by 20 zero
                // bytes yields "Main"; a NUL between words becomes a space.
                comment = comment.Replace('\0', ' ').Trim();
                br.Close();
                rfs.Close();
                br = null;
                rfs = null;
                return comment;
            }
            catch (IOException e)
            {
                throw new FileAccessorException(e.Message);
            }
        }

        /// <summary>
        /// Set window comment to HED file header
        /// </summary>
        /// <param name="fullPath">The full path of the gfx file</param>
        /// <param name="comment">comment to be setted</param>
        public string SetWindowComment(String fullPath, String comment)
        {
            CheckPath(fullPath);
            // Truncation counts characters, not bytes; if the encoding yields more than 24 bytes,
            // the loop below still writes only the first 24.
            if (comment.Length > 24)
            {
                comment = comment.Substring(0, 24);
            }
            Encoding dlcEncoding = GetDefaultEncoding();
            byte[] commentBuffer = dlcEncoding.GetBytes(comment);
            try
            {
                string warnMsg = String.Empty;
                FileStream fs = new FileStream(fullPath,
                                               FileMode.Open,
                                               FileAccess.Write,
                                               FileShare.ReadWrite);
                BinaryWriter bw = new BinaryWriter(fs, GetDefaultEncoding());
                fs.Seek(272, SeekOrigin.Begin);
                // Exactly 24 bytes are always written, zero-filling after the comment: "AB" writes
                // 2 bytes then 22 zeros, clearing any longer earlier comment.
                for (int i = 0; i < 24; i++)
                {
                    bw.Write(i < commentBuffer.Length ? commentBuffer[i] : (byte)0);
                }
                bw.Close();
                fs.Close();
                bw = null;
                fs = null;
                // warnMsg is never assigned after initialization, so an empty string is returned.
                return warnMsg;
            }
            catch (IOException e)
            {
                throw new FileAccessorException(e.Message + "Trace:" + e.StackTrace);
            }
        }

        private static Encoding GetDefaultEncoding()
        {
            // Code page 0 requests the platform default encoding; reads and writes share it so a
            // comment round-trips.
            return Encoding.GetEncoding(0);
        }

        public static void SetWindowType(Stream headerStream, WindowType type)
        {
            // MaxValue is only a starting value; for Other nothing is written at all.
            UInt16 windowType = ushort.MaxValue;
            switch (type)
            {
                case WindowType.Graphic:
                    windowType = 0;
                    break;
                case WindowType.Overview:
                    windowType = 1;
                    break;
                case WindowType.Control:
                    windowType = 2;
                    break;
                case WindowType.Other:
                    break;
            }
            if (type != WindowType.Other)
            {
                BinaryWriter bw = null;
                try
                {
                    // The writer wraps the caller's stream and is never closed, so the stream
                    // stays open; Flush pushes the two little-endian bytes at 0x148 through to it.
                    bw = new BinaryWriter(headerStream);
                    bw.Seek(0x148, SeekOrigin.Begin);
                    bw.Write(windowType);
                    bw.Flush();
                }
                catch (IOException ioException)
                {
                    throw new FileAccessorException(ioException.Message + "Trace:" + ioException.StackTrace);
                }
                catch (ArgumentException argumentException)
                {
                    throw new FileAccessorException(argumentException.Message + "Trace:" + argumentException.StackTrace);
                }
                finally
                {
                    if (bw != null)
                    {
                        // Clearing the reference does not dispose the writer, leaving the caller
                        // in charge of the stream.
                        bw = null;
                    }
                }
            }
        }

        public static void SetRefreshRate(Stream headerStream, UInt32 rateInSec)
        {
            BinaryWriter bw = null;
            try
            {
                bw = new BinaryWriter(headerStream);
                bw.Seek(0x33c, SeekOrigin.Begin);
                // The rate is stored as a four-byte value in milliseconds at 0x33c, so 5 seconds
                // is written as 5000; this offset lies inside the range GetLinkPartComment reads.
                bw.Write(rateInSec * 1000);
                bw.Flush();
            }
            catch (IOException ioException)
            {
                throw new FileAccessorException(ioException.Message + "Trace:" + ioException.StackTrace);
            }
            catch (ArgumentException argumentException)
            {
                throw new FileAccessorException(argumentException.Message + "Trace:" + argumentException.StackTrace);
            }
            finally
            {
                if (bw != null)
                {
                    bw = null;
                }
            }
        }

        public static string GetLinkPartComment(string path)
        {
            int endAddr = END_ADDR;
            string comment = string.Empty;
            FileStream fileStream = null;
            Byte[] byteComment = null;
            // A null or empty path returns an empty string without touching the disk, and a
            // missing file does the same.
            if (string.IsNullOrEmpty(path))
            {
                return comment;
            }
            try
            {
                if (File.Exists(path))
                {
                    fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    Int64 length = fileStream.Length;
                    // For a 0x300-byte file endAddr becomes 0x300 and 0xB8 bytes are read; a file
                    // shorter than 0x248 gives endAddr = START_ADDR, a zero-length read and an
                    // empty result.
                    if (END_ADDR > length)
                    {
                        endAddr = (int)Math.Max(length, (Int64)START_ADDR);
                    }
                    int readLen = endAddr - START_ADDR;
                    byteComment = new Byte[readLen];
                    fileStream.Seek(START_ADDR, SeekOrigin.Begin);
                    // Read may return fewer bytes than requested; any bytes not filled stay zero
                    // and end up trimmed as spaces.
                    fileStream.Read(byteComment, 0, readLen);
                    Encoding encoding = GetDefaultEncoding();
                    comment = encoding.GetString(byteComment);
                    comment = comment.Replace('\0', ' ').Trim();
                }
            }
            catch (ArgumentException)
            {
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
            finally
            {
                // The stream is closed on every path, including after the swallowed argument, IO
                // and access exceptions.
                if (fileStream != null)
                {
                    fileStream.Close();
                    fileStream.Dispose();
                    fileStream = null;
                }
                byteComment = null;
            }
            return comment;
        }

        public static byte[] GetVersionNumber(string path)
        {
            byte[] versionNumber = new byte[2];
            FileStream fs = null;
            try
            {
                // No path check is done here, so a missing or invalid path throws to the caller.
                fs = System.IO.File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                // Two bytes at offset 0xC are read and stored in swapped order: file bytes 01 02
                // give {02, 01}; a byte past the end of the stream reads as -1 and is stored as
                // 255.
                fs.Seek(0xC, SeekOrigin.Begin);
                int c;
                int v;
                c = fs.ReadByte();
                v = fs.ReadByte();
                versionNumber[0] = (byte)v;
                versionNumber[1] = (byte)c;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
                fs = null;
            }
            return versionNumber;
        }
    }
}
