/* Stand-in for the native camera library atlas_c_sdk (not the real library): errors, strings, byte
 * buffers, handles, logger, version and temperature values. */
#include "atlas.h"

#include <pthread.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

/* ---- errors: the category of an error points at its message, kept for the process's life ---- */

typedef struct Message { struct Message *next; char text[]; } Message;
static Message *messages;
static __thread ACS_Error lastError;

static void *intern(const char *text)
{
    pthread_mutex_lock(&lock);
    Message *m = messages;
    while (m && strcmp(m->text, text) != 0) m = m->next;
    if (!m) {
        m = malloc(sizeof(Message) + strlen(text) + 1);
        strcpy(m->text, text);
        m->next = messages;
        messages = m;
    }
    pthread_mutex_unlock(&lock);
    return m->text;
}

static ACS_Error make_error(int32_t code, const char *fmt, va_list args)
{
    char text[512];
    vsnprintf(text, sizeof text, fmt, args);
    return (ACS_Error){ code, intern(text) };
}

ACS_Error acs_error(int32_t code, const char *fmt, ...)
{
    va_list args;
    va_start(args, fmt);
    ACS_Error e = make_error(code, fmt, args);
    va_end(args);
    return e;
}

void acs_ok(void) { lastError = (ACS_Error){ 0, NULL }; }

void acs_fail(int32_t code, const char *fmt, ...)
{
    va_list args;
    va_start(args, fmt);
    lastError = make_error(code, fmt, args);
    va_end(args);
    acs_log(LOG_ERROR, "%s", (const char *)lastError.category);
}

ACS_Error acs_last(void) { return lastError; }

void acs_finish(bool ok, ACS_OnCompletion onCompletion, ACS_OnError onError, void *context)
{
    if (!ok) { acs_report(onError, context); return; }
    acs_ok();
    onCompletion(context);
}

void acs_report(ACS_OnError onError, void *context)
{
    ACS_Error e = lastError;
    acs_ok();
    if (onError) onError(e, context);
}

ACS_Error ACS_getLastError(void) { return lastError; }
int ACS_getLastErrorCode(void) { return lastError.code; }
void *ACS_getLastErrorCategory(void) { return lastError.category; }
int ACS_getErrorCondition(ACS_Error e) { return e.code; }

/* Reading a message succeeds, so it clears the last error as every succeeding call does. */
ACS_String *ACS_getErrorMessage(ACS_Error e)
{
    acs_ok();
    return acs_string(e.code == 0 ? "" : e.category ? (const char *)e.category : "Unknown error");
}

ACS_String *ACS_getLastErrorMessage(ACS_Error e) { return ACS_getErrorMessage(e); }

/* ---- live handles ---- */

typedef struct Handle { struct Handle *next; const char *kind; void *object; } Handle;
static Handle *handles;

void *handle_new(const char *kind, size_t size)
{
    Handle *h = malloc(sizeof(Handle));
    h->kind = kind;
    h->object = calloc(1, size);
    pthread_mutex_lock(&lock);
    h->next = handles;
    handles = h;
    pthread_mutex_unlock(&lock);
    return h->object;
}

bool handle_ok(const void *object, const char *kind)
{
    pthread_mutex_lock(&lock);
    Handle *h = handles;
    while (h && !(h->object == object && strcmp(h->kind, kind) == 0)) h = h->next;
    pthread_mutex_unlock(&lock);
    if (!h) acs_fail(ERR_INVALID_PROPERTY_STATE, "%s: %s handle", kind, object ? "freed or unknown" : "null");
    return h != NULL;
}

bool handle_free(void *object, const char *kind)
{
    if (!handle_ok(object, kind)) return false;
    pthread_mutex_lock(&lock);
    Handle **p = &handles;
    while ((*p)->object != object) p = &(*p)->next;
    Handle *h = *p;
    *p = h->next;
    pthread_mutex_unlock(&lock);
    free(h->object);
    free(h);
    return true;
}

/* ---- strings and byte buffers ---- */

char *str_dup(const char *s)
{
    char *copy = malloc(strlen(s ? s : "") + 1);
    return strcpy(copy, s ? s : "");
}

Tm tm_of(time_t t)
{
    struct tm u;
    gmtime_r(&t, &u);
    return (Tm){ u.tm_sec, u.tm_min, u.tm_hour, u.tm_mday, u.tm_mon, u.tm_year, u.tm_wday, u.tm_yday, 0 };
}

char *file_read(const char *path, size_t *size)
{
    FILE *f = path ? fopen(path, "rb") : NULL;
    if (!f) return NULL;
    char *data = NULL, chunk[65536];
    *size = 0;
    for (size_t n; (n = fread(chunk, 1, sizeof chunk, f)) > 0; *size += n) {
        data = realloc(data, *size + n);
        memcpy(data + *size, chunk, n);
    }
    fclose(f);
    return data ? data : calloc(1, 1);
}

ACS_String *acs_string(const char *s)
{
    ACS_String *str = malloc(sizeof(ACS_String));
    str->chars = str_dup(s);
    return str;
}

