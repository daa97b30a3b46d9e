/* Stand-in for the native camera library atlas_c_sdk (not the real library): thermal images read from
 * the stand-in's P2 files or from the same bytes in memory, their scale, camera information, voice
 * annotation and image settings, and the colorizer that renders them in grey into image buffers. */
#include "atlas.h"

#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

enum { SPACE_RGB = 3, SPACE_RGBA, SPACE_BGR, SPACE_BGRA };
enum { PIXEL_U16C1 = 1, PIXEL_U8C3 = 1 << 3, PIXEL_U8C4 = 1 << 4 };
enum { MODE_TEMPERATURE_LINEAR, MODE_HISTOGRAM, MODE_SIGNAL_LINEAR, MODE_PLATEAU, MODE_DDE, MODE_ENTROPY, MODE_ADE,
       MODE_FSX };
enum { STATE_OK = 1 };

/* Image settings: layouts of FenleRel's settings structs. */
typedef struct { int32_t mode; } ModeSettings;
typedef struct { int32_t mode; float maxGain, percentPerBin, linearPercent, outlierPercent, gamma; } PlateauSettings;
typedef struct { int32_t mode; PlateauSettings plateau; float detailToBackground, smoothingFactor, detailHeadroom; } DdeSettings;
typedef struct {
    int32_t mode;
    float alphaNoise, betaLf, betaHf, betaMix, hpBlendingAmount, lowLimit, highLimit, headRoom, footRoom, gain, linearMix;
} AdeSettings;
typedef struct { int32_t mode; float sigmaR; uint16_t alpha; } FsxSettings;

static const PlateauSettings plateauDefault = { MODE_PLATEAU, 4.0f, 1.0f, 10.0f, 0.5f, 1.0f };
static const DdeSettings ddeDefault = { MODE_DDE, { MODE_PLATEAU, 4.0f, 1.0f, 10.0f, 0.5f, 1.0f }, 0.5f, 0.5f, 0.1f };
static const DdeSettings entropyDefault = { MODE_ENTROPY, { MODE_PLATEAU, 4.0f, 1.0f, 10.0f, 0.5f, 1.0f }, 0.5f, 0.5f, 0.1f };
static const AdeSettings adeDefault = { MODE_ADE, 0.5f, 0.5f, 0.5f, 0.5f, 0.5f, 0.0f, 1.0f, 0.1f, 0.1f, 1.0f, 0.0f };
static const FsxSettings fsxDefault = { MODE_FSX, 0.5f, 50 };

typedef struct {
    uint8_t *data;
    int32_t width, height, stride, colorSpace, pixelType, bytesPerPixel;
} ImageBuffer;

typedef struct { ThermalImage *image; double min, max; /* kelvin */ } Scale;

struct ThermalImage {
    int width, height;
    double *kelvin;
    char *path;
    int32_t unit, mode;
    Scale *scale;
    ImageBuffer *signal;
    PlateauSettings plateau;
    DdeSettings dde, entropy;
    AdeSettings ade;
    FsxSettings fsx;
};

static ThermalValue value_of(double kelvin, int32_t unit) { return (ThermalValue){ kelvin_in_unit(kelvin, unit), unit, STATE_OK }; }

/* ---- image buffers ---- */

static ImageBuffer *buffer_new(void) { return handle_new("ImageBuffer", sizeof(ImageBuffer)); }

static void buffer_shape(ImageBuffer *b, int width, int height, int bytesPerPixel, int32_t colorSpace, int32_t pixelType)
{
    b->data = realloc(b->data, (size_t)width * height * bytesPerPixel + 1);
    b->width = width;
    b->height = height;
    b->stride = width * bytesPerPixel;
    b->bytesPerPixel = bytesPerPixel;
    b->colorSpace = colorSpace;
    b->pixelType = pixelType;
}

void ACS_ImageBuffer_free(ImageBuffer *b)
{
    if (handle_ok(b, "ImageBuffer")) free(b->data);
    handle_free(b, "ImageBuffer");
}

#define BUFFER_GETTER(Type, Name, field) \
    Type ACS_ImageBuffer_get##Name(ImageBuffer *b) { return handle_ok(b, "ImageBuffer") ? (acs_ok(), b->field) : 0; }
BUFFER_GETTER(uint8_t *, Data, data)
BUFFER_GETTER(int32_t, Width, width)
BUFFER_GETTER(int32_t, Height, height)
BUFFER_GETTER(int32_t, Stride, stride)
BUFFER_GETTER(int32_t, ColorSpace, colorSpace)
BUFFER_GETTER(int32_t, PixelType, pixelType)
BUFFER_GETTER(int32_t, BytesPerPixel, bytesPerPixel)

