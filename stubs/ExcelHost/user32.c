/* Stands in for Windows' user32.dll GetWindowRect, which the add-in's ribbon calls with Excel's
   window handle (Window.Hwnd) to centre its dialog. The host maps user32.dll's GetWindowRect to
   this library (libuser32.so beside ExcelHost.exe); Excel's window is a fixed 1024x768 rectangle. */
typedef struct { int left, top, right, bottom; } RECT;

int GetWindowRect(void *hwnd, RECT *rect)
{
    if (hwnd == 0 || rect == 0) return 0;
    rect->left = 0;
    rect->top = 0;
    rect->right = 1024;
    rect->bottom = 768;
    return 1;
}
