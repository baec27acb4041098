/*
 * Stand-in for the Windows CE / Windows system libraries the project's DllImports name
 * (coredll in all its spellings, aygshell, wininet, user32). Mono maps those names to this
 * library through <dllmap> entries (dllmap.config). Window and display calls act on nothing and
 * return what lets the caller go on. Errors are reported through errno, which Mono hands to
 * Marshal.GetLastWin32Error for DllImports declared with SetLastError = true.
 *
 * Named events (CreateEvent) really exist across processes: each name is a lock file
 * <TMPDIR or /tmp>/sydania-events/<name>.lock, held with flock() by the handle that created it.
 *
 * It also stands in for ole32's CoCreateInstance with the one COM class the code creates, the
 * Windows CE imaging factory (IImaging/IImaging.cs): images are decoded, scaled and drawn by
 * libgdiplus, the library Mono's System.Drawing draws with. Mono's own COM interop calls
 * CoCreateInstance from mscorlib, which no <dllmap> of the project reaches: it finds this library
 * as libole32.so (a link the build puts next to it) through LD_LIBRARY_PATH.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <fcntl.h>
#include <ifaddrs.h>
#include <net/if.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/file.h>
#include <sys/stat.h>
#include <sys/statvfs.h>
#include <unistd.h>

#define ERROR_FILE_NOT_FOUND 2
#define ERROR_PATH_NOT_FOUND 3
#define ERROR_ACCESS_DENIED 5
#define ERROR_INVALID_HANDLE 6
#define ERROR_GEN_FAILURE 31
#define ERROR_ALREADY_EXISTS 183
#define ERROR_INVALID_WINDOW_HANDLE 1400

/* Event handles: named ones carry their lock file descriptor, unnamed ones only a number. */
#define NAMED_EVENT_BASE   0x40000000
#define UNNAMED_EVENT_BASE 0x20000000

typedef struct { int left, top, right, bottom; } RECT;

/* ---- events ---------------------------------------------------------------------------- */

static int unnamed_events;

intptr_t CreateEvent(void *attributes, int manualReset, int initialState, const char *name)
{
    char dir[4096], path[4096 + 300];
    const char *tmp = getenv("TMPDIR");
    int fd;

    if (name == NULL || *name == '\0') {
        errno = 0;
        return UNNAMED_EVENT_BASE + __sync_add_and_fetch(&unnamed_events, 1);
    }
    snprintf(dir, sizeof dir, "%s/sydania-events", (tmp && *tmp) ? tmp : "/tmp");
    mkdir(dir, 0777);
    snprintf(path, sizeof path, "%s/", dir);
    {
        size_t n = strlen(path);
        for (; *name && n < sizeof path - 6; name++)
            path[n++] = (*name == '/' || *name == '\\') ? '_' : *name;
        strcpy(path + n, ".lock");
    }
    fd = open(path, O_RDONLY | O_CREAT | O_CLOEXEC, 0666);
    if (fd < 0) {
        errno = ERROR_ACCESS_DENIED;
        return 0;
    }
    if (flock(fd, LOCK_EX | LOCK_NB) == 0)
        errno = 0;
    else
        /* Another handle (this or another process) holds the event: it already exists. */
        errno = ERROR_ALREADY_EXISTS;
    return NAMED_EVENT_BASE + fd;
}

int CloseHandle(intptr_t handle)
{
    if (handle >= NAMED_EVENT_BASE && handle < NAMED_EVENT_BASE + 0x100000) {
        close((int)(handle - NAMED_EVENT_BASE));
        errno = 0;
        return 1;
    }
    if (handle > UNNAMED_EVENT_BASE && handle < NAMED_EVENT_BASE) {
        errno = 0;
        return 1;
    }
    errno = ERROR_INVALID_HANDLE;
    return 0;
}

/* ---- storage --------------------------------------------------------------------------- */

