/* Stand-in for the native camera library atlas_c_sdk (not the real library): file and folder
 * references on the camera, futures, and the importer that lists the camera's files and folders and
 * moves files between the camera's file system (camera_path) and local files, with progress. */
#include "atlas.h"

#include <dirent.h>
#include <errno.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

bool ACS_Camera_isConnected(void *camera); /* camera.c */

/* ---- file and folder references: a location and a camera path ---- */

typedef struct { int32_t location; char *path; } Reference;

static Reference *reference_new(const char *kind, int32_t location, const char *path)
{
    Reference *r = handle_new(kind, sizeof(Reference));
    r->location = location;
    r->path = str_dup(path);
    acs_ok();
    return r;
}

static void reference_free(Reference *r, const char *kind)
{
    if (handle_ok(r, kind)) free(r->path);
    handle_free(r, kind);
}

Reference *ACS_FileReference_alloc(int32_t location, const char *path) { return reference_new("FileReference", location, path); }
void ACS_FileReference_free(Reference *r) { reference_free(r, "FileReference"); }
int32_t ACS_FileReference_getLocation(Reference *r) { return handle_ok(r, "FileReference") ? (acs_ok(), r->location) : 0; }
const char *ACS_FileReference_getPath(Reference *r) { return handle_ok(r, "FileReference") ? (acs_ok(), r->path) : NULL; }
Reference *ACS_FolderReference_alloc(int32_t location, const char *path) { return reference_new("FolderReference", location, path); }
void ACS_FolderReference_free(Reference *r) { reference_free(r, "FolderReference"); }
int32_t ACS_FolderReference_getLocation(Reference *r) { return handle_ok(r, "FolderReference") ? (acs_ok(), r->location) : 0; }
const char *ACS_FolderReference_getPath(Reference *r) { return handle_ok(r, "FolderReference") ? (acs_ok(), r->path) : NULL; }

/* ---- futures: set once by a callback, waited on by the caller ---- */

typedef struct {
    pthread_mutex_t lock;
    pthread_cond_t set;
    bool done;
    void *value;
    ACS_Error error;
} Future;

Future *ACS_Future_alloc(void)
{
    Future *f = handle_new("Future", sizeof(Future));
    pthread_mutex_init(&f->lock, NULL);
    pthread_cond_init(&f->set, NULL);
    acs_ok();
    return f;
}

static void future_set(Future *f, void *value, ACS_Error error)
{
    if (!handle_ok(f, "Future")) return;
    pthread_mutex_lock(&f->lock);
    f->value = value;
    f->error = error;
    f->done = true;
    pthread_cond_broadcast(&f->set);
    pthread_mutex_unlock(&f->lock);
    acs_ok();
}

void ACS_Future_setValue(Future *f, void *value) { future_set(f, value, (ACS_Error){ 0, NULL }); }
void ACS_Future_setError(Future *f, ACS_Error error) { future_set(f, NULL, error); }

/* Waits until the future is set; a future holding an error makes it the last error. */
void *ACS_Future_get(Future *f)
{
    if (!handle_ok(f, "Future")) return NULL;
    pthread_mutex_lock(&f->lock);
    while (!f->done) pthread_cond_wait(&f->set, &f->lock);
    pthread_mutex_unlock(&f->lock);
    if (f->error.code == 0) { acs_ok(); return f->value; }
    acs_fail(f->error.code, "%s", f->error.category ? (const char *)f->error.category : "Unknown error");
    return NULL;
}

void ACS_Future_free(Future *f)
{
    if (handle_ok(f, "Future")) { pthread_mutex_destroy(&f->lock); pthread_cond_destroy(&f->set); }
    handle_free(f, "Future");
}

/* ---- the importer (also the exporter) of a camera ---- */

typedef struct Importer { void *camera; bool canceled; struct Importer *next; } Importer;
typedef struct { void *context; void (*deleter)(void *); } ACS_CallbackContext;
typedef void (*OnProgress)(Reference *file, int32_t current, int32_t total, void *context);

static Importer *importers;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

/* One importer per camera, kept while the process runs: callers never free it. */
Importer *ACS_Camera_getImporter(void *camera)
{
    if (!handle_ok(camera, "Camera")) return NULL;
    pthread_mutex_lock(&lock);
    Importer *im = importers;
    while (im && im->camera != camera) im = im->next;
    if (!im) {
        im = handle_new("Importer", sizeof(Importer));
        im->camera = camera;
        im->next = importers;
        importers = im;
    }
    pthread_mutex_unlock(&lock);
    acs_ok();
    return im;
}

Importer *ACS_Camera_getExporter(void *camera) { return ACS_Camera_getImporter(camera); }

static bool usable(Importer *im)
{
    if (!handle_ok(im, "Importer")) return false;
    if (!ACS_Camera_isConnected(im->camera)) { acs_fail(ERR_NOT_CONNECTED, "the camera is not connected"); return false; }
    return true;
}

/* Canceling stops a transfer at its next chunk (e.g. when asked from its progress callback). */
void ACS_Importer_cancelAll(Importer *im)
{
    if (!handle_ok(im, "Importer")) return;
    im->canceled = true;
    acs_ok();
}

