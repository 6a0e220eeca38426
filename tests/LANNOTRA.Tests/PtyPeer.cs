using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace LANNOTRA.Tests
{
    /// <summary>
    /// The far end of a serial line: a pseudo-terminal whose slave is linked as COM&lt;n&gt; in the
    /// working folder, so IOAPI opens it as port n (run with the null-modem shim preloaded).
    /// </summary>
    public sealed class PtyPeer : IDisposable
    {
        [DllImport("libc", SetLastError = true)] static extern int posix_openpt(int flags);
        [DllImport("libc")] static extern int grantpt(int fd);
        [DllImport("libc")] static extern int unlockpt(int fd);
        [DllImport("libc")] static extern IntPtr ptsname(int fd);
        [DllImport("libc")] static extern int symlink(string target, string link);
        [DllImport("libc")] static extern int read(int fd, byte[] buf, IntPtr n);
        [DllImport("libc")] static extern int write(int fd, byte[] buf, IntPtr n);
        [DllImport("libc")] static extern int close(int fd);
        [DllImport("libc")] static extern int poll(int[] fds, uint n, int timeout);
        [DllImport("libc")] static extern int open(string path, int flags);
        [DllImport("libc")] static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] static extern int tcsetattr(int fd, int when, byte[] termios);
        [DllImport("libc")] static extern void cfmakeraw(byte[] termios);

        private readonly int fd, slave;
        private readonly string link;

        public PtyPeer(short port)
        {
            fd = posix_openpt(2 | 0x100);   // O_RDWR | O_NOCTTY
            grantpt(fd);
            unlockpt(fd);
            link = "COM" + port.ToString();
            File.Delete(link);
            string name = Marshal.PtrToStringAnsi(ptsname(fd));
            symlink(name, link);
            // The slave stays open in raw mode, so no CR is turned into NL before the port opens.
            slave = open(name, 2 | 0x100);
            byte[] tio = new byte[128];
            tcgetattr(slave, tio);
            cfmakeraw(tio);
            tcsetattr(slave, 0, tio);
        }

        /// <summary>
        /// The bytes that arrive within ms, up to the end byte (with end -1, up to a 20 ms pause).
        /// </summary>
        public byte[] Read(int ms, int end)
        {
            List<byte> got = new List<byte>();
            DateTime limit = DateTime.Now.AddMilliseconds(ms);
            byte[] b = new byte[1];
            while (DateTime.Now < limit)
            {
                int[] p = { fd, 1 };   // POLLIN
                if (poll(p, 1, 20) <= 0 && end < 0 && got.Count > 0)
                    break;
                if ((p[1] >> 16) != 0 && read(fd, b, (IntPtr)1) == 1)
                {
                    got.Add(b[0]);
                    if (b[0] == end)
                        break;
                }
            }
            return got.ToArray();
        }

        public string ReadLine(int ms)
        {
            return Encoding.ASCII.GetString(Read(ms, '\r'));
        }

        public void Write(byte[] data)
        {
            write(fd, data, (IntPtr)data.Length);
        }

        public void Write(string text)
        {
            Write(Encoding.ASCII.GetBytes(text));
        }

        /// <summary>
        /// Answers one request on a thread of its own: reply(request) is written back.
        /// </summary>
        public Thread Answer(int end, Func<byte[], byte[]> reply)
        {
            Thread t = new Thread(() => { byte[] req = Read(2000, end); if (req.Length > 0) Write(reply(req)); });
            t.Start();
            return t;
        }

        public void Dispose()
        {
            close(slave);
            close(fd);
            File.Delete(link);
        }
    }
}
