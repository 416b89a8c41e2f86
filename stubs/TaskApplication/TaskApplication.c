/*
 * Stand-in for TaskApplication.exe, the product's tray application, which is not in this
 * repository. It only stays running until it is ended, so that the installer can start it and
 * the uninstaller can end it by name. It is a native program because Mono names every process
 * that it runs after the mono launcher, and Process.GetProcessesByName("TaskApplication") would
 * not find it.
 */
#include <unistd.h>

int main(void)
{
    for (;;)
        pause();
}