/* ---- thermal images ---- */

ThermalImage *ACS_ThermalImage_alloc(void)
{
    ThermalImage *img = handle_new("ThermalImage", sizeof(ThermalImage));
    img->path = str_dup("");
    img->scale = handle_new("Scale", sizeof(Scale));
    img->scale->image = img;
    img->signal = buffer_new();
    img->plateau = plateauDefault;
    img->dde = ddeDefault;
    img->entropy = entropyDefault;
    img->ade = adeDefault;
    img->fsx = fsxDefault;
    acs_ok();
    return img;
}

static void pixel_range(ThermalImage *img, double *min, double *max)
{
    *min = *max = img->width ? img->kelvin[0] : 0;
    for (int i = 1; i < img->width * img->height; i++) {
        if (img->kelvin[i] < *min) *min = img->kelvin[i];
        if (img->kelvin[i] > *max) *max = img->kelvin[i];
    }
}

void image_set(ThermalImage *img, int width, int height, double *kelvin, const char *path)
{
    free(img->kelvin);
    free(img->path);
    img->width = width;
    img->height = height;
    img->kelvin = kelvin;
    img->path = str_dup(path);
    pixel_range(img, &img->scale->min, &img->scale->max);
}

void ACS_ThermalImage_free(ThermalImage *img)
{
    if (!handle_ok(img, "ThermalImage")) return;
    free(img->kelvin);
    free(img->path);
    handle_free(img->scale, "Scale");
    ACS_ImageBuffer_free(img->signal);
    handle_free(img, "ThermalImage");
}

void ACS_ThermalImage_openFromFile(ThermalImage *img, const char *path)
{
    int width, height;
    double *kelvin;
    if (!handle_ok(img, "ThermalImage") || !thermal_file_read(path, &width, &height, &kelvin)) return;
    image_set(img, width, height, kelvin, path);
    acs_ok();
}

void ACS_ThermalImage_openFromMemory(ThermalImage *img, const char *data, size_t size)
{
    int width, height;
    double *kelvin;
    size_t used;
    if (!handle_ok(img, "ThermalImage") || !thermal_memory_read("the data", data, size, &used, &width, &height, &kelvin))
        return;
    image_set(img, width, height, kelvin, "");
    acs_ok();
}

/* The answer is the result: a file or data that is no thermal image is no error. */
bool ACS_ThermalImage_isThermalImageFromFile(const char *path)
{
    int width, height;
    double *kelvin = NULL;
    bool ok = thermal_file_read(path, &width, &height, &kelvin);
    free(kelvin);
    acs_ok();
    return ok;
}

bool ACS_ThermalImage_isThermalImageFromMemory(const char *data, size_t size)
{
    int width, height;
    double *kelvin = NULL;
    size_t used;
    bool ok = thermal_memory_read("the data", data, size, &used, &width, &height, &kelvin);
    free(kelvin);
    acs_ok();
    return ok;
}

#define IMAGE_GETTER(Type, Name, expression) \
    Type ACS_ThermalImage_##Name(ThermalImage *img) { if (!handle_ok(img, "ThermalImage")) return (Type){ 0 }; acs_ok(); return expression; }
IMAGE_GETTER(int32_t, getWidth, img->width)
IMAGE_GETTER(int32_t, getHeight, img->height)
IMAGE_GETTER(int32_t, getTemperatureUnit, img->unit)
IMAGE_GETTER(int32_t, getDistanceUnit, 0 /* meter */)
IMAGE_GETTER(const char *, getFilePath, img->path)
IMAGE_GETTER(int32_t, getColorDistributionMode, img->mode)
IMAGE_GETTER(Scale *, getScale, img->scale)

void ACS_ThermalImage_setTemperatureUnit(ThermalImage *img, int32_t unit)
{
    if (!handle_ok(img, "ThermalImage")) return;
    if (unit < UNIT_CELSIUS || unit > UNIT_KELVIN) { acs_fail(ERR_UNKNOWN, "unknown temperature unit %d", unit); return; }
    img->unit = unit;
    acs_ok();
}

static bool inside(ThermalImage *img, Rectangle r)
{
    if (r.x >= 0 && r.y >= 0 && r.width >= 0 && r.height >= 0 && r.x + r.width <= img->width &&
        r.y + r.height <= img->height) return true;
    acs_fail(ERR_UNKNOWN, "area %d,%d %dx%d is outside the %dx%d image", r.x, r.y, r.width, r.height, img->width,
             img->height);
    return false;
}

