/*
 * Stand-in for the Windows DLLs that SELDAZO.Common imports: winspool.Drv, kernel32, winmm.dll
 * and user32.dll (SELDAZO.Common.dll.config maps them here). The spooler calls hand raw jobs to
 * CUPS; the sound device, the clock and the window manager are plain stand-ins. mciSendString
 * and SetLocalTime record what they get in the file named by WIN32_STUB_LOG (default
 * /tmp/win32-stub.log); the machine's clock is never changed.
 */
#include <cups/cups.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

typedef struct { char *pDocName, *pOutputFile, *pDataType; } DOC_INFO_1;
typedef struct { char name[256], doc[256]; int job, started; } PRINTER;

static void record(const char *call, const char *text)
{
    const char *path = getenv("WIN32_STUB_LOG");
    FILE *f = fopen(path ? path : "/tmp/win32-stub.log", "a");
    if (f) {
        fprintf(f, "%s %s\n", call, text);
        fclose(f);
    }
}

/* winspool.Drv: a handle is a CUPS queue; one Windows document is one CUPS job. */
int OpenPrinterA(const char *name, PRINTER **handle, void *defaults)
{
    cups_dest_t *dest = cupsGetNamedDest(CUPS_HTTP_DEFAULT, name, NULL);
    *handle = NULL;
    if (!dest)
        return 0;
    cupsFreeDests(1, dest);
    *handle = calloc(1, sizeof(PRINTER));
    strncpy((*handle)->name, name, sizeof((*handle)->name) - 1);
    return 1;
}

int ClosePrinter(PRINTER *h)
{
    if (!h)
        return 0;
    free(h);
    return 1;
}

int StartDocPrinterA(PRINTER *h, int level, DOC_INFO_1 *di)
{
    if (!h || level != 1)
        return 0;
    snprintf(h->doc, sizeof(h->doc), "%s", di->pDocName ? di->pDocName : "");
    h->started = 0;
    h->job = cupsCreateJob(CUPS_HTTP_DEFAULT, h->name, h->doc, 0, NULL);
    return h->job;
}

int StartPagePrinter(PRINTER *h)
{
    if (!h || !h->job)
        return 0;
    if (!h->started)
        h->started = cupsStartDocument(CUPS_HTTP_DEFAULT, h->name, h->job, h->doc, CUPS_FORMAT_RAW, 1) == HTTP_STATUS_CONTINUE;
    return h->started;
}

int EndPagePrinter(PRINTER *h)
{
    return h && h->started;
}

int WritePrinter(PRINTER *h, const void *bytes, int count, int *written)
{
    int ok = h && h->started && cupsWriteRequestData(CUPS_HTTP_DEFAULT, bytes, count) == HTTP_STATUS_CONTINUE;
    *written = ok ? count : 0;
    return ok;
}

int EndDocPrinter(PRINTER *h)
{
    int ok;
    if (!h || !h->job)
        return 0;
    if (!h->started)
        StartPagePrinter(h);
    ok = h->started && cupsFinishDocument(CUPS_HTTP_DEFAULT, h->name) == IPP_STATUS_OK;
    h->job = h->started = 0;
    return ok;
}

/* kernel32: there are no short names here, so a path that exists is its own short path;
   a buffer too small gets nothing and the size it needs is returned. */
int GetShortPathName(const char *longPath, char *shortPath, int length)
{
    struct stat st;
    int n = (int)strlen(longPath);
    if (stat(longPath, &st) != 0)
        return 0;
    if (n >= length)
        return n + 1;
    memcpy(shortPath, longPath, n + 1);
    return n;
}

typedef struct { unsigned short wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds; } SYSTEMTIME;

int SetLocalTime(const SYSTEMTIME *st)
{
    char text[32];
    snprintf(text, sizeof(text), "%04d-%02d-%02d %02d:%02d:%02d", st->wYear, st->wMonth, st->wDay, st->wHour, st->wMinute, st->wSecond);
    record("SetLocalTime", text);
    return 1;
}

/* winmm.dll: no sound device; the command is recorded. */
int mciSendString(const char *command, char *returnString, int returnLength, int callback)
{
    record("mciSendString", command);
    return 0;
}

/* user32.dll: no window manager; class values are kept per window. */
static struct { void *hwnd; int index, value; } classLongs[64];

static int findClassLong(void *hwnd, int index)
{
    int i;
    for (i = 0; i < 64 && (classLongs[i].hwnd || classLongs[i].index); i++)
        if (classLongs[i].hwnd == hwnd && classLongs[i].index == index)
            return i;
    return i;
}

int SendMessage(void *hwnd, int msg, int wParam, int lParam)
{
    return 0;
}

int ReleaseCapture(void)
{
    return 1;
}

int SetClassLong(void *hwnd, int index, int value)
{
    int i = findClassLong(hwnd, index), before;
    if (i == 64)
        return 0;
    before = classLongs[i].value;
    classLongs[i].hwnd = hwnd;
    classLongs[i].index = index;
    classLongs[i].value = value;
    return before;
}

int GetClassLong(void *hwnd, int index)
{
    int i = findClassLong(hwnd, index);
    return i < 64 ? classLongs[i].value : 0;
}
