/* Stand-in for the native camera library atlas_c_sdk (not the real library): the connected camera's one
 * thermal stream and its streamers. A frame is a computed 320x240 scene: a room warmer towards the ceiling
 * with a fire that moves with the frame number. Callbacks fire on the calling thread, so a start receives
 * one frame (onImageReceived fires before it returns) and each withThermalImage on a started stream takes
 * the next one. */
#include "atlas.h"

#include <math.h>
#include <stdlib.h>

#define FRAME_WIDTH 320
#define FRAME_HEIGHT 240

typedef struct { void *context; void (*deleter)(void *); } CallbackContext;
typedef struct {
    bool streaming;
    double frameRate;
    unsigned frames; /* received so far */
    ThermalImage *image; /* the last frame */
    CallbackContext context;
} Stream;
typedef struct { Stream *stream; Colorizer *colorizer; } Streamer;

bool ACS_Camera_isConnected(void *camera);

static bool camera_connected(void *camera)
{
    if (ACS_Camera_isConnected(camera)) return true;
    if (!acs_last().code) acs_fail(ERR_NOT_CONNECTED, "the camera is not connected");
    return false;
}

size_t ACS_Camera_getStreamCount(void *camera) { return camera_connected(camera) ? 1 : 0; }

Stream *ACS_Camera_getStream(void *camera, size_t index)
{
    static Stream *stream;
    if (!camera_connected(camera)) return NULL;
    if (index != 0) { acs_fail(ERR_UNKNOWN, "no stream %zu: the camera has one", index); return NULL; }
    if (!stream) {
        stream = handle_new("Stream", sizeof(Stream));
        stream->frameRate = 30.0;
        stream->image = ACS_ThermalImage_alloc();
    }
    acs_ok();
    return stream;
}

static void receive_frame(Stream *s)
{
    double *kelvin = malloc(sizeof(double) * FRAME_WIDTH * FRAME_HEIGHT);
    int fireX = 40 + (int)(s->frames * 20 % 240), fireY = 150;
    for (int y = 0; y < FRAME_HEIGHT; y++)
        for (int x = 0; x < FRAME_WIDTH; x++) {
            double d = hypot(x - fireX, y - fireY);
            kelvin[y * FRAME_WIDTH + x] = 293.15 + 30.0 * (FRAME_HEIGHT - y) / FRAME_HEIGHT + (d < 40 ? 600.0 * (1 - d / 40) : 0);
        }
    s->frames++;
    image_set(s->image, FRAME_WIDTH, FRAME_HEIGHT, kelvin, "");
}

static bool stream_ok(Stream *s) { return handle_ok(s, "Stream") && device_connected(); }

void ACS_Stream_stop(Stream *s)
{
    if (!handle_ok(s, "Stream")) return;
    if (s->streaming && s->context.deleter) s->context.deleter(s->context.context);
    s->streaming = false;
    s->context = (CallbackContext){ 0 };
    acs_ok();
}

void ACS_Stream_start(Stream *s, void (*onImageReceived)(void *), ACS_OnError onError, CallbackContext context)
{
    (void)onError; /* the emulated stream does not fail once started */
    if (!stream_ok(s)) return;
    ACS_Stream_stop(s); /* a restart drops the former context */
    s->streaming = true;
    s->context = context;
    receive_frame(s);
    acs_ok();
    if (onImageReceived) onImageReceived(context.context);
    acs_ok();
}

bool ACS_Stream_isStreaming(Stream *s) { return handle_ok(s, "Stream") ? (acs_ok(), s->streaming && device()->connected) : false; }
bool ACS_Stream_isThermal(Stream *s) { return handle_ok(s, "Stream") ? (acs_ok(), true) : false; }
Stream *ACS_Stream_getSource(Stream *s) { return handle_ok(s, "Stream") ? (acs_ok(), s) : NULL; } /* a stream is its own source */
double ACS_Stream_getFrameRate(Stream *s) { return handle_ok(s, "Stream") ? (acs_ok(), s->frameRate) : 0; }
double ACS_Stream_getMinFrameRate(Stream *s) { return handle_ok(s, "Stream") ? (acs_ok(), 1.0) : 0; }
double ACS_Stream_getMaxFrameRate(Stream *s) { return handle_ok(s, "Stream") ? (acs_ok(), 60.0) : 0; }

void ACS_Stream_setFrameRate(Stream *s, double hz)
{
    if (!stream_ok(s)) return;
    if (hz < 1.0 || hz > 60.0) { acs_fail(ERR_UNKNOWN, "frame rate %g Hz is outside 1..60 Hz", hz); return; }
    s->frameRate = hz;
    acs_ok();
}

/* ---- streamers: a thermal streamer colorizes and renders the stream's last frame ---- */

Streamer *ACS_ThermalStreamer_alloc(Stream *source)
{
    if (!handle_ok(source, "Stream")) return NULL;
    Streamer *s = handle_new("Streamer", sizeof(Streamer));
    s->stream = source;
    s->colorizer = colorizer_new(source->image);
    acs_ok();
    return s;
}

Streamer *ACS_ThermalStreamer_alloc_cpu(Stream *source) { return ACS_ThermalStreamer_alloc(source); }
Streamer *ACS_ThermalStreamer_asStreamer(Streamer *s) { return handle_ok(s, "Streamer") ? (acs_ok(), s) : NULL; }
Colorizer *ACS_ThermalStreamer_asColorizer(Streamer *s) { return handle_ok(s, "Streamer") ? (acs_ok(), s->colorizer) : NULL; }
Colorizer *ACS_Streamer_asRenderer(Streamer *s) { return ACS_ThermalStreamer_asColorizer(s); }

void ACS_Streamer_free(Streamer *s)
{
    if (handle_ok(s, "Streamer")) colorizer_free(s->colorizer);
    handle_free(s, "Streamer");
}

/* func gets the last frame, which stays the stream's: valid until the next frame. */
void ACS_ThermalStreamer_withThermalImage(Streamer *s, void (*func)(ThermalImage *, void *), void *context)
{
    if (!handle_ok(s, "Streamer")) return;
    if (s->stream->streaming && device()->connected) receive_frame(s->stream);
    if (!s->stream->frames) { acs_fail(ERR_IMAGE_WITHOUT_FRAMES, "no frame yet: the stream is not started"); return; }
    acs_ok();
    func(s->stream->image, context);
    acs_ok();
}

/* The camera has no visual stream. */
void *ACS_VisualStreamer_alloc(Stream *source)
{
    if (handle_ok(source, "Stream")) acs_fail(ERR_UNKNOWN, "the stream is thermal, not visual");
    return NULL;
}

void *ACS_VisualStreamer_asStreamer(void *s) { return handle_ok(s, "VisualStreamer") ? (acs_ok(), s) : NULL; }
