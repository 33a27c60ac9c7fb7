using System;
using System.IO;
using System.IO.Pipes;
using System.Text;

namespace Autodesk.RenreDex.DotNetRoots
{
    /// <summary>
    /// The client end of a named pipe \\.\pipe\NAME that the host creates. Values are buffered until
    /// FlushBuffers: an int as 4 bytes little endian, a string as its length in chars followed by
    /// its UTF-16 chars.
    /// </summary>
    public class AstPipe
    {
        private const int connectTimeout = 2000;
        private readonly string m_name;
        private NamedPipeClientStream m_stream;
        private BinaryWriter m_writer;

        public AstPipe(string name)
        {
            m_name = name.Substring(name.LastIndexOf('\\') + 1);
        }

        public bool Open()
        {
            try
            {
                m_stream = new NamedPipeClientStream(".", m_name, PipeDirection.Out);
                m_stream.Connect(connectTimeout);
                m_writer = new BinaryWriter(new BufferedStream(m_stream), Encoding.Unicode);
                return true;
            }
            catch (Exception e)
            {
                if (!(e is IOException || e is TimeoutException || e is UnauthorizedAccessException))
                    throw;
                Close();
                return false;
            }
        }

        public bool isOpened()
        {
            return m_stream != null && m_stream.IsConnected;
        }

        public void Close()
        {
            try
            {
                if (m_writer != null)
                    m_writer.Dispose();
            }
            catch (IOException)
            {
            }
            if (m_stream != null)
                m_stream.Dispose();
            m_writer = null;
            m_stream = null;
        }

        public bool Write(int value)
        {
            return write(() => m_writer.Write(value));
        }

        public bool Write(string value)
        {
            // A missing value goes as an empty string, as the null id of a missing used object.
            value = value ?? string.Empty;
            return write(() =>
            {
                m_writer.Write(value.Length);
                m_writer.Write(value.ToCharArray());
            });
        }

        public void FlushBuffers()
        {
            write(() => m_writer.Flush());
        }

        private bool write(Action action)
        {
            if (!isOpened())
                return false;
            try
            {
                action();
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }
    }
}