static void make_parents(char *path)
{
    for (char *slash = strchr(path + strlen(camera_storage()) + 1, '/'); slash; slash = strchr(slash + 1, '/')) {
        *slash = '\0';
        mkdir(path, 0755);
        *slash = '/';
    }
}

/* Copies from → to in chunks, reporting the bytes done; names are the paths as the caller knows them. */
static bool transfer(Importer *im, const char *from, const char *fromName, const char *to, const char *toName,
                     bool overwrite, Reference *file, OnProgress onProgress, void *context)
{
    struct stat st;
    bool isFile = stat(from, &st) == 0 && (S_ISREG(st.st_mode) || (errno = EISDIR, false));
    FILE *in = isFile ? fopen(from, "rb") : NULL;
    if (!in) { acs_fail(ERR_INTERNAL, "cannot read %s: %s", fromName, strerror(errno)); return false; }
    if (!overwrite && access(to, F_OK) == 0) {
        fclose(in);
        acs_fail(ERR_INTERNAL, "%s already exists", toName);
        return false;
    }
    FILE *out = fopen(to, "wb");
    if (!out) {
        acs_fail(ERR_INTERNAL, "cannot write %s: %s", toName, strerror(errno));
        fclose(in);
        return false;
    }
    im->canceled = false;
    char chunk[4096];
    int32_t total = (int32_t)st.st_size, done = 0;
    size_t n;
    bool ok = true;
    while (ok && (n = fread(chunk, 1, sizeof chunk, in)) > 0) {
        if (fwrite(chunk, 1, n, out) != n) { acs_fail(ERR_INTERNAL, "cannot write %s: %s", toName, strerror(errno)); ok = false; break; }
        done += (int32_t)n;
        if (onProgress) onProgress(file, done, total, context);
        if (im->canceled) { acs_fail(ERR_CANCELED, "the transfer of %s was canceled", fromName); ok = false; }
    }
    fclose(in);
    if (fclose(out) != 0 && ok) { acs_fail(ERR_INTERNAL, "cannot write %s: %s", toName, strerror(errno)); ok = false; }
    if (!ok) remove(to);
    else acs_log(LOG_INFO, "copied %s to %s (%d bytes)", fromName, toName, (int)done);
    return ok;
}

static void import_to(Importer *im, Reference *file, const char *destination, bool overwrite, ACS_OnCompletion onCompletion,
                      ACS_OnError onError, OnProgress onProgress, void *context)
{
    char *from = camera_path(file->path);
    bool ok = transfer(im, from, file->path, destination, destination, overwrite, file, onProgress, context);
    free(from);
    acs_finish(ok, onCompletion, onError, context);
}

/* Imports a camera file into a local folder under its own name. */
void ACS_Importer_importFile(Importer *im, Reference *file, const char *destinationFolder, bool overwrite,
                             ACS_OnCompletion onCompletion, ACS_OnError onError, OnProgress onProgress, void *context)
{
    if (!usable(im) || !handle_ok(file, "FileReference")) { acs_report(onError, context); return; }
    const char *name = strrchr(file->path, '/') ? strrchr(file->path, '/') + 1 : file->path;
    char *destination = malloc(strlen(destinationFolder) + strlen(name) + 2);
    sprintf(destination, "%s%s%s", destinationFolder, *destinationFolder && destinationFolder[strlen(destinationFolder) - 1] == '/' ? "" : "/", name);
    import_to(im, file, destination, overwrite, onCompletion, onError, onProgress, context);
    free(destination);
}

void ACS_Importer_importFileAs(Importer *im, Reference *file, const char *destinationFile, bool overwrite,
                               ACS_OnCompletion onCompletion, ACS_OnError onError, OnProgress onProgress, void *context)
{
    if (!usable(im) || !handle_ok(file, "FileReference")) { acs_report(onError, context); return; }
    import_to(im, file, destinationFile, overwrite, onCompletion, onError, onProgress, context);
}

/* Exports a local file to the camera file named, replacing it. */
void ACS_Importer_exportFileAs(Importer *im, const char *localFile, Reference *destinationFile, ACS_OnCompletion onCompletion,
                               ACS_OnError onError, OnProgress onProgress, ACS_CallbackContext context)
{
    if (!usable(im) || !handle_ok(destinationFile, "FileReference")) { acs_report(onError, context.context); return; }
    char *to = camera_path(destinationFile->path);
    make_parents(to);
    bool ok = transfer(im, localFile, localFile, to, destinationFile->path, true, destinationFile, onProgress, context.context);
    free(to);
    acs_finish(ok, onCompletion, onError, context.context);
}

void ACS_Importer_deleteFile(Importer *im, Reference *file, ACS_OnCompletion onCompletion, ACS_OnError onError,
                             ACS_CallbackContext context)
{
    if (!usable(im) || !handle_ok(file, "FileReference")) { acs_report(onError, context.context); return; }
    char *path = camera_path(file->path);
    bool ok = unlink(path) == 0;
    if (!ok) acs_fail(ERR_INTERNAL, "cannot delete %s: %s", file->path, strerror(errno));
    free(path);
    acs_finish(ok, onCompletion, onError, context.context);
}

