/*
 * Stand-in for Windows' user32.dll, built as libuser32.so so that Mono can run
 * SystemInformationLibrary on Linux. It holds GetSystemMetrics alone, answering
 * Windows' standard icon sizes and 0 for every other index.
 */

#define SM_CXICON 11
#define SM_CYICON 12
#define SM_CXSMICON 49
#define SM_CYSMICON 50

int GetSystemMetrics(int nIndex)
{
    switch (nIndex)
    {
    case SM_CXICON:
    case SM_CYICON:
        return 32;
    case SM_CXSMICON:
    case SM_CYSMICON:
        return 16;
    default:
        return 0;
    }
}
