// Stand-in for the CAD host (not part of the project) on the BOM viewer's update pipe: starts
// BomViewer.exe under mono with the given arguments, creates the pipe server named after the viewer's
// process id and prints the update request the viewer writes (ints: 4 bytes little endian; strings:
// char count then UTF-16 chars).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace HostPipe
{
    public static class Host
    {
        /// <summary>
        /// Usage: HostPipe.exe path/BomViewer.exe viewer-arguments…  Prints the received request and the
        /// viewer's exit code; exits with the viewer's exit code.
        /// </summary>
        public static int Main(string[] args)
        {
            int exitCode;
            foreach (string line in Run(args[0], args.Skip(1).ToArray(), out exitCode))
                Console.WriteLine(line);
            return exitCode;
        }

        /// <summary>
        /// Runs the viewer and returns the lines of what arrived over the pipe.
        /// </summary>
        public static List<string> Run(string viewer, string[] viewerArgs, out int exitCode)
        {
            List<string> lines = new List<string>();
            ProcessStartInfo start = new ProcessStartInfo("mono", string.Join(" ", new[] { viewer }.Concat(viewerArgs).Select(quote)));
            start.UseShellExecute = false;
            Process process = Process.Start(start);
            lines.Add("viewer process id: " + process.Id);
            using (NamedPipeServerStream server = new NamedPipeServerStream("BOMUPDCREATIONPIPE_" + process.Id, PipeDirection.In, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous))
            {
                Task connected = server.WaitForConnectionAsync();
                while (!connected.Wait(100) && !process.HasExited)
                {
                }
                if (connected.Status == TaskStatus.RanToCompletion)
                    read(new BinaryReader(server), lines);
                else
                    lines.Add("nothing received");
            }
            process.WaitForExit();
            exitCode = process.ExitCode;
            lines.Add("viewer exit code: " + exitCode);
            return lines;
        }

        /// <summary>
        /// The order AstBomKernelPipeConnection writes: object count; per object id, token count, tokens,
        /// geometry flag; selection count and handles.
        /// </summary>
        private static void read(BinaryReader reader, List<string> lines)
        {
            try
            {
                int objects = reader.ReadInt32();
                lines.Add("used objects: " + objects);
                for (int i = 0; i < objects; i++)
                {
                    string id = readString(reader);
                    string[] tokens = new string[reader.ReadInt32()];
                    for (int j = 0; j < tokens.Length; j++)
                        tokens[j] = readString(reader);
                    lines.Add("  " + id + " tokens: " + string.Join(",", tokens) + " geometry: " + reader.ReadInt32());
                }
                int selection = reader.ReadInt32();
                lines.Add("selection: " + selection);
                for (int i = 0; i < selection; i++)
                    lines.Add("  " + readString(reader));
            }
            catch (EndOfStreamException)
            {
                lines.Add("pipe closed early");
            }
        }

        private static string readString(BinaryReader reader)
        {
            return Encoding.Unicode.GetString(reader.ReadBytes(reader.ReadInt32() * 2));
        }

        private static string quote(string arg)
        {
            return arg.Length > 0 && arg.IndexOfAny(new[] { ' ', '"' }) < 0 ? arg : "\"" + arg.Replace("\"", "\\\"") + "\"";
        }
    }
}
