/* Stand-in for Windows' WtsApi32.dll: session notifications are registered and unregistered
 * without error; no session events come from here. */
int WTSRegisterSessionNotification(void *hWnd, int dwFlags) { return 1; }
int WTSUnRegisterSessionNotification(void *hWnd) { return 1; }
