/* Stand-in for the native camera library atlas_c_sdk (not the real library): snapshots of the emulated
 * camera's scene, at its resolution, as the stand-in's thermal image files, plus a grey visual picture
 * (binary PGM) in combo formats; stored in the camera's image folder, a local folder, local files or
 * memory. The storage file format setting. */
#include "atlas.h"

#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

enum { FORMAT_UNKNOWN, FORMAT_JPEG, FORMAT_JPEG_VISUAL, FORMAT_JPEG_FUSION_PNG, FORMAT_IR_VISUAL };
enum { LOCATION_IMAGE_BASE = 2, ERR_MISSING_STORAGE = 20 };

double scene_kelvin(int x, int y, int width, int height); /* remote.c */
void *ACS_Remote_cameraInformation(void *remote);
int32_t ACS_Remote_CameraInformation_getResolutionWidth(void *info);
int32_t ACS_Remote_CameraInformation_getResolutionHeight(void *info);
void *ACS_ByteBuffer_createFrom(const uint8_t *data, size_t size);
void *ACS_FileReference_alloc(int32_t location, const char *path); /* importer.c */
void ACS_FileReference_free(void *reference);

void *ACS_Remote_Storage_fileFormat(void *remote)
{
    return remote_ok(remote) ? prop_int("storage.fileFormat", FORMAT_JPEG) : NULL;
}

/* Combo formats store a visual picture beside the thermal image. */
bool ACS_Storage_FileFormat_isCombo(int32_t format)
{
    acs_ok();
    return format == FORMAT_JPEG_VISUAL || format == FORMAT_IR_VISUAL;
}

/* The visual picture: grey levels of the scene, one per kelvin above -20 °C. */
static bool visual_write(const char *path, int w, int h, const double *kelvin)
{
    FILE *f = fopen(path, "wb");
    if (!f) { acs_fail(ERR_INTERNAL, "cannot write %s", path); return false; }
    fprintf(f, "P5\n%d %d\n255\n", w, h);
    for (int i = 0; i < w * h; i++) {
        int grey = (int)(kelvin[i] - 253.15);
        fputc(grey < 0 ? 0 : grey > 255 ? 255 : grey, f);
    }
    return fclose(f) == 0;
}

/* Writes the scene to thermalPath and, in a combo format, its picture to visualPath (when given). */
static bool shoot(void *remote, const char *thermalPath, const char *visualPath, bool *withVisual)
{
    Property *format = ACS_Remote_Storage_fileFormat(remote), *info = format ? ACS_Remote_cameraInformation(remote) : NULL;
    if (!info) return false;
    int w = ACS_Remote_CameraInformation_getResolutionWidth(info->value.p);
    int h = ACS_Remote_CameraInformation_getResolutionHeight(info->value.p);
    double *kelvin = malloc(sizeof(double) * w * h);
    for (int i = 0; i < w * h; i++) kelvin[i] = scene_kelvin(i % w, i / w, w, h);
    bool ok = thermal_file_write(thermalPath, w, h, kelvin);
    *withVisual = ok && visualPath && *visualPath && ACS_Storage_FileFormat_isCombo(format->value.i);
    if (*withVisual) ok = visual_write(visualPath, w, h, kelvin);
    free(kelvin);
    if (!ok) return false;
    acs_log(LOG_INFO, "snapshot written to %s", thermalPath);
    acs_ok();
    return true;
}

/* Names the next free IR_nnnn.jpg / VIS_nnnn.jpg in a folder (camera path or local). */
static void next_names(const char *folder, bool onCamera, char *thermal, char *visual, size_t size)
{
    for (int n = 1;; n++) {
        snprintf(thermal, size, "%s/IR_%04d.jpg", folder, n);
        snprintf(visual, size, "%s/VIS_%04d.jpg", folder, n);
        char *path = onCamera ? camera_path(thermal) : thermal;
        bool taken = access(path, F_OK) == 0;
        if (onCamera) free(path);
        if (!taken) return;
    }
}

/* ---- stored images: on the camera (file references), local (paths), in memory (file bytes) ---- */

typedef struct { void *thermal, *visual; } StoredImage;
typedef struct { char *thermal, *visual; } StoredLocalImage;
typedef struct { uint8_t *thermal, *visual; size_t thermalSize, visualSize; } StoredMemoryImage;

static void *no_visual(void)
{
    acs_fail(ERR_INVALID_IMAGE, "the snapshot has no visual image");
    return NULL;
}

StoredImage *ACS_Remote_Storage_snapshot_executeSync(void *remote)
{
    char thermal[256], visual[256];
    next_names(CAMERA_IMAGE_FOLDER, true, thermal, visual, sizeof thermal);
    char *thermalPath = camera_path(thermal), *visualPath = camera_path(visual);
    bool withVisual, ok = shoot(remote, thermalPath, visualPath, &withVisual);
    free(thermalPath);
    free(visualPath);
    if (!ok) return NULL;
    StoredImage *image = handle_new("StoredImage", sizeof(StoredImage));
    image->thermal = ACS_FileReference_alloc(LOCATION_IMAGE_BASE, thermal);
    image->visual = withVisual ? ACS_FileReference_alloc(LOCATION_IMAGE_BASE, visual) : NULL;
    acs_ok();
    return image;
}

