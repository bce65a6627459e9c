/*
 * user32.c - stands in for MessageBeep of Windows' user32.dll, which the device pages of 015 (and
 * 008) call when an entry is refused. Under Mono, user32.dll is mapped to libMonoSupportW.so,
 * which lacks it; a part's <assembly>.dll.config maps user32.dll here (bin/libuser32.so).
 * It rings the terminal bell on stderr. Returns non-zero (success), as MessageBeep does.
 */
#include <stdint.h>
#include <stdio.h>

int32_t MessageBeep(uint32_t type)
{
	(void)type;
	fputc('\a', stderr);
	fflush(stderr);
	return 1;
}
