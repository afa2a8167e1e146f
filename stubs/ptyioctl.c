/*
 * Stand-in for the serial cable's modem lines (LD_PRELOAD library).
 * The cable here is a pair of pseudo-terminals, which have no modem lines:
 * Mono's SerialPort sets DTR/RTS with TIOCMGET/TIOCMSET and fails with ENOTTY.
 * This ioctl() calls the real one and answers 0 where a modem-line request
 * fails with ENOTTY (TIOCMGET then reports no lines set).
 * A pseudo-terminal also drops output that the other end has not read yet when
 * tcflush() discards the output queue: lrzsz does so as it exits and loses its
 * last ACK. Here tcflush() keeps the output queue and discards only input.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list ap;
    void *arg;
    int ret;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    ret = real_ioctl(fd, request, arg);
    if (ret == -1 && errno == ENOTTY
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET && arg)
            *(int *)arg = 0;
        errno = 0;
        return 0;
    }
    return ret;
}

int tcflush(int fd, int queue)
{
    static int (*real_tcflush)(int, int);

    if (!real_tcflush)
        real_tcflush = (int (*)(int, int))dlsym(RTLD_NEXT, "tcflush");
    if (queue == TCOFLUSH)
        return 0;
    return real_tcflush(fd, queue == TCIOFLUSH ? TCIFLUSH : queue);
}
