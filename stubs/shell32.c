/* Stand-in for shell32.dll off Windows, with only SHEmptyRecycleBin: it deletes what is inside
   <rootPath>/$Recycle.Bin. src/CleanerPC.csproj builds it as libshell32.dll.so. */
#define _XOPEN_SOURCE 500
#include <ftw.h>
#include <stdio.h>
#include <string.h>
#include <uchar.h>

static int removed;

static int remove_entry(const char *path, const struct stat *st, int type, struct FTW *ftw)
{
    /* Level 0 is the bin itself, which stays. */
    if (ftw->level > 0 && remove(path) == 0) removed++;
    return 0;
}

/* The path arrives as UTF-16 (the import is CharSet.Unicode) and is turned into UTF-8. Returns 0
   when something was deleted, and 1 when the bin is missing or already empty. */
int SHEmptyRecycleBin(void *hwnd, const char16_t *rootPath, unsigned flags)
{
    char bin[4096];
    size_t n = 0;
    for (; *rootPath && n < sizeof bin - 20; rootPath++)
    {
        unsigned c = *rootPath;
        if (c >= 0xD800 && c < 0xDC00 && rootPath[1] >= 0xDC00 && rootPath[1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*++rootPath - 0xDC00);
        if (c < 0x80) bin[n++] = (char)c;
        else if (c < 0x800) { bin[n++] = (char)(0xC0 | c >> 6); bin[n++] = (char)(0x80 | (c & 0x3F)); }
        else if (c < 0x10000) { bin[n++] = (char)(0xE0 | c >> 12); bin[n++] = (char)(0x80 | (c >> 6 & 0x3F)); bin[n++] = (char)(0x80 | (c & 0x3F)); }
        else { bin[n++] = (char)(0xF0 | c >> 18); bin[n++] = (char)(0x80 | (c >> 12 & 0x3F)); bin[n++] = (char)(0x80 | (c >> 6 & 0x3F)); bin[n++] = (char)(0x80 | (c & 0x3F)); }
    }
    if (n == 0 || bin[n - 1] != '/') bin[n++] = '/';
    strcpy(bin + n, "$Recycle.Bin");
    removed = 0;
    nftw(bin, remove_entry, 16, FTW_DEPTH | FTW_PHYS);
    return removed > 0 ? 0 : 1;
}