int GetDiskFreeSpaceEx(const char *directory, int64_t *freeAvailable, int64_t *total, int64_t *totalFree)
{
    char path[4096];
    struct statvfs st;
    size_t i;

    snprintf(path, sizeof path, "%s", (directory && *directory) ? directory : "/");
    for (i = 0; path[i]; i++)
        if (path[i] == '\\')
            path[i] = '/';
    if (statvfs(path, &st) != 0) {
        errno = (errno == ENOENT || errno == ENOTDIR) ? ERROR_PATH_NOT_FOUND
              : (errno == EACCES) ? ERROR_ACCESS_DENIED : ERROR_GEN_FAILURE;
        return 0;
    }
    if (freeAvailable) *freeAvailable = (int64_t)st.f_bavail * st.f_frsize;
    if (total) *total = (int64_t)st.f_blocks * st.f_frsize;
    if (totalFree) *totalFree = (int64_t)st.f_bfree * st.f_frsize;
    errno = 0;
    return 1;
}

/* No storage card carries an autorun folder here. */
int SHGetAutoRunPath(uint16_t *path)
{
    if (path) path[0] = 0;
    errno = ERROR_FILE_NOT_FOUND;
    return 0;
}

/* ---- display --------------------------------------------------------------------------- */

static int screen_w, screen_h;

/* Size of the X screen the program shows on (libX11 loaded at run time); 240x320 without one. */
static void screen_size(void)
{
    void *x11, *dpy;
    void *(*open_display)(const char *);
    int (*default_screen)(void *), (*width)(void *, int), (*height)(void *, int), (*close_display)(void *);

    if (screen_w)
        return;
    screen_w = 240;
    screen_h = 320;
    x11 = dlopen("libX11.so.6", RTLD_LAZY);
    if (!x11)
        return;
    open_display = (void *(*)(const char *))dlsym(x11, "XOpenDisplay");
    default_screen = (int (*)(void *))dlsym(x11, "XDefaultScreen");
    width = (int (*)(void *, int))dlsym(x11, "XDisplayWidth");
    height = (int (*)(void *, int))dlsym(x11, "XDisplayHeight");
    close_display = (int (*)(void *))dlsym(x11, "XCloseDisplay");
    if (open_display && default_screen && width && height && close_display
        && (dpy = open_display(NULL)) != NULL) {
        int s = default_screen(dpy);
        screen_w = width(dpy, s);
        screen_h = height(dpy, s);
        close_display(dpy);
    }
}

int GetSystemMetrics(int index)
{
    screen_size();
    switch (index) {
    case 0: case 78: return screen_w;          /* CXSCREEN, CXVIRTUALSCREEN */
    case 1: case 79: return screen_h;          /* CYSCREEN, CYVIRTUALSCREEN */
    case 2: case 3: case 20: case 21: return 16; /* scroll bar sizes */
    case 4: return 19;                         /* CYCAPTION */
    case 7: case 8: return 3;                  /* dialog frame */
    case 11: case 12: case 13: case 14: return 32; /* icon, cursor */
    case 19: return 1;                         /* MOUSEPRESENT */
    case 36: case 37: return 4;                /* double-click area */
    case 38: case 39: return 75;               /* icon spacing */
    case 49: case 50: return 16;               /* small icon */
    case 80: case 81: return 1;                /* CMONITORS, SAMEDISPLAYFORMAT */
    default: return 0;                         /* DEBUG, virtual screen origin, others */
    }
}

int GetDeviceCaps(intptr_t hdc, int index)
{
    return (index == 88 || index == 90) ? 96 : 0;  /* LOGPIXELSX/Y */
}

int ExtEscape(intptr_t hdc, unsigned escape, unsigned cbInput, const void *in, int cbOutput, void *out)
{
    return 0;  /* escape not supported */
}

/* ---- windows: there are no native windows to act on ----------------------------------- */

intptr_t SendMessage(intptr_t hwnd, int msg, intptr_t wParam, intptr_t lParam)
{
    switch (msg) {
    case 0x014C:  /* CB_FINDSTRING */
    case 0x0158:  /* CB_FINDSTRINGEXACT */
    case 0x015F:  /* CB_GETDROPPEDWIDTH */
    case 0x130D:  /* TCM_HITTEST */
        return -1;  /* CB_ERR / no item */
    default:
        return 0;
    }
}

