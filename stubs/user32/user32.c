/* Stand-in for the one function of Windows' user32.dll that ClsRendering calls,
   GetWindowThreadProcessId. Built by stubs/Excel/Microsoft.Office.Interop.Excel.csproj with
   `gcc -shared -fPIC` into libuser32.so beside the exe, where Mono finds it for "user32.dll".
   A window handle is taken as an X11 window id and its owner is read from _NET_WM_PID.
   Handle 0 (the Excel stand-in has no window) or a window without that property gives
   process id 0 and returns 0. X11 has no thread ids, so on success the process id is returned. */
#include <X11/Xlib.h>
#include <X11/Xatom.h>

static int ignore_error(Display *display, XErrorEvent *error)
{
    return 0; /* a handle that names no window must not end the process */
}

unsigned GetWindowThreadProcessId(void *hwnd, unsigned *pid)
{
    Display *display;
    Atom type;
    int format;
    unsigned long count, after;
    unsigned char *data = 0;

    *pid = 0;
    if (hwnd == 0 || (display = XOpenDisplay(0)) == 0)
        return 0;
    XSetErrorHandler(ignore_error);
    if (XGetWindowProperty(display, (Window)hwnd, XInternAtom(display, "_NET_WM_PID", False), 0, 1, False,
                           XA_CARDINAL, &type, &format, &count, &after, &data) == Success && data != 0)
    {
        if (count == 1)
            *pid = (unsigned)*(unsigned long *)data;
        XFree(data);
    }
    XCloseDisplay(display);
    return *pid;
}
