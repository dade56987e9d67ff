/*
 * serial-line shim: stands in for the modem lines (RTS, DTR, CTS, DSR, CD) of the serial
 * cable when Power Meter Utility talks to the meter stand-in over a pty pair.
 *
 * A pty refuses the modem-line ioctls ("Inappropriate ioctl for device"), which Mono's
 * SerialPort.Open uses to set RTS/DTR. Preloaded with LD_PRELOAD, this library wraps
 * ioctl(): TIOCMGET, TIOCMSET, TIOCMBIS and TIOCMBIC that the real ioctl rejects with
 * ENOTTY or EINVAL succeed instead (RTS/DTR kept per process; TIOCMGET also reports
 * CTS, DSR and CD). Every other request goes to the real ioctl unchanged.
 *
 * Build: gcc -shared -fPIC -O2 -o libserialshim.so shim.c -ldl   (start.sh does this)
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int lines = TIOCM_RTS | TIOCM_DTR;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int result;
    int *bits;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
    {
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    }
    result = real_ioctl(fd, request, arg);
    if (result == 0 || (errno != ENOTTY && errno != EINVAL))
    {
        return result;
    }
    bits = (int *)arg;
    switch (request)
    {
    case TIOCMGET:
        *bits = lines | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        break;
    case TIOCMSET:
        lines = *bits & (TIOCM_RTS | TIOCM_DTR);
        break;
    case TIOCMBIS:
        lines |= *bits & (TIOCM_RTS | TIOCM_DTR);
        break;
    case TIOCMBIC:
        lines &= ~*bits;
        break;
    default:
        return result;
    }
    return 0;
}