ThermalValue ACS_ThermalImage_getValueAt(ThermalImage *img, int32_t x, int32_t y)
{
    if (!handle_ok(img, "ThermalImage") || !inside(img, (Rectangle){ x, y, 1, 1 })) return (ThermalValue){ 0 };
    acs_ok();
    return value_of(img->kelvin[y * img->width + x], img->unit);
}

void ACS_ThermalImage_getValues(ThermalImage *img, double *buffer, size_t bytes, Rectangle r)
{
    if (!handle_ok(img, "ThermalImage") || !inside(img, r)) return;
    if ((size_t)r.width * r.height * sizeof(double) > bytes) {
        acs_fail(ERR_UNKNOWN, "a buffer of %zu bytes cannot hold %dx%d values", bytes, r.width, r.height);
        return;
    }
    for (int y = 0; y < r.height; y++)
        for (int x = 0; x < r.width; x++)
            buffer[y * r.width + x] = kelvin_in_unit(img->kelvin[(r.y + y) * img->width + r.x + x], img->unit);
    acs_ok();
}

/* The signal is the file's raw numbers: hundredths of a kelvin, 16 bits. */
ImageBuffer *ACS_ThermalImage_getSignalData(ThermalImage *img)
{
    if (!handle_ok(img, "ThermalImage")) return NULL;
    buffer_shape(img->signal, img->width, img->height, 2, 0, PIXEL_U16C1);
    for (int i = 0; i < img->width * img->height; i++) {
        double v = img->kelvin[i] * 100.0 + 0.5;
        ((uint16_t *)img->signal->data)[i] = v > 65535 ? 65535 : (uint16_t)v;
    }
    acs_ok();
    return img->signal;
}

/* ---- scale ---- */

ThermalValue ACS_ThermalValue_asKelvin(ThermalValue v);

ThermalValue ACS_Scale_getScaleMin(Scale *s) { return handle_ok(s, "Scale") ? (acs_ok(), value_of(s->min, s->image->unit)) : (ThermalValue){ 0 }; }
ThermalValue ACS_Scale_getScaleMax(Scale *s) { return handle_ok(s, "Scale") ? (acs_ok(), value_of(s->max, s->image->unit)) : (ThermalValue){ 0 }; }

void ACS_Scale_setScale(Scale *s, ThermalValue min, ThermalValue max)
{
    if (!handle_ok(s, "Scale")) return;
    double low = ACS_ThermalValue_asKelvin(min).value;
    if (acs_last().code) return;
    double high = ACS_ThermalValue_asKelvin(max).value;
    if (acs_last().code) return;
    s->min = low;
    s->max = high;
}

/* ---- image settings: a setter selects its color distribution; NULL settings are the defaults ---- */

#define MODE_SETTINGS(Name, MODE)                                                                         \
    ModeSettings ACS_ThermalImage_get##Name##Settings(ThermalImage *img)                                  \
    {                                                                                                     \
        return handle_ok(img, "ThermalImage") ? (acs_ok(), (ModeSettings){ MODE }) : (ModeSettings){ 0 }; \
    }                                                                                                     \
    void ACS_ThermalImage_set##Name##Settings(ThermalImage *img)                                          \
    {                                                                                                     \
        if (handle_ok(img, "ThermalImage")) { img->mode = MODE; acs_ok(); }                               \
    }
MODE_SETTINGS(TemperatureLinear, MODE_TEMPERATURE_LINEAR)
MODE_SETTINGS(HistogramEqualization, MODE_HISTOGRAM)
MODE_SETTINGS(SignalLinear, MODE_SIGNAL_LINEAR)

#define SETTINGS(Name, Type, field, MODE)                                                                 \
    Type ACS_ThermalImage_get##Name##Settings(ThermalImage *img)                                          \
    {                                                                                                     \
        return handle_ok(img, "ThermalImage") ? (acs_ok(), img->field) : (Type){ 0 };                     \
    }                                                                                                     \
    void ACS_ThermalImage_set##Name##Settings(ThermalImage *img, const Type *settings)                    \
    {                                                                                                     \
        if (!handle_ok(img, "ThermalImage")) return;                                                      \
        img->field = settings ? *settings : field##Default;                                               \
        img->field.mode = img->mode = MODE;                                                               \
        acs_ok();                                                                                         \
    }
