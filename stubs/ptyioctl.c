/*
 * Stand-in serial line for the AM43 stand-in's pseudo-terminal, loaded with LD_PRELOAD.
 * Mono's SerialPort sets DTR and RTS through the TIOCMGET, TIOCMSET, TIOCMBIS and TIOCMBIC
 * ioctls, which a pty refuses. When the kernel refuses one of those four, this answers it
 * itself, keeping the lines' state; every other call passes through as it is.
 * Build: gcc -shared -fPIC -o stubs/libptyioctl.so stubs/ptyioctl.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int modem_lines = TIOCM_DTR | TIOCM_RTS;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    void *arg;
    int rc;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    rc = real_ioctl(fd, request, arg);
    if (rc == -1 && (errno == EINVAL || errno == ENOTTY)) {
        int *bits = arg;
        switch (request) {
        case TIOCMGET: *bits = modem_lines; return 0;
        case TIOCMSET: modem_lines = *bits; return 0;
        case TIOCMBIS: modem_lines |= *bits; return 0;
        case TIOCMBIC: modem_lines &= ~*bits; return 0;
        }
    }
    return rc;
}
