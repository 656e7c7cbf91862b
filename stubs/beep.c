/*
 * Stands in for the Windows speaker beep, kernel32's Beep(frequency, duration), that Alarm.Beep
 * calls through P/Invoke. bin/Lanneria.exe.config maps kernel32.dll to this library
 * (libkernel32beep.so beside the program). It rings the terminal bell on stderr with a line
 * that tells the tone, and holds for the duration as the speaker would.
 * Build: gcc -shared -fPIC -o bin/libkernel32beep.so stubs/beep.c
 */
#include <stdio.h>
#include <unistd.h>

int Beep(int frequency, int duration)
{
	fprintf(stderr, "\aBeep %d Hz %d ms\n", frequency, duration);
	fflush(stderr);
	usleep((useconds_t)duration * 1000);
	return 1;
}