SETTINGS(PlateauHistogramEq, PlateauSettings, plateau, MODE_PLATEAU)
SETTINGS(Dde, DdeSettings, dde, MODE_DDE)
SETTINGS(Entropy, DdeSettings, entropy, MODE_ENTROPY)
SETTINGS(Ade, AdeSettings, ade, MODE_ADE)
SETTINGS(Fsx, FsxSettings, fsx, MODE_FSX)

/* ---- camera information: the stand-in camera's plain values ---- */

typedef struct { char model[32], serial[32], article[48]; int32_t unit; } ImageCameraInformation;

ImageCameraInformation *ACS_ThermalImage_getCameraInformation(ThermalImage *img)
{
    if (!handle_ok(img, "ThermalImage")) return NULL;
    ImageCameraInformation *info = handle_new("ImageCameraInformation", sizeof(ImageCameraInformation));
    snprintf(info->model, sizeof info->model, "%s", device()->model);
    snprintf(info->serial, sizeof info->serial, "%s", device()->serial);
    snprintf(info->article, sizeof info->article, "ART-%s", device()->model);
    info->unit = img->unit;
    acs_ok();
    return info;
}

void ACS_Image_CameraInformation_free(ImageCameraInformation *info) { handle_free(info, "ImageCameraInformation"); }

#define INFO_GETTER(Type, Name, expression)                                                      \
    Type ACS_Image_CameraInformation_get##Name(ImageCameraInformation *info)                     \
    {                                                                                            \
        if (!handle_ok(info, "ImageCameraInformation")) return (Type){ 0 };                      \
        acs_ok();                                                                                \
        return expression;                                                                       \
    }
INFO_GETTER(const char *, ModelName, info->model)
INFO_GETTER(const char *, SerialNumber, info->serial)
INFO_GETTER(const char *, ArticleNumber, info->article)
INFO_GETTER(const char *, Filter, "")
INFO_GETTER(const char *, Lens, "4.5 mm")
INFO_GETTER(const char *, LensSerialNumber, "")
INFO_GETTER(const char *, ProgramVersion, "1.0.0")
INFO_GETTER(const char *, CalibrationTitle, "-20 to 650 °C")
INFO_GETTER(const char *, ArcFileVersion, "1")
INFO_GETTER(const char *, ArcDateTime, "2026-01-01 00:00:00")
INFO_GETTER(const char *, ArcSignature, "stand-in")
INFO_GETTER(const char *, CountryCode, "")
INFO_GETTER(ThermalValue, RangeMin, value_of(253.15, info->unit))
INFO_GETTER(ThermalValue, RangeMax, value_of(923.15, info->unit))
INFO_GETTER(uint16_t, HorizontalFoV, 51)
INFO_GETTER(float, FocalLength, 4.5f)

/* ---- voice annotation: the stand-in's images carry none ---- */

typedef struct { uint8_t none; } VoiceAnnotation;

VoiceAnnotation *ACS_ThermalImage_getVoiceAnnotation(ThermalImage *img)
{
    if (!handle_ok(img, "ThermalImage")) return NULL;
    acs_ok();
    return handle_new("VoiceAnnotation", sizeof(VoiceAnnotation));
}

void ACS_VoiceAnnotation_free(VoiceAnnotation *v) { handle_free(v, "VoiceAnnotation"); }
int32_t ACS_VoiceAnnotation_format(VoiceAnnotation *v) { return handle_ok(v, "VoiceAnnotation") ? (acs_ok(), 0 /* Unknown */) : 0; }
size_t ACS_VoiceAnnotation_dataSize(VoiceAnnotation *v) { return handle_ok(v, "VoiceAnnotation") ? (acs_ok(), 0) : 0; }
const uint8_t *ACS_VoiceAnnotation_data(VoiceAnnotation *v) { return handle_ok(v, "VoiceAnnotation") ? (acs_ok(), &v->none) : NULL; }

/* ---- colorizer and renderer (one object): the scale range maps to black..white ---- */

struct Colorizer {
    ThermalImage *image;
    bool autoScale, renderScale;
    int32_t colorSpace;
    ImageBuffer *output, *scaleImage;
};

Colorizer *colorizer_new(ThermalImage *image)
{
    Colorizer *c = handle_new("Colorizer", sizeof(Colorizer));
    c->image = image;
    c->autoScale = true;
    c->colorSpace = SPACE_RGB;
    c->output = buffer_new();
    c->scaleImage = buffer_new();
    return c;
}

void colorizer_free(Colorizer *c)
{
    if (!handle_ok(c, "Colorizer")) return;
    ACS_ImageBuffer_free(c->output);
    ACS_ImageBuffer_free(c->scaleImage);
    handle_free(c, "Colorizer");
}

