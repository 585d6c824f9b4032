/* Stand-in for the modem lines (DTR, RTS, CTS, DSR, CD) of a serial port, on a pseudo-terminal.
 * Mono's SerialPort.Open reads and sets the modem lines, which a pty refuses (ENOTTY). Loaded
 * with LD_PRELOAD, this ioctl passes every request on to the real one, and answers only the
 * modem-line requests with success when the device refuses them; TIOCMGET then gives DTR, RTS,
 * CTS, DSR and CD set. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result < 0 && (errno == ENOTTY || errno == EINVAL)
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
    {
        if (request == TIOCMGET)
            *(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        return 0;
    }
    return result;
}
