/* Stand-in for Windows' user32.dll: the calls of CustomTextBox and NativeMethods, answered as a
 * Windows with no other window would: no window is found, a broadcast reaches nobody, and a
 * message sent to a window that isn't one returns 0. */
#include <stdint.h>
#include <string.h>

#define kFirstMessage 0xC000
#define kMaxMessages 64

static char fMessages[kMaxMessages][128];
static int fNumMessages;

intptr_t SendMessage(void *hWnd, int msg, intptr_t wParam, const void *lParam) { return 0; }
int PostMessage(void *hWnd, int msg, intptr_t wParam, intptr_t lParam) { return 1; }
void *FindWindow(const char *className, const char *windowName) { return 0; }

/* The same name gives the same message number, as on Windows. */
unsigned int RegisterWindowMessage(const char *name)
{
    for (int i = 0; i < fNumMessages; i++)
        if (!strcmp(fMessages[i], name))
            return kFirstMessage + i;
    if (fNumMessages == kMaxMessages || strlen(name) >= sizeof(fMessages[0]))
        return 0;
    strcpy(fMessages[fNumMessages], name);
    return kFirstMessage + fNumMessages++;
}
