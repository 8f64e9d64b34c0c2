/*
 * Stand-in for the Windows shell's SHGetFileInfo (shell32.dll) under Mono.
 *
 * Mono resolves the form's DllImport of "shell32.dll" to libshell32.so beside the program.
 * For SHGFI_ICON it reads the file; when it is a Windows PE file (exe or dll) with icon
 * resources, it takes the first icon group, picks its 32x32 entry (else the nearest size),
 * writes that one image to a temporary .ico (or .png) file and has libgdiplus decode it.
 * Under Mono an HICON is a GDI+ bitmap pointer, so the decoded bitmap is the icon handle.
 * Anything else returns 0, and the caller takes its "no icon" path.
 */
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define SHGFI_ICON 0x100
#define RT_ICON 3
#define RT_GROUP_ICON 14

typedef struct {
    void *hIcon;
    intptr_t iIcon;
    uint32_t dwAttributes;
    char szDisplayName[260];
    char szTypeName[80];
} SHFILEINFO;

typedef int (*CreateBitmapFromFile)(const uint16_t *path, void **bitmap);

static unsigned char *image;
static size_t imageSize;

static uint32_t Read16(size_t at) { return at + 2 <= imageSize ? image[at] | image[at + 1] << 8 : 0; }
static uint32_t Read32(size_t at) { return at + 4 <= imageSize ? Read16(at) | Read16(at + 2) << 16 : 0; }

/* Section table, used to turn the resource RVAs into file offsets. */
static size_t sections, sectionCount;

static size_t RvaToOffset(uint32_t rva)
{
    for (size_t i = 0; i < sectionCount; i++) {
        size_t s = sections + i * 40;
        uint32_t va = Read32(s + 12), size = Read32(s + 8);
        if (size < Read32(s + 16))
            size = Read32(s + 16);
        if (rva >= va && rva < va + size)
            return Read32(s + 20) + (rva - va);
    }
    return 0;
}

/* Offset of the entry of a resource directory whose ID is id, or of its first entry when id is -1. */
static size_t FindEntry(size_t dir, long id)
{
    size_t count = Read16(dir + 12) + Read16(dir + 14);
    for (size_t i = 0; i < count; i++) {
        size_t entry = dir + 16 + i * 8;
        if (id < 0 || Read32(entry) == (uint32_t)id)
            return entry;
    }
    return 0;
}

/* Follows type, name and language to the data of a resource: its offset and size, or 0. */
static size_t FindResource(size_t root, uint32_t type, long id, uint32_t *size)
{
    size_t entry = FindEntry(root, type);
    if (!entry || !(Read32(entry + 4) & 0x80000000u))
        return 0;
    entry = FindEntry(root + (Read32(entry + 4) & 0x7fffffffu), id);
    if (!entry || !(Read32(entry + 4) & 0x80000000u))
        return 0;
    entry = FindEntry(root + (Read32(entry + 4) & 0x7fffffffu), -1);
    if (!entry || (Read32(entry + 4) & 0x80000000u))
        return 0;
    size_t data = root + Read32(entry + 4);
    size_t at = RvaToOffset(Read32(data));
    *size = Read32(data + 4);
    return at && at + *size <= imageSize ? at : 0;
}

/* Writes the chosen icon image to a temporary file and has libgdiplus decode it. */
static void *DecodeIcon(const unsigned char *entry, const unsigned char *data, uint32_t size)
{
    static const unsigned char png[] = { 0x89, 'P', 'N', 'G' };
    int isPng = size > 4 && memcmp(data, png, 4) == 0;
    char path[] = "/tmp/shell32-icon-XXXXXX.ico";
    if (isPng)
        memcpy(path + strlen(path) - 3, "png", 3);
    int fd = mkstemps(path, 4);
    if (fd < 0)
        return NULL;
    FILE *file = fdopen(fd, "wb");
    if (!isPng) {
        /* ICONDIR with one ICONDIRENTRY: the group entry's first 12 bytes, then the data offset. */
        unsigned char head[22] = { 0, 0, 1, 0, 1, 0 };
        memcpy(head + 6, entry, 12);
        head[18] = 22;
        fwrite(head, 1, sizeof head, file);
    }
    fwrite(data, 1, size, file);
    fclose(file);

    /* The libgdiplus that Mono has loaded already, so its GDI+ is started. */
    static CreateBitmapFromFile create;
    if (!create) {
        void *gdiplus = dlopen("libgdiplus.so.0", RTLD_LAZY);
        create = gdiplus ? (CreateBitmapFromFile)dlsym(gdiplus, "GdipCreateBitmapFromFile") : NULL;
    }
    void *bitmap = NULL;
    if (create) {
        uint16_t wide[sizeof path];
        for (size_t i = 0; i < sizeof path; i++)
            wide[i] = (unsigned char)path[i];
        if (create(wide, &bitmap) != 0)
            bitmap = NULL;
    }
    unlink(path);
    return bitmap;
}

static void *GetLargeIcon(void)
{
    if (Read16(0) != 0x5a4d)    /* "MZ" */
        return NULL;
    size_t pe = Read32(0x3c);
    if (Read32(pe) != 0x4550)   /* "PE\0\0" */
        return NULL;
    size_t optional = pe + 24;
    sectionCount = Read16(pe + 6);
    sections = optional + Read16(pe + 20);
    uint32_t magic = Read16(optional);
    size_t directories = optional + (magic == 0x20b ? 112 : 96);
    if ((magic != 0x10b && magic != 0x20b) || Read32(optional + (magic == 0x20b ? 108 : 92)) < 3)
        return NULL;
    size_t root = RvaToOffset(Read32(directories + 2 * 8));
    if (!root)
        return NULL;

    uint32_t groupSize;
    size_t group = FindResource(root, RT_GROUP_ICON, -1, &groupSize);
    if (!group || groupSize < 6)
        return NULL;
    size_t count = Read16(group + 4), best = 0;
    int bestDistance = 1 << 30;
    for (size_t i = 0; i < count && 6 + (i + 1) * 14 <= groupSize; i++) {
        size_t entry = group + 6 + i * 14;
        int width = image[entry] ? image[entry] : 256;
        int distance = abs(width - 32);
        if (distance < bestDistance || (distance == bestDistance && Read16(entry + 6) > Read16(best + 6))) {
            best = entry;
            bestDistance = distance;
        }
    }
    if (!best)
        return NULL;
    uint32_t iconSize;
    size_t icon = FindResource(root, RT_ICON, Read16(best + 12), &iconSize);
    return icon ? DecodeIcon(image + best, image + icon, iconSize) : NULL;
}

intptr_t SHGetFileInfo(const char *pszPath, uint32_t dwFileAttributes, SHFILEINFO *psfi, uint32_t cbSizeFileInfo, uint32_t uFlags)
{
    (void)dwFileAttributes;
    if (!(uFlags & SHGFI_ICON) || !pszPath || !psfi || cbSizeFileInfo < sizeof *psfi)
        return 0;
    FILE *file = fopen(pszPath, "rb");
    if (!file)
        return 0;
    void *icon = NULL;
    if (fseek(file, 0, SEEK_END) == 0 && (imageSize = ftell(file)) > 0 && fseek(file, 0, SEEK_SET) == 0
        && (image = malloc(imageSize)) != NULL) {
        if (fread(image, 1, imageSize, file) == imageSize)
            icon = GetLargeIcon();
        free(image);
        image = NULL;
    }
    fclose(file);
    psfi->hIcon = icon;
    return icon != NULL;
}
