/*
 * Stand-in for Windows' user32.dll (the mouse and the keyboard, a device) under Mono on Linux.
 * It holds only what TorveNex calls: mouse_event, GetCursorPos and keybd_event.
 * It injects nothing anywhere: it keeps a virtual cursor on a virtual screen of
 * SCREEN_WIDTH x SCREEN_HEIGHT pixels and tells each event it receives as one line on standard error.
 * Built as libuser32.so and libUser32.so, the names Mono looks for.
 */
#include <stdio.h>

#define SCREEN_WIDTH 1920
#define SCREEN_HEIGHT 1080

#define MOUSEEVENTF_MOVE 0x0001
#define MOUSEEVENTF_ABSOLUTE 0x8000

typedef struct
{
    int x;
    int y;
} point;

static point cursor;

int mouse_event(int dwFlags, int dx, int dy, int cButtons, int dwExtraInfo)
{
    if (dwFlags & MOUSEEVENTF_ABSOLUTE)
    {
        /* 0..65535 covers the whole screen */
        cursor.x = (int)((long)dx * (SCREEN_WIDTH - 1) / 65535);
        cursor.y = (int)((long)dy * (SCREEN_HEIGHT - 1) / 65535);
    }
    else if (dwFlags & MOUSEEVENTF_MOVE)
    {
        cursor.x += dx;
        cursor.y += dy;
    }
    fprintf(stderr, "user32: mouse_event flags=0x%04x dx=%d dy=%d buttons=%d, cursor at %d,%d\n",
            dwFlags, dx, dy, cButtons, cursor.x, cursor.y);
    return 0;
}

int GetCursorPos(point *pt)
{
    *pt = cursor;
    return 1;
}

void keybd_event(unsigned char bVk, unsigned char bScan, int dwFlags, int dwExtraInfo)
{
    fprintf(stderr, "user32: keybd_event key %d %s\n", bVk, (dwFlags & 2) ? "up" : "down");
}
