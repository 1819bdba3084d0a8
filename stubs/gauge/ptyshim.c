/* Stands in for the modem-control lines of a real USB serial port. A pseudo-terminal has no
   modem lines and refuses TIOCMBIS/TIOCMBIC/TIOCMGET/TIOCMSET ("Inappropriate ioctl for
   device"), which makes Mono's SerialPort.Open and DtrEnable/RtsEnable fail on the simulated
   gauge. Preloaded into mono, this ioctl answers those four requests with success on a pty
   (TIOCMGET reports DTR, RTS, CTS and DSR up) and passes every other call on. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <string.h>
#include <unistd.h>

/* The slave side of a pseudo-terminal, as the program opens it through /dev/ttyACM<n>. */
static int is_pty(int fd)
{
    char name[64];
    return ttyname_r(fd, name, sizeof name) == 0 && strncmp(name, "/dev/pts/", 9) == 0;
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*next_ioctl)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!next_ioctl)
        next_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    if ((request == TIOCMBIS || request == TIOCMBIC || request == TIOCMGET || request == TIOCMSET) && is_pty(fd)) {
        if (request == TIOCMGET && arg)
            *(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR;
        return 0;
    }
    return next_ioctl(fd, request, arg);
}
