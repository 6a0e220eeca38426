/* Stand-in for a null-modem cable on a pseudo-terminal; not a driver.  LD_PRELOAD shim for the
 * program under test only.  A pty has no modem-control lines, so Mono's SerialPort.Open (which
 * sets DTR/RTS) fails with "Inappropriate ioctl for device"; here the TIOCM* requests succeed.
 * A pty also drops PARENB from its termios, so on a pty slave tcsetattr stores "parity on" as
 * CMSPAR alone (which the pty keeps; PARODD is kept as is; asking for PARENB would make glibc
 * refuse a setting that leaves the termios unchanged) and tcgetattr turns it back: the device
 * simulator reads the line settings from the pty master and sees the program's parity.
 * Build: gcc -shared -fPIC -o libnullmodem.so nullmodem.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>
#include <termios.h>

static int lines = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;

static int is_pty(int fd)          /* Unix98 pty slaves have majors 136..143 */
{
    struct stat st;
    return fstat(fd, &st) == 0 && S_ISCHR(st.st_mode) && major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143;
}

int ioctl(int fd, unsigned long req, ...)
{
    static int (*real)(int, unsigned long, void *);
    va_list ap; va_start(ap, req); void *arg = va_arg(ap, void *); va_end(ap);
    if (!real) real = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    if (req != TIOCMGET && req != TIOCMSET && req != TIOCMBIS && req != TIOCMBIC) return real(fd, req, arg);
    if (!is_pty(fd)) {
        int r = real(fd, req, arg);
        if (r == 0 || (errno != ENOTTY && errno != EINVAL)) return r;
    }
    int v = arg ? *(int *)arg : 0, fixed = TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
    if (req == TIOCMGET) *(int *)arg = lines;
    else if (req == TIOCMSET) lines = (v & (TIOCM_DTR | TIOCM_RTS)) | fixed;
    else if (req == TIOCMBIS) lines |= v & (TIOCM_DTR | TIOCM_RTS);
    else lines &= ~(v & (TIOCM_DTR | TIOCM_RTS));
    return 0;
}

int tcsetattr(int fd, int act, const struct termios *t)
{
    static int (*real)(int, int, const struct termios *);
    if (!real) real = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");
    if (!t || !is_pty(fd)) return real(fd, act, t);
    struct termios c = *t;
    c.c_cflag = (c.c_cflag & ~(CMSPAR | PARENB)) | ((c.c_cflag & PARENB) ? CMSPAR : 0);
    return real(fd, act, &c);
}

int tcgetattr(int fd, struct termios *t)
{
    static int (*real)(int, struct termios *);
    if (!real) real = (int (*)(int, struct termios *))dlsym(RTLD_NEXT, "tcgetattr");
    int r = real(fd, t);
    if (r == 0 && is_pty(fd) && (t->c_cflag & CMSPAR)) t->c_cflag = (t->c_cflag & ~CMSPAR) | PARENB;
    return r;
}
