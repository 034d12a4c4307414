// Stand-in for the robot controller board: the serial line. Opens a pseudo-terminal through libc,
// puts its slave side in raw mode and keeps that side open, so that a client can open, close and
// reopen the slave device (linked as COM<n>) while the simulated board talks on the master side.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Controller
{
    sealed class Pty
    {
        const int O_RDWR = 0x0002;
        const int O_NOCTTY = 0x0100;
        const int TCSANOW = 0;
        const int EINTR = 4;

        [DllImport("libc", SetLastError = true)] static extern int posix_openpt(int flags);
        [DllImport("libc", SetLastError = true)] static extern int grantpt(int fd);
        [DllImport("libc", SetLastError = true)] static extern int unlockpt(int fd);
        [DllImport("libc", SetLastError = true)] static extern int ptsname_r(int fd, byte[] buf, IntPtr buflen);
        [DllImport("libc", SetLastError = true)] static extern int open([MarshalAs(UnmanagedType.LPStr)] string path, int flags);
        [DllImport("libc", SetLastError = true)] static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc", SetLastError = true)] static extern int tcsetattr(int fd, int action, byte[] termios);
        [DllImport("libc")] static extern void cfmakeraw(byte[] termios);
        [DllImport("libc", SetLastError = true)] static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)] static extern IntPtr write(int fd, byte[] buf, IntPtr count);

        public int MasterFd { get; private set; }
        public int SlaveFd { get; private set; }
        public string SlaveName { get; private set; }

        public Pty()
        {
            MasterFd = Check(posix_openpt(O_RDWR | O_NOCTTY), "posix_openpt");
            Check(grantpt(MasterFd), "grantpt");
            Check(unlockpt(MasterFd), "unlockpt");

            byte[] name = new byte[256];
            Check(ptsname_r(MasterFd, name, (IntPtr)name.Length), "ptsname_r");
            SlaveName = Encoding.ASCII.GetString(name, 0, Array.IndexOf(name, (byte)0));

            // Held open for the life of the simulator (never read from here), so the master does
            // not see a hang-up while no client has the port open.
            SlaveFd = Check(open(SlaveName, O_RDWR | O_NOCTTY), "open " + SlaveName);

            // struct termios is 60 bytes on glibc; the buffer is larger to be safe.
            byte[] termios = new byte[256];
            Check(tcgetattr(SlaveFd, termios), "tcgetattr");
            cfmakeraw(termios);
            Check(tcsetattr(SlaveFd, TCSANOW, termios), "tcsetattr");
        }

        /// <summary>Blocking read from the master side; returns the byte count (0 at end).</summary>
        public int Read(byte[] buffer)
        {
            while (true)
            {
                long n = (long)read(MasterFd, buffer, (IntPtr)buffer.Length);
                if (n >= 0)
                    return (int)n;
                int err = Marshal.GetLastWin32Error();
                if (err != EINTR)
                    throw new InvalidOperationException("read from pty master failed, errno " + err);
            }
        }

        /// <summary>Writes all of the bytes to the master side.</summary>
        public void Write(byte[] bytes)
        {
            int done = 0;
            while (done < bytes.Length)
            {
                byte[] rest = new byte[bytes.Length - done];
                Array.Copy(bytes, done, rest, 0, rest.Length);
                long n = (long)write(MasterFd, rest, (IntPtr)rest.Length);
                if (n < 0)
                {
                    int err = Marshal.GetLastWin32Error();
                    if (err == EINTR)
                        continue;
                    throw new InvalidOperationException("write to pty master failed, errno " + err);
                }
                done += (int)n;
            }
        }

        static int Check(int result, string what)
        {
            if (result < 0)
                throw new InvalidOperationException(what + " failed, errno " + Marshal.GetLastWin32Error());
            return result;
        }
    }
}
