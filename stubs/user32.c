/* Stand-in for Windows' user32.dll: the two calls the voice manager makes, for Mono on Linux.
   Build: gcc -shared -fPIC -o stubs/libuser32.so stubs/user32.c, then put stubs/ on LD_LIBRARY_PATH. */
#include <stdint.h>
#include <stdio.h>

/* The same name gives the same id, in the range 0xC000 to 0xFFFF that Windows uses. */
unsigned int RegisterWindowMessage(const char *name)
{
    uint32_t hash = 2166136261u;
    for (; *name; name++)
        hash = (hash ^ (unsigned char)*name) * 16777619u;
    return 0xC000 + hash % 0x4000;
}

/* There are no other windows here: the message is printed on stderr. */
int PostMessage(intptr_t hwnd, unsigned int msg, intptr_t wparam, intptr_t lparam)
{
    fprintf(stderr, "PostMessage hwnd=0x%lx msg=0x%x wParam=%ld lParam=%ld\n", (long)hwnd, msg, (long)wparam, (long)lparam);
    fflush(stderr);
    return 1;
}