intptr_t GetDesktopWindow(void) { return 0; }
intptr_t GetWindowDC(int hwnd) { return 0; }
intptr_t GetDC(intptr_t hwnd) { return 0; }
int ReleaseDC(intptr_t hwnd, intptr_t hdc) { return 1; }
int BringWindowToTop(intptr_t hwnd) { return 1; }
intptr_t GetCapture(void) { return 0; }
intptr_t SetFocus(intptr_t hwnd) { return 0; }
int SetForegroundWindow(intptr_t hwnd) { return 1; }
intptr_t FindWindow(const char *className, const char *windowName) { return 0; }
int MoveWindow(intptr_t hwnd, int x, int y, int w, int h, int repaint) { return 1; }
int ShowWindow(intptr_t hwnd, int cmdShow) { return 1; }
int ShowWindowAsync(intptr_t hwnd, int cmdShow) { return 1; }
intptr_t WindowFromPoint(int a, int b) { return 0; }
intptr_t GetWindow(intptr_t hwnd, int cmd) { return 0; }
int GetWindowLong(intptr_t hwnd, int index) { return 0; }
intptr_t SetWindowLong(intptr_t hwnd, int index, intptr_t value) { return 0; }
int CallWindowProc(intptr_t proc, intptr_t hwnd, unsigned msg, unsigned wParam, int lParam) { return 0; }
int GetMessagePos(void) { return 0; }
int SetWindowPos(intptr_t hwnd, int after, int x, int y, int cx, int cy, int flags) { return 1; }

int GetWindowRect(intptr_t hwnd, RECT *rect)
{
    if (rect) memset(rect, 0, sizeof *rect);
    errno = ERROR_INVALID_WINDOW_HANDLE;
    return 0;
}

/* MessageBeep queues the tone and returns at once; there is no sound device to play it on. */
int MessageBeep(unsigned type) { return 1; }

/* ---- shell ----------------------------------------------------------------------------- */

int SipShowIM(int flags) { return 1; }
int SHFullScreen(intptr_t hwnd, unsigned state) { return 1; }
int SHRecognizeGesture(void *info) { return 0; }  /* no tap-and-hold gesture */

/* Cursor handles are the cursor ids; SetCursor returns the one set before. */
static int current_cursor;
int LoadCursor(int instance, int cursorId) { return cursorId; }
int SetCursor(int cursor) { int old = current_cursor; current_cursor = cursor; return old; }

/* ---- network --------------------------------------------------------------------------- */

/* No dial-up (RAS) connections exist. */
unsigned RasEnumConnections(void *connections, uint32_t *cb, uint32_t *count)
{
    if (count) *count = 0;
    return 0;
}

unsigned RasHangUp(intptr_t connection) { return 0; }

/* Connected through the LAN when a non-loopback interface is up and running. */
int InternetGetConnectedState(uint32_t *flags, uint32_t reserved)
{
    struct ifaddrs *list, *i;
    int up = 0;

    if (getifaddrs(&list) == 0) {
        for (i = list; i; i = i->ifa_next)
            if ((i->ifa_flags & IFF_UP) && (i->ifa_flags & IFF_RUNNING) && !(i->ifa_flags & IFF_LOOPBACK))
                up = 1;
        freeifaddrs(list);
    }
    if (flags) *flags = up ? 0x02 : 0;  /* INTERNET_CONNECTION_LAN */
    return up;
}

/* ---- imaging (ole32 CoCreateInstance, IImagingFactory, IImage) ------------------------- */

typedef int32_t HRESULT;
typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;

#define E_NOTIMPL           ((HRESULT)0x80004001)
#define E_NOINTERFACE       ((HRESULT)0x80004002)
#define E_FAIL              ((HRESULT)0x80004005)
#define E_OUTOFMEMORY       ((HRESULT)0x8007000E)
#define REGDB_E_CLASSNOTREG ((HRESULT)0x80040154)

/* The imaging GUIDs differ only in d1: 327ABDA8 the factory class, ...A7 IImagingFactory,
 * ...A9 IImage (all -072B-11D3-9D7B-0000F81EF32E). */