typedef struct { Colorizer *colorizer; } ImageColorizer;

ImageColorizer *ACS_ImageColorizer_alloc(ThermalImage *img)
{
    if (!handle_ok(img, "ThermalImage")) return NULL;
    ImageColorizer *ic = handle_new("ImageColorizer", sizeof(ImageColorizer));
    ic->colorizer = colorizer_new(img);
    acs_ok();
    return ic;
}

Colorizer *ACS_ImageColorizer_asColorizer(ImageColorizer *ic) { return handle_ok(ic, "ImageColorizer") ? (acs_ok(), ic->colorizer) : NULL; }

void ACS_ImageColorizer_free(ImageColorizer *ic)
{
    if (handle_ok(ic, "ImageColorizer")) colorizer_free(ic->colorizer);
    handle_free(ic, "ImageColorizer");
}

/* Auto scale spans the pixels; otherwise the image's scale is used. */
static bool scale_range(Colorizer *c, double *min, double *max)
{
    if (!handle_ok(c, "Colorizer") || !handle_ok(c->image, "ThermalImage")) return false;
    if (!c->image->width) { acs_fail(ERR_COULD_NOT_RENDER, "the image has no pixels"); return false; }
    if (c->autoScale) pixel_range(c->image, min, max);
    else *min = c->image->scale->min, *max = c->image->scale->max;
    return true;
}

#define COLORIZER_FLAG(Name, field)                                                                      \
    bool ACS_Colorizer_is##Name(Colorizer *c) { return handle_ok(c, "Colorizer") ? (acs_ok(), c->field) : false; } \
    void ACS_Colorizer_set##Name(Colorizer *c, bool on) { if (handle_ok(c, "Colorizer")) { c->field = on; acs_ok(); } }
COLORIZER_FLAG(AutoScale, autoScale)
COLORIZER_FLAG(RenderScale, renderScale)

TemperatureRange ACS_Colorizer_getScaleRange(Colorizer *c)
{
    double min, max;
    if (!scale_range(c, &min, &max)) return (TemperatureRange){ { 0 }, { 0 } };
    acs_ok();
    return (TemperatureRange){ value_of(min, c->image->unit), value_of(max, c->image->unit) };
}

ImageBuffer *ACS_Colorizer_getScaleImage(Colorizer *c) { return handle_ok(c, "Colorizer") ? (acs_ok(), c->scaleImage) : NULL; }
Colorizer *ACS_Colorizer_asRenderer(Colorizer *c) { return handle_ok(c, "Colorizer") ? (acs_ok(), c) : NULL; }

void ACS_Renderer_setOutputColorSpace(Colorizer *c, int32_t colorSpace)
{
    if (!handle_ok(c, "Colorizer")) return;
    if (colorSpace < SPACE_RGB || colorSpace > SPACE_BGRA) { acs_fail(ERR_UNKNOWN, "unknown color space %d", colorSpace); return; }
    c->colorSpace = colorSpace;
    acs_ok();
}

static void put_grey(ImageBuffer *b, int i, double fraction)
{
    uint8_t grey = fraction <= 0 ? 0 : fraction >= 1 ? 255 : (uint8_t)(fraction * 255 + 0.5);
    uint8_t *p = b->data + (size_t)i * b->bytesPerPixel;
    p[0] = p[1] = p[2] = grey;
    if (b->bytesPerPixel == 4) p[3] = 255;
}

/* Renders the image, and with render scale the scale: a 16x256 bar, white (max) at the top. */
void ACS_Renderer_update(Colorizer *c)
{
    double min, max;
    if (!scale_range(c, &min, &max)) return;
    ThermalImage *img = c->image;
    int bytes = c->colorSpace == SPACE_RGBA || c->colorSpace == SPACE_BGRA ? 4 : 3;
    int32_t type = bytes == 4 ? PIXEL_U8C4 : PIXEL_U8C3;
    buffer_shape(c->output, img->width, img->height, bytes, c->colorSpace, type);
    for (int i = 0; i < img->width * img->height; i++)
        put_grey(c->output, i, max > min ? (img->kelvin[i] - min) / (max - min) : 0);
    if (c->renderScale) {
        buffer_shape(c->scaleImage, 16, 256, bytes, c->colorSpace, type);
        for (int i = 0; i < 16 * 256; i++) put_grey(c->scaleImage, i, (255 - i / 16) / 255.0);
    }
    acs_ok();
}

ImageBuffer *ACS_Renderer_getImage(Colorizer *c) { return handle_ok(c, "Colorizer") ? (acs_ok(), c->output) : NULL; }
