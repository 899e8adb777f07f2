/* Stand-in help for Mono's SerialPort on a pseudo-terminal (the socat pair of stubs/Board): a pty
 * has no modem lines and no serial driver data, so the ioctl calls that ask for them fail with
 * ENOTTY and SerialPort.Open() gives up. Preloaded (LD_PRELOAD=.../libptyshim.so), this answers
 * those calls with success where the real call fails with ENOTTY; every other call is untouched. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <string.h>
#include <sys/ioctl.h>
#include <linux/serial.h>

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real_ioctl)(int, unsigned long, ...);
	va_list ap;
	va_start(ap, request);
	void *arg = va_arg(ap, void *);
	va_end(ap);
	if (!real_ioctl)
		real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	int result = real_ioctl(fd, request, arg);
	if (result == -1 && errno == ENOTTY) {
		switch (request) {
		case TIOCMGET:
			*(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
			return 0;
		case TIOCGSERIAL:
			memset(arg, 0, sizeof(struct serial_struct));
			return 0;
		case TIOCMSET: case TIOCMBIS: case TIOCMBIC: case TIOCSSERIAL:
			return 0;
		}
	}
	return result;
}
