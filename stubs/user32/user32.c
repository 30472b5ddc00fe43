/* Stand-in for the one Windows user32 entry point the code calls (022 frm_login: SetForegroundWindow), so
   that the P/Invoke resolves under Mono on Linux. The X11 window manager decides about the front window;
   this brings nothing forward and answers 0 (not brought forward), as the Windows call does then. */
int SetForegroundWindow(void *hwnd) { (void)hwnd; return 0; }
