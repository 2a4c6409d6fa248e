/*
 * Stand-in for the two user32.dll calls the picker makes (WindowFromPoint, GetWindowRect),
 * written over Xlib so the program runs under Mono on an X display. Window handles are X window
 * ids, which is what Mono's Control.Handle holds. Build:
 *   gcc -shared -fPIC -o stubs/libuser32.so stubs/user32.c -lX11
 */
#include <X11/Xlib.h>
#include <stdint.h>

typedef struct { int32_t x, y; } POINT;
typedef struct { int32_t left, top, right, bottom; } RECT;

static Display *display;

static Display *open_display(void)
{
    if (!display)
        display = XOpenDisplay(NULL);
    return display;
}

/* The deepest mapped window that holds the point; the root window itself gives 0. */
void *WindowFromPoint(POINT point)
{
    Display *d = open_display();
    Window root, parent, found = 0, *children;
    unsigned int count;
    int x = point.x, y = point.y, i;
    Window current = DefaultRootWindow(d);

    for (;;) {
        Window next = 0;
        if (!XQueryTree(d, current, &root, &parent, &children, &count))
            break;
        /* Children are listed bottom to top, so the topmost match is the last one. */
        for (i = (int)count - 1; i >= 0 && !next; i--) {
            XWindowAttributes a;
            if (XGetWindowAttributes(d, children[i], &a) && a.map_state == IsViewable &&
                x >= a.x && y >= a.y && x < a.x + a.width + 2 * a.border_width &&
                y < a.y + a.height + 2 * a.border_width) {
                next = children[i];
                x -= a.x + a.border_width;
                y -= a.y + a.border_width;
            }
        }
        if (children)
            XFree(children);
        if (!next)
            break;
        found = current = next;
    }
    return (void *)(uintptr_t)found;
}

/* The window's rectangle in root coordinates. */
int GetWindowRect(void *window, RECT *rect)
{
    Display *d = open_display();
    XWindowAttributes a;
    Window child;
    int x, y;

    if (!XGetWindowAttributes(d, (Window)(uintptr_t)window, &a) ||
        !XTranslateCoordinates(d, (Window)(uintptr_t)window, a.root, 0, 0, &x, &y, &child))
        return 0;
    rect->left = x;
    rect->top = y;
    rect->right = x + a.width;
    rect->bottom = y + a.height;
    return 1;
}
