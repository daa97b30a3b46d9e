/* Stand-in for the native camera library atlas_c_sdk (not the real library): the thermal sequence
 * player, AI model, debug image window (no display) and frame pacer. A sequence file is the stand-in's
 * P2 thermal images one after another in one file. */
#include "atlas.h"

#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* ---- thermal sequence player ---- */

typedef struct { int width, height; double *kelvin; } Frame;
typedef struct {
    char *path;
    Frame *frames;
    size_t count, current;
    double frameRate;
} SequencePlayer;

static void player_release(SequencePlayer *p)
{
    for (size_t i = 0; i < p->count; i++) free(p->frames[i].kelvin);
    free(p->frames);
    free(p->path);
    handle_free(p, "SequencePlayer");
}

SequencePlayer *ACS_ThermalSequencePlayer_alloc(const char *path)
{
    size_t size = 0, used = 0;
    char *data = file_read(path, &size);
    if (!data) { acs_fail(ERR_INVALID_IMAGE, "cannot open %s", path ? path : "(null)"); return NULL; }
    SequencePlayer *p = handle_new("SequencePlayer", sizeof(SequencePlayer));
    p->path = str_dup(path);
    p->frameRate = 30.0;
    for (size_t pos = 0; pos < size; pos += used) {
        Frame f;
        if (!thermal_memory_read(path, data + pos, size - pos, &used, &f.width, &f.height, &f.kelvin)) {
            size_t frame = p->count + 1;
            free(data);
            player_release(p); /* clears the error */
            acs_fail(ERR_INVALID_FILE_FORMAT, "%s: frame %zu is not a thermal image", path, frame);
            return NULL;
        }
        p->frames = realloc(p->frames, sizeof(Frame) * (p->count + 1));
        p->frames[p->count++] = f;
    }
    free(data);
    if (!p->count) {
        player_release(p);
        acs_fail(ERR_IMAGE_WITHOUT_FRAMES, "%s holds no frames", path);
        return NULL;
    }
    acs_ok();
    return p;
}

void ACS_ThermalSequencePlayer_free(SequencePlayer *p)
{
    if (handle_ok(p, "SequencePlayer")) player_release(p);
}

size_t ACS_ThermalSequencePlayer_frameCount(SequencePlayer *p) { return handle_ok(p, "SequencePlayer") ? (acs_ok(), p->count) : 0; }
double ACS_ThermalSequencePlayer_getFrameRate(SequencePlayer *p) { return handle_ok(p, "SequencePlayer") ? (acs_ok(), p->frameRate) : 0; }
void ACS_ThermalSequencePlayer_setFrameRate(SequencePlayer *p, double rate) { if (handle_ok(p, "SequencePlayer")) { p->frameRate = rate; acs_ok(); } }
void ACS_ThermalSequencePlayer_first(SequencePlayer *p) { if (handle_ok(p, "SequencePlayer")) { p->current = 0; acs_ok(); } }
void ACS_ThermalSequencePlayer_last(SequencePlayer *p) { if (handle_ok(p, "SequencePlayer")) { p->current = p->count - 1; acs_ok(); } }

/* Stepping returns whether the player moved: it stops at either end. */
int32_t ACS_ThermalSequencePlayer_next(SequencePlayer *p)
{
    if (!handle_ok(p, "SequencePlayer")) return 0;
    acs_ok();
    return p->current + 1 < p->count ? (p->current++, 1) : 0;
}

int32_t ACS_ThermalSequencePlayer_previous(SequencePlayer *p)
{
    if (!handle_ok(p, "SequencePlayer")) return 0;
    acs_ok();
    return p->current > 0 ? (p->current--, 1) : 0;
}

/* A new image of the current frame, owned by the caller. */
ThermalImage *ACS_ThermalSequencePlayer_getCurrentFrame(SequencePlayer *p)
{
    if (!handle_ok(p, "SequencePlayer")) return NULL;
    Frame *f = &p->frames[p->current];
    double *kelvin = malloc(sizeof(double) * f->width * f->height);
    memcpy(kelvin, f->kelvin, sizeof(double) * f->width * f->height);
    ThermalImage *img = ACS_ThermalImage_alloc();
    image_set(img, f->width, f->height, kelvin, p->path);
    return img;
}

/* ---- AI model: loading needs a readable model file ---- */

typedef struct { char *path; } AiModel;

AiModel *ACS_AiModel_alloc(void) { acs_ok(); return handle_new("AiModel", sizeof(AiModel)); }

void ACS_AiModel_loadModel(AiModel *m, const char *path)
{
    if (!handle_ok(m, "AiModel")) return;
    FILE *f = path ? fopen(path, "rb") : NULL;
    if (!f) { acs_fail(ERR_UNKNOWN, "cannot open the AI model %s", path ? path : "(null)"); return; }
    fclose(f);
    free(m->path);
    m->path = str_dup(path);
    acs_ok();
}

void ACS_AiModel_free(AiModel *m)
{
    if (handle_ok(m, "AiModel")) free(m->path);
    handle_free(m, "AiModel");
}

/* ---- debug image window: there is no display; it keeps the size of the last image ---- */

typedef struct { char *title; int32_t width, height; } DebugImageWindow;

int32_t ACS_ImageBuffer_getWidth(void *buffer);
int32_t ACS_ImageBuffer_getHeight(void *buffer);

DebugImageWindow *ACS_DebugImageWindow_alloc(const char *title)
{
    DebugImageWindow *w = handle_new("DebugImageWindow", sizeof(DebugImageWindow));
    w->title = str_dup(title);
    acs_ok();
    return w;
}

void ACS_DebugImageWindow_update(DebugImageWindow *w, void *buffer)
{
    if (!handle_ok(w, "DebugImageWindow")) return;
    int32_t width = ACS_ImageBuffer_getWidth(buffer), height = ACS_ImageBuffer_getHeight(buffer);
    if (acs_last().code) return;
    w->width = width;
    w->height = height;
    acs_log(LOG_DEBUG, "%s: %dx%d image", w->title, width, height);
}

bool ACS_DebugImageWindow_poll(DebugImageWindow *w) { return handle_ok(w, "DebugImageWindow") ? (acs_ok(), false) : false; }

void ACS_DebugImageWindow_free(DebugImageWindow *w)
{
    if (handle_ok(w, "DebugImageWindow")) free(w->title);
    handle_free(w, "DebugImageWindow");
}

/* ---- frame pacer: -1 takes the rate from ACS_FRAMEPACER_FRAMERATE ---- */

typedef struct { double fps; bool logging; int32_t logInterval; } FramePacer;

FramePacer *ACS_FramePacer_alloc(double fps, int32_t enableLogging, int32_t logIntervalInFrames)
{
    FramePacer *p = handle_new("FramePacer", sizeof(FramePacer));
    const char *configured = getenv("ACS_FRAMEPACER_FRAMERATE");
    p->fps = fps == -1 ? (configured ? atof(configured) : 0) : fps;
    p->logging = enableLogging != 0;
    p->logInterval = logIntervalInFrames;
    acs_ok();
    return p;
}

double ACS_FramePacer_getFrameRate(FramePacer *p) { return handle_ok(p, "FramePacer") ? (acs_ok(), p->fps) : 0; }
void ACS_FramePacer_free(FramePacer *p) { handle_free(p, "FramePacer"); }