static StoredLocalImage *stored_local(void *remote, const char *thermal, const char *visual)
{
    bool withVisual;
    if (!shoot(remote, thermal, visual, &withVisual)) return NULL;
    StoredLocalImage *image = handle_new("StoredLocalImage", sizeof(StoredLocalImage));
    image->thermal = str_dup(thermal);
    image->visual = withVisual ? str_dup(visual) : NULL;
    return image;
}

StoredLocalImage *ACS_Remote_Storage_snapshotToLocal_executeSync(void *remote, const char *folder)
{
    struct stat st;
    if (!remote_ok(remote)) return NULL;
    if (!folder || stat(folder, &st) != 0 || !S_ISDIR(st.st_mode)) {
        acs_fail(ERR_MISSING_STORAGE, "no such folder: %s", folder ? folder : "(null)");
        return NULL;
    }
    char thermal[1024], visual[1024];
    next_names(folder, false, thermal, visual, sizeof thermal);
    return stored_local(remote, thermal, visual);
}

StoredLocalImage *ACS_Remote_Storage_snapshotToLocalFile_executeSync(void *remote, const char *file, const char *visualFile)
{
    return stored_local(remote, file, visualFile);
}

static uint8_t *file_bytes(const char *path, size_t *size)
{
    uint8_t *data = (uint8_t *)file_read(path, size);
    unlink(path);
    return data;
}

StoredMemoryImage *ACS_Remote_Storage_snapshotToMemory_executeSync(void *remote)
{
    char *thermal = camera_path("/.snapshot.tmp"), *visual = camera_path("/.snapshot-visual.tmp");
    bool withVisual;
    StoredMemoryImage *image = NULL;
    if (shoot(remote, thermal, visual, &withVisual)) {
        image = handle_new("StoredMemoryImage", sizeof(StoredMemoryImage));
        image->thermal = file_bytes(thermal, &image->thermalSize);
        if (withVisual) image->visual = file_bytes(visual, &image->visualSize);
    }
    free(thermal);
    free(visual);
    return image;
}

typedef void (*OnStored)(void *image, void *context);

static void report(void *image, OnStored onReceived, ACS_OnError onError, void *c)
{
    if (image) onReceived(image, c);
    else acs_report(onError, c);
}

void ACS_Remote_Storage_snapshot_execute(void *remote, OnStored onReceived, ACS_OnError onError, void *c)
{
    report(ACS_Remote_Storage_snapshot_executeSync(remote), onReceived, onError, c);
}

void ACS_Remote_Storage_snapshotToLocal_execute(void *remote, OnStored onReceived, ACS_OnError onError, void *c,
                                                const char *folder)
{
    report(ACS_Remote_Storage_snapshotToLocal_executeSync(remote, folder), onReceived, onError, c);
}

void ACS_Remote_Storage_snapshotToLocalFile_execute(void *remote, OnStored onReceived, ACS_OnError onError, void *c,
                                                    const char *file, const char *visualFile)
{
    report(ACS_Remote_Storage_snapshotToLocalFile_executeSync(remote, file, visualFile), onReceived, onError, c);
}

void ACS_Remote_Storage_snapshotToMemory_execute(void *remote, OnStored onReceived, ACS_OnError onError, void *c)
{
    report(ACS_Remote_Storage_snapshotToMemory_executeSync(remote), onReceived, onError, c);
}

/* The stored image owns what its getters return, except the memory image's byte buffers (copies). */
void *ACS_StoredImage_getThermalImage(StoredImage *i) { return handle_ok(i, "StoredImage") ? (acs_ok(), i->thermal) : NULL; }
void *ACS_StoredImage_getVisualImage(StoredImage *i)
{
    return !handle_ok(i, "StoredImage") ? NULL : i->visual ? (acs_ok(), i->visual) : no_visual();
}

void ACS_StoredImage_free(StoredImage *i)
{
    if (!handle_ok(i, "StoredImage")) return;
    ACS_FileReference_free(i->thermal);
    if (i->visual) ACS_FileReference_free(i->visual);
    handle_free(i, "StoredImage");
}

const char *ACS_StoredLocalImage_getThermalImage(StoredLocalImage *i)
{
    return handle_ok(i, "StoredLocalImage") ? (acs_ok(), i->thermal) : NULL;
}

const char *ACS_StoredLocalImage_getVisualImage(StoredLocalImage *i)
{
    return !handle_ok(i, "StoredLocalImage") ? NULL : i->visual ? (acs_ok(), i->visual) : no_visual();
}

void ACS_StoredLocalImage_free(StoredLocalImage *i)
{
    if (!handle_ok(i, "StoredLocalImage")) return;
    free(i->thermal);
    free(i->visual);
    handle_free(i, "StoredLocalImage");
}

void *ACS_StoredMemoryImage_getThermalImage(StoredMemoryImage *i)
{
    return handle_ok(i, "StoredMemoryImage") ? ACS_ByteBuffer_createFrom(i->thermal, i->thermalSize) : NULL;
}

void *ACS_StoredMemoryImage_getVisualImage(StoredMemoryImage *i)
{
    return !handle_ok(i, "StoredMemoryImage") ? NULL
           : i->visual                        ? ACS_ByteBuffer_createFrom(i->visual, i->visualSize)
                                              : no_visual();
}

void ACS_StoredMemoryImage_free(StoredMemoryImage *i)
{
    if (!handle_ok(i, "StoredMemoryImage")) return;
    free(i->thermal);
    free(i->visual);
    handle_free(i, "StoredMemoryImage");
}
