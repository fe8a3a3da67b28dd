/*
 * Appends text to AgingRack.log in the program's base directory and creates the file if needed.
 * Writes are locked on the instance and flushed at once. After Dispose, further writes are
 * silently dropped.
 */
using System;
using System.IO;
using System.Text;

namespace ZentaNiaCom
{
    public enum MsgType
    {
        Information
    }

    //日志文件: 程序目录下的 AgingRack.log
    public class Log : IDisposable
    {
        private StreamWriter mWriter;

        public Log()
        {
            FileStream stream = new FileStream(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AgingRack.log"), FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
            mWriter = new StreamWriter(stream, new UTF8Encoding(false));
            mWriter.AutoFlush = true;
        }

        /// <summary>
        /// No newline is added, so the caller supplies any line ending.
        /// </summary>
        public void Write(string line, MsgType type)
        {
            lock (this)
            {
                if (mWriter != null)
                    mWriter.Write(line);
            }
        }

        public void Dispose()
        {
            lock (this)
            {
                if (mWriter != null)
                    mWriter.Dispose();
                mWriter = null;
            }
        }
    }
}
