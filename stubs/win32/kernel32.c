/* Stand-in for Windows' kernel32.dll: GetSystemInfo, filling the processor architecture alone
 * from the machine (9 AMD64, 12 ARM64, 0 anything else). */
#include <string.h>
#include <sys/utsname.h>

struct processor_info {
    unsigned short wProcessorArchitecture;
    unsigned short wReserved;
};

void GetSystemInfo(struct processor_info *info)
{
    struct utsname machine;

    info->wProcessorArchitecture = 0;
    if (uname(&machine) != 0)
        return;
    if (strcmp(machine.machine, "x86_64") == 0)
        info->wProcessorArchitecture = 9;
    else if (strcmp(machine.machine, "aarch64") == 0)
        info->wProcessorArchitecture = 12;
}
