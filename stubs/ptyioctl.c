/* LD_PRELOAD library for running the program on Linux under Mono against the calibrator
 * stand-in (stubs/calibrator.py), which serves a pseudo-terminal. Mono's SerialPort.Open sets
 * the DTR/RTS modem lines with ioctl TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC, which a pty refuses
 * (ENOTTY/EINVAL), so Open fails. This wraps ioctl: it calls the real one, and only when one of
 * those four requests fails it reports success (TIOCMGET reads as DTR, RTS, CTS, DSR, CD set).
 * Build: gcc -shared -fPIC -O2 -o stubs/libptyioctl.so stubs/ptyioctl.c -ldl
 * Use:   LD_PRELOAD=$PWD/stubs/libptyioctl.so mono ...
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int rc;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    rc = real_ioctl(fd, request, arg);
    if (rc == -1 && (request == TIOCMGET || request == TIOCMSET ||
                     request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET && arg)
            *(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        rc = 0;
    }
    return rc;
}
