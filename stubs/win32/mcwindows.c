/* Stand-in for Media Center's own windows: a top-level window of class "eHome Render Window"
 * and one of class "Media Center Tray Applet". It prints one line for each thing that reaches
 * them, and runs until it is ended. */
#include <stdio.h>
#include <string.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>

#define WM_APPCOMMAND 0x0319

static Window open_window(Display *dpy, char *className)
{
    XClassHint hint = { className, className };
    Window window = XCreateSimpleWindow(dpy, DefaultRootWindow(dpy), 0, 0, 320, 240, 0, 0, 0);

    XSetClassHint(dpy, window, &hint);
    XStoreName(dpy, window, className);
    XMapWindow(dpy, window);
    return window;
}

int main(void)
{
    Display *dpy = XOpenDisplay(NULL);
    Window render, tray;
    Atom postMessage, navigate;
    XEvent event;
    int width = 320, height = 240, mapped = 1, screenWidth, screenHeight;

    if (!dpy) {
        fprintf(stderr, "mcwindows: cannot open display\n");
        return 1;
    }
    setvbuf(stdout, NULL, _IOLBF, 0);
    screenWidth = DisplayWidth(dpy, DefaultScreen(dpy));
    screenHeight = DisplayHeight(dpy, DefaultScreen(dpy));
    postMessage = XInternAtom(dpy, "_SWF_PostMessageAtom", False);
    navigate = XInternAtom(dpy, "Media Center Navigate To Page", False);
    render = open_window(dpy, "eHome Render Window");
    tray = open_window(dpy, "Media Center Tray Applet");
    XSync(dpy, False);
    /* Selected after the first map, so only later changes are told. */
    XSelectInput(dpy, render, StructureNotifyMask);
    XSync(dpy, False);
    printf("ready\n");

    for (;;) {
        XNextEvent(dpy, &event);
        const char *name = event.xany.window == render ? "eHome Render Window"
                         : event.xany.window == tray ? "Media Center Tray Applet" : "?";
        if (event.type == ClientMessage && event.xclient.message_type == postMessage) {
            long msg = event.xclient.data.l[1], wParam = event.xclient.data.l[2],
                 lParam = event.xclient.data.l[3];
            if ((Atom)msg == navigate)
                printf("%s: Media Center Navigate To Page wParam=%ld lParam=%ld\n", name, wParam, lParam);
            else if (msg == WM_APPCOMMAND)
                printf("%s: WM_APPCOMMAND %ld\n", name, (lParam >> 16) & 0x0FFF);
            else
                printf("%s: message %ld\n", name, msg);
        } else if (event.type == ConfigureNotify) {
            width = event.xconfigure.width;
            height = event.xconfigure.height;
            if (mapped && width == screenWidth && height == screenHeight)
                printf("%s: maximized %dx%d\n", name, width, height);
        } else if (event.type == MapNotify || event.type == UnmapNotify) {
            mapped = event.type == MapNotify;
            if (!mapped)
                printf("%s: minimized\n", name);
            else if (width == screenWidth && height == screenHeight)
                printf("%s: maximized %dx%d\n", name, width, height);
            else
                printf("%s: shown\n", name);
        }
    }
}
