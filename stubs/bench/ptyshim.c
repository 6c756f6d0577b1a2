/* LD_PRELOAD shim for the bench: stands in for a real serial port's modem lines and line settings on ptys.
   Mono 6.8's SerialPort sets DTR/RTS (ptys answer ENOTTY) and 7E1 (ptys answer EINVAL): on ptys only,
   fake the modem-line ioctls and retry tcsetattr as 8N1. Build: gcc -shared -fPIC -o shim.so ptyshim.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>
#include <termios.h>

static int gBits = TIOCM_DTR | TIOCM_RTS;

static int isPty(int aFd)
{
    struct stat lSt;
    return fstat(aFd, &lSt) == 0 && S_ISCHR(lSt.st_mode) && major(lSt.st_rdev) >= 136 && major(lSt.st_rdev) <= 143;
}

int ioctl(int aFd, unsigned long aReq, ...)
{
    static int (*lReal)(int, unsigned long, void *);
    va_list lAp;
    va_start(lAp, aReq);
    void *lArg = va_arg(lAp, void *);
    va_end(lAp);
    if (!lReal)
        lReal = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    if ((aReq == TIOCMGET || aReq == TIOCMSET || aReq == TIOCMBIS || aReq == TIOCMBIC) && isPty(aFd))
    {
        int *lP = (int *)lArg;
        if (aReq == TIOCMGET) *lP = gBits | TIOCM_CTS | TIOCM_DSR | TIOCM_CAR;
        else if (aReq == TIOCMSET) gBits = *lP;
        else if (aReq == TIOCMBIS) gBits |= *lP;
        else gBits &= ~*lP;
        return 0;
    }
    return lReal(aFd, aReq, lArg);
}

int tcsetattr(int aFd, int aAct, const struct termios *aT)
{
    static int (*lReal)(int, int, const struct termios *);
    if (!lReal)
        lReal = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");
    int lR = lReal(aFd, aAct, aT);
    if (lR != 0 && errno == EINVAL && isPty(aFd))
    {
        struct termios lT = *aT;
        lT.c_cflag = (lT.c_cflag & ~(CSIZE | PARENB)) | CS8;
        lReal(aFd, aAct, &lT);
        return 0;
    }
    return lR;
}
