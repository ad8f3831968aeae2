/* Stand-in for Siemens' Automation License Manager (ALM), the licence server that
 * ALMCryptLibrary asks for DIGSI 5 licences. No licence server can be had here, so
 * both exports refuse every request with ALM_REFUSED, leave the answer empty and
 * write the refused request to standard error as one line. Nothing makes it grant. */
#include <stdio.h>
#include <uchar.h>

#define ALM_REFUSED 0x101u

static void print_request(const char16_t *request)
{
    for (; *request; request++)
        fputc(*request < 0x80 ? (int)*request : '?', stderr);
    fputc('\n', stderr);
}

unsigned int AlmGrant(const char16_t *request, unsigned int flags, char16_t *answer, unsigned int answerSize)
{
    if (answerSize > 0)
        answer[0] = 0;
    fprintf(stderr, "alm stand-in: refused grant, flags 0x%04x: ", flags);
    print_request(request);
    return ALM_REFUSED;
}

unsigned int AlmFree(const char16_t *request)
{
    fputs("alm stand-in: refused free: ", stderr);
    print_request(request);
    return ALM_REFUSED;
}
