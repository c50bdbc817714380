/*
 * Stand-in for a serial adapter's driver: a preload library (LD_PRELOAD) that lets the real
 * SerialPort open a pseudo-terminal, such as the one stubs/tcs_unit.py serves the unit on.
 * SerialPort.Open sets DTR and RTS with the modem-line ioctls, which a pseudo-terminal answers
 * with ENOTTY. Those ioctls are answered here from a kept set of lines; every other call, and
 * every call that the real ioctl accepts, passes through unchanged.
 * Build: gcc -shared -fPIC -o serial-lines.so serial-lines.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stddef.h>
#include <sys/ioctl.h>

static int lines = TIOCM_CTS | TIOCM_DSR | TIOCM_CD;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    int *arg;
    int result;

    va_start(ap, request);
    arg = va_arg(ap, int *);
    va_end(ap);
    if (real_ioctl == NULL)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    result = real_ioctl(fd, request, arg);
    if (result != -1 || errno != ENOTTY)
        return result;

    switch (request) {
    case TIOCMGET: *arg = lines; return 0;
    case TIOCMSET: lines = *arg; return 0;
    case TIOCMBIS: lines |= *arg; return 0;
    case TIOCMBIC: lines &= ~*arg; return 0;
    default: return result;
    }
}
