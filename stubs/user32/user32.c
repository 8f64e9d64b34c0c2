/*
 * Stand-in for DestroyIcon (user32.dll) under Mono.
 *
 * Mono resolves the form's DllImport of "user32.dll" to libuser32.so beside the program. Under
 * Mono an HICON is a GDI+ bitmap pointer (see stubs/shell32), so destroying the icon disposes
 * that bitmap in libgdiplus. Returns nonzero on success, as the Windows call does.
 */
#include <dlfcn.h>
#include <stddef.h>

typedef int (*DisposeImage)(void *image);

int DestroyIcon(void *hIcon)
{
    static DisposeImage dispose;
    if (!dispose) {
        /* The libgdiplus that Mono has loaded already. */
        void *gdiplus = dlopen("libgdiplus.so.0", RTLD_LAZY);
        dispose = gdiplus ? (DisposeImage)dlsym(gdiplus, "GdipDisposeImage") : NULL;
    }
    return hIcon != NULL && dispose != NULL && dispose(hIcon) == 0;
}