static int imaging_guid(const GUID *g, uint32_t d1)
{
    static const uint8_t d4[8] = { 0x9D, 0x7B, 0x00, 0x00, 0xF8, 0x1E, 0xF3, 0x2E };
    return g->d1 == d1 && g->d2 == 0x072B && g->d3 == 0x11D3 && memcmp(g->d4, d4, 8) == 0;
}

static int iunknown_guid(const GUID *g)
{
    static const uint8_t d4[8] = { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 };
    return g->d1 == 0 && g->d2 == 0 && g->d3 == 0 && memcmp(g->d4, d4, 8) == 0;
}

/* libgdiplus, already loaded by System.Drawing. Mono's Graphics.GetHdc hands out the GDI+
 * graphics itself as the HDC, and GdipCreateFromHDC gives a graphics on the same bitmap. */
static struct {
    int (*LoadImageFromFile)(const uint16_t *, void **);
    int (*LoadImageFromDelegate)(void *, void *, void *, void *, void *, void *, void **);
    int (*GetImageThumbnail)(void *, unsigned, unsigned, void **, void *, void *);
    int (*CreateFromHDC)(void *, void **);
    int (*DrawImageRectI)(void *, void *, int, int, int, int);
    int (*DeleteGraphics)(void *);
    int (*DisposeImage)(void *);
} gdip;

static int gdip_load(void)
{
    void *lib;

    if (gdip.DisposeImage)
        return 1;
    lib = dlopen("libgdiplus.so.0", RTLD_LAZY);
    if (!lib)
        return 0;
    gdip.LoadImageFromFile = dlsym(lib, "GdipLoadImageFromFile");
    gdip.LoadImageFromDelegate = dlsym(lib, "GdipLoadImageFromDelegate_linux");
    gdip.GetImageThumbnail = dlsym(lib, "GdipGetImageThumbnail");
    gdip.CreateFromHDC = dlsym(lib, "GdipCreateFromHDC");
    gdip.DrawImageRectI = dlsym(lib, "GdipDrawImageRectI");
    gdip.DeleteGraphics = dlsym(lib, "GdipDeleteGraphics");
    gdip.DisposeImage = dlsym(lib, "GdipDisposeImage");
    return gdip.LoadImageFromFile && gdip.LoadImageFromDelegate && gdip.GetImageThumbnail
        && gdip.CreateFromHDC && gdip.DrawImageRectI && gdip.DeleteGraphics && gdip.DisposeImage;
}

/* A COM object: the factory (image NULL) or an image holding a GDI+ image. */
typedef struct { void **vtbl; int refs; void *image; } ComObject;

static HRESULT QueryInterface(ComObject *self, const GUID *iid, void **out)
{
    if (iunknown_guid(iid) || imaging_guid(iid, self->image ? 0x327ABDA9 : 0x327ABDA7)) {
        __sync_add_and_fetch(&self->refs, 1);
        *out = self;
        return 0;
    }
    *out = NULL;
    return E_NOINTERFACE;
}

static uint32_t AddRef(ComObject *self) { return __sync_add_and_fetch(&self->refs, 1); }

static uint32_t Release(ComObject *self)
{
    int refs = __sync_sub_and_fetch(&self->refs, 1);
    if (refs == 0) {
        if (self->image)
            gdip.DisposeImage(self->image);
        free(self);
    }
    return refs;
}

static void *image_vtbl[9];

static HRESULT new_image(void *gpImage, ComObject **out)
{
    ComObject *o = calloc(1, sizeof *o);

    if (!o) {
        gdip.DisposeImage(gpImage);
        return E_OUTOFMEMORY;
    }
    o->vtbl = image_vtbl;
    o->refs = 1;
    o->image = gpImage;
    *out = o;
    return 0;
}

static HRESULT CreateImageFromFile(ComObject *self, const uint16_t *fileName, ComObject **image)
{
    void *gpImage = NULL;

    *image = NULL;
    if (!gdip_load() || gdip.LoadImageFromFile(fileName, &gpImage) != 0)
        return E_FAIL;
    return new_image(gpImage, image);
}

/* The bytes of the stream being decoded, read by libgdiplus through these callbacks. */
static __thread struct { uint8_t *data; long size, pos; } mem;

