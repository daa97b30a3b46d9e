/* Stand-in for the native camera library atlas_c_sdk (not the real library): declarations shared by
 * the stand-in's files. It emulates one camera in memory; layouts follow FenleRel's C# declarations. */
#ifndef ATLAS_STANDIN_H
#define ATLAS_STANDIN_H

#include <stdbool.h>
#include <stddef.h>
#include <stdint.h>
#include <time.h>

typedef struct { int32_t code; void *category; } ACS_Error;
typedef struct { double value; int32_t unit; int32_t state; } ThermalValue;
typedef struct { ThermalValue min, max; } TemperatureRange;
typedef struct { int32_t tm_sec, tm_min, tm_hour, tm_mday, tm_mon, tm_year, tm_wday, tm_yday, tm_isdst; } Tm;
typedef struct { int32_t min, max; uint8_t isAutoRange; int32_t rangeID; } FireCameraTemperatureRange;
typedef struct { int32_t x, y, width, height; } Rectangle;
typedef struct { int32_t x, y; } Point;
typedef struct { int32_t x, y, radius; } Circle;
typedef struct { int32_t coordinate, orientation; } Line;
typedef struct { char *chars; } ACS_String;

typedef void (*ACS_OnCompletion)(void *context);
typedef void (*ACS_OnError)(ACS_Error error, void *context);

/* Codes are FenleRel's ErrorCondition values. */
enum { ERR_OK = 0, ERR_CONNECTION_TIMEOUT = 1, ERR_INVALID_IDENTITY = 3, ERR_NOT_CONNECTED = 4, ERR_COULD_NOT_RENDER = 11,
       ERR_CANCELED = 12, ERR_INTERFACE_NOT_SUPPORTED = 13, ERR_ALREADY_SCANNING = 14, ERR_INVALID_IMAGE = 15,
       ERR_PROPERTY_NOT_SUPPORTED = 16, ERR_READONLY = 17, ERR_INVALID_PROPERTY_STATE = 21, ERR_IMAGE_WITHOUT_FRAMES = 29,
       ERR_INVALID_FILE_FORMAT = 30, ERR_INTERNAL = 33, ERR_UNKNOWN = 34, ERR_CONNECTION_REFUSED = 35 };
enum { LOG_OFF = 0, LOG_ERROR, LOG_WARN, LOG_INFO, LOG_DEBUG, LOG_TRACE };
enum { UNIT_CELSIUS = 0, UNIT_FAHRENHEIT, UNIT_KELVIN };
enum { IFACE_USB = 1, IFACE_NETWORK = 2, IFACE_EMULATOR = 8 };

/* Last error of the calling thread: acs_ok clears it, acs_fail sets it (and logs it). */
void acs_ok(void);
void acs_fail(int32_t code, const char *fmt, ...);
ACS_Error acs_error(int32_t code, const char *fmt, ...);
ACS_Error acs_last(void);
/* Reports the last error through onError and clears it: one callback per request. */
void acs_report(ACS_OnError onError, void *context);
void acs_log(int level, const char *fmt, ...);
/* Ends a command: onCompletion when it succeeded, else its error through onError. */
void acs_finish(bool ok, ACS_OnCompletion onCompletion, ACS_OnError onError, void *context);

/* Live handles: a freed or unknown handle is refused with an error; freeing leaves the last error as it was. */
void *handle_new(const char *kind, size_t size);
bool handle_ok(const void *handle, const char *kind);
bool handle_free(void *handle, const char *kind);

char *str_dup(const char *s);
double kelvin_in_unit(double kelvin, int32_t unit);
Tm tm_of(time_t t); /* UTC */
/* A whole file in memory (free it), or NULL when it cannot be read. */
char *file_read(const char *path, size_t *size);
ACS_String *acs_string(const char *s);
void ACS_String_free(ACS_String *s);

/* The emulated camera. */
typedef struct {
    char model[32];
    char serial[32];
    bool connected;
    bool up;
    void *remote; /* the camera's remote control, made on the first connection */
} Device;
Device *device(void);
bool device_connected(void); /* sets NotConnected when not */
bool remote_ok(const void *remote); /* a valid remote control of a connected camera */

/* The camera's file system is a local folder (ATLAS_STANDIN_STORAGE, else a folder under the temp
 * folder made for this process); camera paths are absolute ("/images/a.jpg"). camera_path mallocs. */
const char *camera_storage(void);
char *camera_path(const char *cameraPath);
#define CAMERA_IMAGE_FOLDER "/images"

/* Properties: one generic record per named setting of the emulated camera. */
typedef enum { P_INT, P_DOUBLE, P_BOOL, P_STRING, P_TM, P_THERMAL, P_TRANGE, P_FCRANGE, P_RECT, P_POINT,
               P_CIRCLE, P_LINE, P_PTR } PropType;
typedef union {
    int32_t i; double d; uint8_t b; ACS_String *s; Tm tm; ThermalValue tv; TemperatureRange tr;
    FireCameraTemperatureRange fr; Rectangle rect; Point pt; Circle circle; Line line; void *p;
} PropValue;
typedef struct Property {
    const char *name;
    PropType type;
    PropValue value, initial;
    bool readOnly;
    void *subscriber, *subscriberContext;
    void (*onChange)(struct Property *); /* called after a set */
    struct Property *next;
} Property;
/* Finds the camera's property of that name, creating it with its default on first use. */
Property *prop(const char *name, PropType type, PropValue initial);
Property *prop_int(const char *name, int32_t initial);
Property *prop_double(const char *name, double initial);
Property *prop_bool(const char *name, bool initial);
Property *prop_string(const char *name, const char *initial);
void prop_set(Property *p, PropValue v); /* stores and notifies the subscriber */
void props_reset(void);                  /* factory defaults */

/* The stand-in's thermal image files (thermal_file.c): ASCII PGM "P2", values in hundredths of a kelvin.
 * read allocates *kelvin (free it); both set the last error on failure. */
bool thermal_file_read(const char *path, int *width, int *height, double **kelvin);
bool thermal_file_write(const char *path, int width, int height, const double *kelvin);
/* Reads one P2 image from memory; *used counts its bytes and the blanks and comments after it. */
bool thermal_memory_read(const char *name, const char *data, size_t size, size_t *used, int *width, int *height,
                         double **kelvin);

/* Thermal images and colorizers (image.c), shared with the sequence player and the streams. */
typedef struct ThermalImage ThermalImage;
typedef struct Colorizer Colorizer;
ThermalImage *ACS_ThermalImage_alloc(void);
void image_set(ThermalImage *image, int width, int height, double *kelvin, const char *path); /* takes kelvin */
Colorizer *colorizer_new(ThermalImage *image);
void colorizer_free(Colorizer *colorizer);

#endif
