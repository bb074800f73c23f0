/*
 * Stand-in for Windows' user32.dll, so that closeLCD runs under Mono on an X display.
 * It holds only the five functions that main.cs imports:
 *   RegisterHotKey / UnregisterHotKey  global hotkeys grabbed on the X root window; a listener
 *                                      thread posts WM_HOTKEY to the window that registered them and
 *                                      releases the keyboard, so the keys that follow reach the program.
 *   SendMessage                        WM_SYSCOMMAND: SC_MONITORPOWER only says so on stderr (the
 *                                      monitor is a device); SC_MOVE + HTCAPTION drags the window.
 *   LockWorkStation                    only says so on stderr (the session lock is not rebuilt).
 *   ReleaseCapture                     nothing to release.
 * Build: gcc -shared -fPIC -o libuser32.so user32.c -lX11 -lpthread
 */
#include <X11/Xlib.h>
#include <X11/keysym.h>
#include <poll.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <unistd.h>

#define WM_HOTKEY 0x0312
#define WM_SYSCOMMAND 0x0112
#define SC_MONITORPOWER 0xF170
#define SC_DRAGMOVE 0xF012 /* SC_MOVE + HTCAPTION */
#define MAX_HOTKEYS 16

struct hotkey { Window hwnd; int id; KeyCode code; unsigned int mods; };

static Display *display;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static struct hotkey hotkeys[MAX_HOTKEYS];
static int hotkey_count;
static Atom post_atom;
/* Caps Lock and Num Lock must not stop a hotkey, so each grab is made with and without them. */
static const unsigned int lock_masks[] = { 0, LockMask, Mod2Mask, LockMask | Mod2Mask };

/* Mono's X11 driver reads a message posted from another connection as this ClientMessage. */
static void post_message(Window hwnd, long msg, long wparam, long lparam)
{
    XEvent ev = { 0 };
    ev.xclient.type = ClientMessage;
    ev.xclient.window = hwnd;
    ev.xclient.message_type = post_atom;
    ev.xclient.format = 32;
    ev.xclient.data.l[0] = (long)hwnd;
    ev.xclient.data.l[1] = msg;
    ev.xclient.data.l[2] = wparam;
    ev.xclient.data.l[3] = lparam;
    XSendEvent(display, hwnd, False, NoEventMask, &ev);
    XFlush(display);
}

static void *listen_keys(void *unused)
{
    struct pollfd fd = { ConnectionNumber(display), POLLIN, 0 };
    for (;;) {
        poll(&fd, 1, 100);
        pthread_mutex_lock(&lock);
        while (XPending(display)) {
            XEvent ev;
            XNextEvent(display, &ev);
            if (ev.type != KeyPress)
                continue;
            XUngrabKeyboard(display, ev.xkey.time);
            unsigned int mods = ev.xkey.state & (ShiftMask | ControlMask | Mod1Mask);
            for (int i = 0; i < hotkey_count; i++)
                if (hotkeys[i].code == ev.xkey.keycode && hotkeys[i].mods == mods)
                    post_message(hotkeys[i].hwnd, WM_HOTKEY, hotkeys[i].id, 0);
        }
        pthread_mutex_unlock(&lock);
    }
    return unused;
}

/* Opens this stand-in's own display connection and starts the listener, once. Call under lock. */
static int open_display(void)
{
    if (display)
        return 1;
    display = XOpenDisplay(NULL);
    if (!display)
        return 0;
    post_atom = XInternAtom(display, "_SWF_PostMessageAtom", False);
    pthread_t thread;
    pthread_create(&thread, NULL, listen_keys, NULL);
    pthread_detach(thread);
    return 1;
}

