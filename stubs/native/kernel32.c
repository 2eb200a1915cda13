/*
 * Stand-in for kernel32.dll (Windows), for the two console calls RptBatchPrintAgent's Main
 * makes: AllocConsole and FreeConsole. Under Mono on Linux a program started from a shell already
 * has its terminal as console, so there is nothing to attach or detach. AllocConsole answers as
 * kernel32 does for a process that already has a console (FALSE); FreeConsole succeeds (TRUE).
 * Main reads neither answer.
 */

int AllocConsole(void)
{
    return 0;
}

int FreeConsole(void)
{
    return 1;
}
