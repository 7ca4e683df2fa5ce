/* Stand-in for the keyboard's program that presses the add-in's buttons: finds a window by its
 * name and sends it a message, through libuser32.so. Usage: sendmsg WINDOWNAME MESSAGE */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>

intptr_t FindWindow(const char *className, const char *windowName);
int SendMessage(intptr_t hWnd, unsigned int msg, intptr_t wParam, intptr_t lParam);

int main(int argc, char **argv)
{
    intptr_t window;

    if (argc != 3) {
        fprintf(stderr, "usage: sendmsg WINDOWNAME MESSAGE\n");
        return 2;
    }
    window = FindWindow(NULL, argv[1]);
    if (!window) {
        fprintf(stderr, "sendmsg: no window named %s\n", argv[1]);
        return 1;
    }
    SendMessage(window, (unsigned int)strtoul(argv[2], NULL, 0), 0, 0);
    return 0;
}
