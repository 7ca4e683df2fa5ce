/* Stand-in for Windows' user32.dll over Xlib: only the window calls that KbdUtil and
 * PicassoAddIn make. A window handle is an X window id. */
#include <stdint.h>
#include <string.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>

static Display *display;
static XErrorHandler previousHandler;

/* A window that closes while it is looked at gives errors on this library's own connection:
 * they are ignored, as Windows' calls fail quietly on a window that has gone. */
static int ignore_own_errors(Display *dpy, XErrorEvent *error)
{
    return dpy == display ? 0 : previousHandler(dpy, error);
}

static Display *open_display(void)
{
    if (!display && (display = XOpenDisplay(NULL)))
        previousHandler = XSetErrorHandler(ignore_own_errors);
    return display;
}

/* The topmost top-level window whose WM_CLASS class and WM_NAME match the names given (a null name
 * matches any). A Windows Forms window under Mono is a named top-level whose one child is the
 * form's Handle: that child is returned, as the window's own program holds it. */
intptr_t FindWindow(const char *className, const char *windowName)
{
    Display *dpy = open_display();
    Window root, parent, *children, *inner, found = 0;
    unsigned int count, innerCount, i;

    if (!dpy || !XQueryTree(dpy, DefaultRootWindow(dpy), &root, &parent, &children, &count))
        return 0;
    /* From the top of the stacking order down, as Windows searches its z-order. */
    for (i = count; i-- > 0 && !found;) {
        XClassHint hint = { NULL, NULL };
        char *name = NULL;
        int classMatches = !className
            || (XGetClassHint(dpy, children[i], &hint) && hint.res_class
                && strcmp(hint.res_class, className) == 0);
        int nameMatches = !windowName
            || (XFetchName(dpy, children[i], &name) && strcmp(name, windowName) == 0);
        if (classMatches && nameMatches)
            found = children[i];
        XFree(hint.res_name);
        XFree(hint.res_class);
        XFree(name);
    }
    XFree(children);
    if (found && XQueryTree(dpy, found, &root, &parent, &inner, &innerCount)) {
        if (innerCount == 1)
            found = inner[0];
        XFree(inner);
    }
    return (intptr_t)found;
}

/* XInternAtom gives every process the same number for the same name. */
unsigned int RegisterWindowMessage(const char *name)
{
    Display *dpy = open_display();
    return dpy ? (unsigned int)XInternAtom(dpy, name, False) : 0;
}

/* Posts the message as the ClientMessage that Mono hands to the form's WndProc. Unlike Windows'
 * SendMessage, it returns before the message is handled, and always returns 0. wParam and
 * lParam are taken as 32-bit values, since one caller passes them as int. */
int SendMessage(intptr_t hWnd, unsigned int msg, intptr_t wParam, intptr_t lParam)
{
    Display *dpy = open_display();
    XEvent event;

    if (!dpy || !hWnd)
        return 0;
    memset(&event, 0, sizeof event);
    event.xclient.type = ClientMessage;
    event.xclient.window = (Window)hWnd;
    event.xclient.message_type = XInternAtom(dpy, "_SWF_PostMessageAtom", False);
    event.xclient.format = 32;
    event.xclient.data.l[0] = (long)hWnd;
    event.xclient.data.l[1] = (long)msg;
    event.xclient.data.l[2] = (int)wParam;
    event.xclient.data.l[3] = (int)lParam;
    XSendEvent(dpy, (Window)hWnd, False, NoEventMask, &event);
    XFlush(dpy);
    return 0;
}

/* Xvfb has no window manager to iconify a window: minimized is unmapped here. */
int ShowWindow(intptr_t hWnd, unsigned int nCmdShow)
{
    Display *dpy = open_display();

    if (!dpy || !hWnd)
        return 0;
    if (nCmdShow == 2 || nCmdShow == 6) {
        XUnmapWindow(dpy, (Window)hWnd);
    } else {
        if (nCmdShow == 3)
            XMoveResizeWindow(dpy, (Window)hWnd, 0, 0, DisplayWidth(dpy, DefaultScreen(dpy)),
                              DisplayHeight(dpy, DefaultScreen(dpy)));
        XMapWindow(dpy, (Window)hWnd);
    }
    XFlush(dpy);
    return 1;
}
