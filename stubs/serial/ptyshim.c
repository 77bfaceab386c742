/*
 * Stand-in for a serial line's modem-control lines on a pseudo-terminal.
 *
 * Mono's SerialPort.Open() reads and sets RTS/DTR through TIOCMGET/TIOCMSET,
 * which Linux refuses on a pseudo-terminal (ENOTTY, "Inappropriate ioctl for
 * device"). Loaded with LD_PRELOAD, this library passes every ioctl to the real
 * one and, only where that fails with ENOTTY for TIOCMGET, TIOCMSET, TIOCMBIS or
 * TIOCMBIC, answers success as a line with no signal set. Real ports are untouched.
 *
 * Build: gcc -shared -fPIC -o ptyshim.so ptyshim.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...) = 0;
    va_list ap;
    void *arg;
    int ret;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    ret = real_ioctl(fd, request, arg);
    if (ret == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
    {
        if (request == TIOCMGET && arg)
            *(int *)arg = 0;
        errno = 0;
        return 0;
    }
    return ret;
}