ACS_String *ACS_String_createFrom(const char *chars) { acs_ok(); return acs_string(chars); }
/* Reading and freeing a result leave the last error as the call that made it set it. */
const char *ACS_String_get(ACS_String *s) { return s ? s->chars : NULL; }

void ACS_String_free(ACS_String *s)
{
    if (s) { free(s->chars); free(s); }
}

/* A native string is a path or text in the library's own encoding: UTF-8 here. */
ACS_String *ACS_NativeString_createFrom(const char *chars) { return ACS_String_createFrom(chars); }
const char *ACS_NativeString_get(ACS_String *s) { return ACS_String_get(s); }
void ACS_NativeString_free(ACS_String *s) { ACS_String_free(s); }

typedef struct { uint8_t *data; size_t size; } ByteBuffer;

ByteBuffer *ACS_ByteBuffer_createFrom(const uint8_t *data, size_t size)
{
    ByteBuffer *b = handle_new("ByteBuffer", sizeof(ByteBuffer));
    b->data = malloc(size ? size : 1);
    memcpy(b->data, data, size);
    b->size = size;
    acs_ok();
    return b;
}

uint8_t *ACS_ByteBuffer_getData(ByteBuffer *b) { return handle_ok(b, "ByteBuffer") ? (acs_ok(), b->data) : NULL; }
size_t ACS_ByteBuffer_getSize(ByteBuffer *b) { return handle_ok(b, "ByteBuffer") ? (acs_ok(), b->size) : 0; }

void ACS_ByteBuffer_free(ByteBuffer *b)
{
    if (handle_ok(b, "ByteBuffer")) free(b->data);
    handle_free(b, "ByteBuffer");
}

/* ---- logger ---- */

typedef void (*ACS_LogCallback)(const uint8_t *message, size_t length, void *context);
static int logLevel = LOG_WARN;
static ACS_LogCallback sink;
static void *sinkContext;

int ACS_Logger_getLevel(void) { acs_ok(); return logLevel; }
void ACS_Logger_setLevel(int level) { logLevel = level; acs_ok(); acs_log(LOG_INFO, "log level set to %d", level); }
void ACS_Logger_setSink(ACS_LogCallback callback, void *context) { sink = callback; sinkContext = context; acs_ok(); }

void acs_log(int level, const char *fmt, ...)
{
    if (!sink || level > logLevel || level == LOG_OFF) return;
    char text[600];
    va_list args;
    va_start(args, fmt);
    vsnprintf(text, sizeof text, fmt, args);
    va_end(args);
    sink((const uint8_t *)text, strlen(text), sinkContext);
}

/* ---- version ---- */

int ACS_Version_getMajor(void) { acs_ok(); return 1; }
int ACS_Version_getMinor(void) { acs_ok(); return 0; }
int ACS_Version_getPatch(void) { acs_ok(); return 0; }
const char *ACS_Version_getString(void) { acs_ok(); return "1.0.0 (stand-in)"; }
const char *ACS_Version_getCommitHash(void) { acs_ok(); return "stand-in"; }

/* ---- temperature values ---- */

static double to_kelvin(ThermalValue v)
{
    switch (v.unit) {
    case UNIT_CELSIUS: return v.value + 273.15;
    case UNIT_FAHRENHEIT: return (v.value - 32.0) * 5.0 / 9.0 + 273.15;
    default: return v.value;
    }
}

double kelvin_in_unit(double k, int32_t unit)
{
    return unit == UNIT_CELSIUS ? k - 273.15 : unit == UNIT_FAHRENHEIT ? (k - 273.15) * 9.0 / 5.0 + 32.0 : k;
}

static ThermalValue convert(ThermalValue v, int32_t unit)
{
    if (v.unit < UNIT_CELSIUS || v.unit > UNIT_KELVIN) {
        acs_fail(ERR_UNKNOWN, "unknown temperature unit %d", v.unit);
        return v;
    }
    v.value = kelvin_in_unit(to_kelvin(v), unit);
    v.unit = unit;
    acs_ok();
    return v;
}

ThermalValue ACS_ThermalValue_asCelsius(ThermalValue v) { return convert(v, UNIT_CELSIUS); }
ThermalValue ACS_ThermalValue_asFahrenheit(ThermalValue v) { return convert(v, UNIT_FAHRENHEIT); }
ThermalValue ACS_ThermalValue_asKelvin(ThermalValue v) { return convert(v, UNIT_KELVIN); }

ACS_String *ACS_ThermalValue_format(ThermalValue v)
{
    static const char *units[] = { "°C", "°F", "K" };
    char text[64];
    if (v.unit < UNIT_CELSIUS || v.unit > UNIT_KELVIN) {
        acs_fail(ERR_UNKNOWN, "unknown temperature unit %d", v.unit);
        return NULL;
    }
    snprintf(text, sizeof text, "%.1f %s", v.value, units[v.unit]);
    acs_ok();
    return acs_string(text);
}
