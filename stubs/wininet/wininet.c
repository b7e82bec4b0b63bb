/* Stand-in for Windows' wininet.dll, which Linux lacks: only InternetSetOption, as called by
   CustomBase's RegeditTableRefresh. It changes nothing; it reports the option number it got on
   standard error and answers true. Built as libwininet.so by CustomBase/CustomBase.csproj. */
#include <stdio.h>

int InternetSetOption(void *hInternet, int dwOption, void *lpBuffer, int dwBufferLength)
{
    fprintf(stderr, "wininet stand-in: InternetSetOption(%d)\n", dwOption);
    return 1;
}
