/*
 * Checks that a kernel pipe connection writes a count, strings and a flag in a form that a plain
 * NamedPipeServerStream reads back. The nested Connection subclass reaches the protected m_pipe
 * and writes through it. The server side reads with a UTF-16 BinaryReader, expecting an Int32
 * character count before each string's characters.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading.Tasks;
using Autodesk.RenreDex.DotNetRoots;
using Xunit;

public class PipeTests
{
    /// <summary>Writes through m_pipe the way the kernel pipe connections of the viewer do.</summary>
    class Connection : AstKernelPipeConnection
    {
        public Connection(string pipeName) : base(pipeName) { }

        public bool Send(string[] objects, int flag)
        {
            bool ok = m_pipe.Write(objects.Length);
            foreach (string obj in objects)
                ok = m_pipe.Write(obj);
            ok = m_pipe.Write(flag);
            m_pipe.FlushBuffers();
            return ok;
        }
    }

    [Fact]
    public async Task ConnectionWritesWhatTheServerReadsBack()
    {
        string name = "roots-test-" + Guid.NewGuid().ToString("N");
        using (var server = new NamedPipeServerStream(name, PipeDirection.In))
        {
            // The wait is started before Connect, so the server is already listening when the
            // client opens the pipe.
            Task waiting = server.WaitForConnectionAsync();
            var connection = new Connection("\\\\.\\pipe\\" + name);
            Assert.True(connection.Connect());
            await waiting;
            Assert.True(connection.isConnected());
            // The empty string and the non-ASCII characters check the length prefix and the UTF-16
            // encoding.
            Assert.True(connection.Send(new[] { "1A2B", "", "Träger ß" }, 1));

            var reader = new BinaryReader(server, Encoding.Unicode);
            // ReadChars takes a character count, which matches the Int32 prefix written before
            // each string.
            Func<string> readString = () => new string(reader.ReadChars(reader.ReadInt32()));
            Assert.Equal(3, reader.ReadInt32());
            Assert.Equal("1A2B", readString());
            Assert.Equal("", readString());
            Assert.Equal("Träger ß", readString());
            Assert.Equal(1, reader.ReadInt32());

            connection.Disconnect();
            Assert.False(connection.isConnected());
            // After Disconnect the writes fail, so Send returns false instead of throwing.
            Assert.False(connection.Send(new string[0], 0));
        }
        // With no server behind that name, Connect returns false rather than throwing.
        Assert.False(new Connection("roots-test-none").Connect());
    }
}
