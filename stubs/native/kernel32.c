/*
 * Stand-in for kernel32.dll (Windows), for the two console calls RptBatchPrintAgent's Main
 * makes: AllocConsole and FreeConsole. Under Mono on Linux a program started from a shell already
 * has its terminal as console, so there is nothing to attach or detach: both calls succeed
 * (return TRUE, as kernel32 does when the calling process has its console).
 */

int AllocConsole(void)
{
    return 1;
}

int FreeConsole(void)
{
    return 1;
}