/* ---- listing: file and folder infos of a camera folder; lists live while the process runs ---- */

typedef struct { char *name; int64_t size; Tm time; bool directory; Reference *reference; } FileInfo;
typedef struct { size_t size, capacity; void **items; } List;

static void list_add(List *l, void *item)
{
    if (l->size == l->capacity) l->items = realloc(l->items, sizeof(void *) * (l->capacity = l->capacity ? 2 * l->capacity : 8));
    l->items[l->size++] = item;
}

/* Adds the entries under a camera folder: files (and folders, flagged) or only folders; nested ones when recursive. */
static void scan(List *l, const char *folder, int32_t location, bool foldersOnly, bool recursive)
{
    char *path = camera_path(folder);
    DIR *dir = opendir(path);
    free(path);
    for (struct dirent *e; dir && (e = readdir(dir));) {
        if (strcmp(e->d_name, ".") == 0 || strcmp(e->d_name, "..") == 0) continue;
        char child[1024];
        struct stat st;
        snprintf(child, sizeof child, "%s%s%s", folder, folder[strlen(folder) - 1] == '/' ? "" : "/", e->d_name);
        char *childPath = camera_path(child);
        bool found = stat(childPath, &st) == 0;
        free(childPath);
        if (!found || (foldersOnly && !S_ISDIR(st.st_mode))) continue;
        FileInfo *info = handle_new(foldersOnly ? "FolderInfo" : "FileInfo", sizeof(FileInfo));
        *info = (FileInfo){ str_dup(e->d_name), S_ISDIR(st.st_mode) ? 0 : st.st_size, tm_of(st.st_mtime), S_ISDIR(st.st_mode),
                            reference_new(foldersOnly ? "FolderReference" : "FileReference", location, child) };
        list_add(l, info);
        if (recursive && S_ISDIR(st.st_mode)) scan(l, child, location, foldersOnly, recursive);
    }
    if (dir) closedir(dir);
}

static void list(Importer *im, Reference *folder, bool recursive, bool foldersOnly, void (*onReceived)(List *, void *),
                 ACS_OnError onError, void *context)
{
    struct stat st;
    if (!usable(im) || !handle_ok(folder, "FolderReference")) { acs_report(onError, context); return; }
    char *path = camera_path(folder->path);
    bool exists = stat(path, &st) == 0 && S_ISDIR(st.st_mode);
    free(path);
    if (!exists) { acs_fail(ERR_INTERNAL, "the camera has no folder %s", folder->path); acs_report(onError, context); return; }
    List *l = handle_new(foldersOnly ? "ListFolderInfo" : "ListFileInfo", sizeof(List));
    scan(l, *folder->path ? folder->path : "/", folder->location, foldersOnly, recursive);
    acs_ok();
    onReceived(l, context);
}

void ACS_Importer_listImages(Importer *im, Reference *folder, bool recursive, void (*onReceived)(List *, void *),
                             ACS_OnError onError, void *context)
{
    list(im, folder, recursive, false, onReceived, onError, context);
}

void ACS_Importer_listWorkFolders(Importer *im, Reference *rootFolder, bool recursive, void (*onReceived)(List *, void *),
                                  ACS_OnError onError, void *context)
{
    list(im, rootFolder, recursive, true, onReceived, onError, context);
}

/* An index out of range gives no entry (NULL) and no error. */
static FileInfo *list_item(List *l, size_t i, const char *kind)
{
    if (!handle_ok(l, kind)) return NULL;
    acs_ok();
    return i < l->size ? l->items[i] : NULL;
}

size_t ACS_ListFileInfo_getSize(List *l) { return handle_ok(l, "ListFileInfo") ? (acs_ok(), l->size) : 0; }
size_t ACS_ListFolderInfo_getSize(List *l) { return handle_ok(l, "ListFolderInfo") ? (acs_ok(), l->size) : 0; }
FileInfo *ACS_ListFileInfo_getFileInfo(List *l, size_t i) { return list_item(l, i, "ListFileInfo"); }
FileInfo *ACS_ListFolderInfo_getFolderInfo(List *l, size_t i) { return list_item(l, i, "ListFolderInfo"); }

#define INFO_GETTER(Kind, Type, name, expression, none) \
    Type ACS_##Kind##_##name(FileInfo *i) { if (!handle_ok(i, #Kind)) return none; acs_ok(); return expression; }
INFO_GETTER(FileInfo, const char *, getName, i->name, NULL)
INFO_GETTER(FileInfo, int64_t, getSize, i->size, 0)
INFO_GETTER(FileInfo, Tm, getTime, i->time, (Tm){ 0 })
INFO_GETTER(FileInfo, bool, isDirectory, i->directory, false)
INFO_GETTER(FileInfo, Reference *, getReference, i->reference, NULL)
INFO_GETTER(FolderInfo, const char *, getName, i->name, NULL)
INFO_GETTER(FolderInfo, Tm, getTime, i->time, (Tm){ 0 })
INFO_GETTER(FolderInfo, Reference *, getReference, i->reference, NULL)