static int mem_bytes(uint8_t *buf, int len, int peek)
{
    int n = (int)(mem.size - mem.pos < len ? mem.size - mem.pos : len);
    memcpy(buf, mem.data + mem.pos, n);
    if (!peek)
        mem.pos += n;
    return n;
}
static int mem_header(uint8_t *buf, int len) { return mem_bytes(buf, len, 1); }
static int mem_put(uint8_t *buf, int len) { return -1; }
static void mem_close(void) { }
static long mem_size(void) { return mem.size; }
static long mem_seek(int offset, int whence)
{
    long pos = (whence == 1 ? mem.pos : whence == 2 ? mem.size : 0) + offset;
    if (pos < 0 || pos > mem.size)
        return -1;
    return mem.pos = pos;
}

/* Reads the COM IStream to its end (slot 3: Read(buffer, count, &read)), then decodes it. */
static HRESULT CreateImageFromStream(ComObject *self, void **stream, ComObject **image)
{
    HRESULT (*read)(void *, void *, uint32_t, uint32_t *) = ((void **)*stream)[3];
    long capacity = 0;
    uint32_t got;
    void *gpImage = NULL;
    int status;

    *image = NULL;
    if (!gdip_load())
        return E_FAIL;
    mem.data = NULL;
    mem.size = mem.pos = 0;
    do {
        if (mem.size + 65536 > capacity) {
            uint8_t *grown = realloc(mem.data, capacity += 65536);
            if (!grown) {
                free(mem.data);
                return E_OUTOFMEMORY;
            }
            mem.data = grown;
        }
        got = 0;
        if (read(stream, mem.data + mem.size, 65536, &got) < 0) {
            free(mem.data);
            return E_FAIL;
        }
        mem.size += got;
    } while (got > 0);
    status = gdip.LoadImageFromDelegate(mem_header, mem_bytes, mem_put, mem_seek, mem_close, mem_size, &gpImage);
    free(mem.data);
    mem.data = NULL;
    return status == 0 ? new_image(gpImage, image) : E_FAIL;
}

static HRESULT GetThumbnail(ComObject *self, uint32_t width, uint32_t height, ComObject **thumb)
{
    void *gpThumb = NULL;

    *thumb = NULL;
    if (gdip.GetImageThumbnail(self->image, width, height, &gpThumb, NULL, NULL) != 0)
        return E_FAIL;
    return new_image(gpThumb, thumb);
}

/* Stretches the image into the destination RECT of the device context (srcRect: all of it). */
static HRESULT Draw(ComObject *self, void *hdc, const RECT *dst, const RECT *src)
{
    void *graphics;
    int status;

    if (gdip.CreateFromHDC(hdc, &graphics) != 0)
        return E_FAIL;
    status = gdip.DrawImageRectI(graphics, self->image, dst->left, dst->top,
                                 dst->right - dst->left, dst->bottom - dst->top);
    gdip.DeleteGraphics(graphics);
    return status == 0 ? 0 : E_FAIL;
}

static HRESULT NotImplemented(void) { return E_NOTIMPL; }

static void *factory_vtbl[] = { QueryInterface, AddRef, Release, CreateImageFromStream, CreateImageFromFile };
/* GetPhysicalDimension, GetImageInfo, SetImageFlags, Draw, PushIntoSink, GetThumbnail */
static void *image_vtbl[] = { QueryInterface, AddRef, Release, NotImplemented, NotImplemented,
                              NotImplemented, Draw, NotImplemented, GetThumbnail };

HRESULT CoCreateInstance(const GUID *clsid, void *outer, uint32_t context, const GUID *iid, void **out)
{
    ComObject *factory;
    HRESULT result;

    *out = NULL;
    if (!imaging_guid(clsid, 0x327ABDA8))
        return REGDB_E_CLASSNOTREG;
    factory = calloc(1, sizeof *factory);
    if (!factory)
        return E_OUTOFMEMORY;
    factory->vtbl = factory_vtbl;
    factory->refs = 1;
    result = QueryInterface(factory, iid, out);
    Release(factory);
    return result;
}