/* The virtual-key codes that the settings window can store: 0-9, A-Z and eleven punctuation keys. */
static KeySym vk_to_keysym(unsigned int vk)
{
    if (vk >= '0' && vk <= '9')
        return XK_0 + (vk - '0');
    if (vk >= 'A' && vk <= 'Z')
        return XK_a + (vk - 'A');
    switch (vk) {
    case 186: return XK_semicolon;
    case 187: return XK_equal;
    case 188: return XK_comma;
    case 189: return XK_minus;
    case 190: return XK_period;
    case 191: return XK_slash;
    case 192: return XK_grave;
    case 219: return XK_bracketleft;
    case 220: return XK_backslash;
    case 221: return XK_bracketright;
    case 222: return XK_apostrophe;
    }
    return NoSymbol;
}

static void grab(struct hotkey *key, int on)
{
    Window root = DefaultRootWindow(display);
    for (int i = 0; i < 4; i++) {
        if (on)
            XGrabKey(display, key->code, key->mods | lock_masks[i], root, False, GrabModeAsync, GrabModeAsync);
        else
            XUngrabKey(display, key->code, key->mods | lock_masks[i], root);
    }
    XFlush(display);
}

int RegisterHotKey(void *hWnd, int id, unsigned int modifiers, unsigned int vk)
{
    int ok = 0;
    pthread_mutex_lock(&lock);
    KeySym sym = vk_to_keysym(vk);
    if (open_display() && sym != NoSymbol && hotkey_count < MAX_HOTKEYS) {
        struct hotkey *key = &hotkeys[hotkey_count];
        key->hwnd = (Window)hWnd;
        key->id = id;
        key->code = XKeysymToKeycode(display, sym);
        key->mods = ((modifiers & 1) ? Mod1Mask : 0) | ((modifiers & 2) ? ControlMask : 0) | ((modifiers & 4) ? ShiftMask : 0);
        if (key->code) {
            grab(key, 1);
            hotkey_count++;
            ok = 1;
        }
    }
    pthread_mutex_unlock(&lock);
    return ok;
}

int UnregisterHotKey(void *hWnd, int id)
{
    int ok = 0;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < hotkey_count; i++) {
        if (hotkeys[i].hwnd == (Window)hWnd && hotkeys[i].id == id) {
            grab(&hotkeys[i], 0);
            hotkeys[i] = hotkeys[--hotkey_count];
            ok = 1;
            break;
        }
    }
    pthread_mutex_unlock(&lock);
    return ok;
}

/* The window that the window manager places: the ancestor of hWnd just below the root. */
static Window top_level(Window w)
{
    Window root, parent, *children;
    unsigned int count;
    while (XQueryTree(display, w, &root, &parent, &children, &count)) {
        if (children)
            XFree(children);
        if (parent == root || parent == None)
            break;
        w = parent;
    }
    return w;
}

/* Moves the window with the pointer until the left button is released, as a title-bar drag does. */
static void drag_window(Window hwnd)
{
    Window top = top_level(hwnd), root, child;
    XWindowAttributes attr;
    int x0, y0, x, y, wx, wy;
    unsigned int mask;
    XGetWindowAttributes(display, top, &attr);
    if (!XQueryPointer(display, top, &root, &child, &x0, &y0, &wx, &wy, &mask))
        return;
    while (XQueryPointer(display, top, &root, &child, &x, &y, &wx, &wy, &mask) && (mask & Button1Mask)) {
        XMoveWindow(display, top, attr.x + x - x0, attr.y + y - y0);
        XFlush(display);
        pthread_mutex_unlock(&lock);
        usleep(10000);
        pthread_mutex_lock(&lock);
    }
}

intptr_t SendMessage(void *hWnd, unsigned int msg, unsigned int wParam, int lParam)
{
    if (msg != WM_SYSCOMMAND)
        return 0;
    if (wParam == SC_MONITORPOWER && lParam == 2) {
        fprintf(stderr, "user32 stand-in: monitor powered off\n");
    } else if (wParam == SC_DRAGMOVE) {
        pthread_mutex_lock(&lock);
        if (open_display())
            drag_window((Window)hWnd);
        pthread_mutex_unlock(&lock);
    }
    return 0;
}

void LockWorkStation(void)
{
    fprintf(stderr, "user32 stand-in: workstation locked\n");
}

int ReleaseCapture(void)
{
    return 1;
}
