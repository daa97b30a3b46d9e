/* Stand-in for the native camera library atlas_c_sdk (not the real library): the camera's settings as
 * generic property records. get/getSync/set/setSync/subscribe/unsubscribe work for every type; a set
 * notifies the subscriber; a factory reset restores the defaults. Callbacks fire before the call returns. */
#include "atlas.h"

#include <pthread.h>
#include <stdlib.h>
#include <string.h>

static Property *properties;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

Property *prop(const char *name, PropType type, PropValue initial)
{
    pthread_mutex_lock(&lock);
    Property *p = properties;
    while (p && strcmp(p->name, name) != 0) p = p->next;
    if (!p) {
        p = handle_new("Property", sizeof(Property));
        p->name = str_dup(name);
        p->type = type;
        p->initial = initial;
        if (type == P_STRING) p->initial.s = acs_string(initial.s->chars), p->value.s = acs_string(initial.s->chars);
        else p->value = initial;
        p->next = properties;
        properties = p;
    }
    pthread_mutex_unlock(&lock);
    acs_ok();
    return p;
}

Property *prop_int(const char *name, int32_t initial) { return prop(name, P_INT, (PropValue){ .i = initial }); }
Property *prop_double(const char *name, double initial) { return prop(name, P_DOUBLE, (PropValue){ .d = initial }); }
Property *prop_bool(const char *name, bool initial) { return prop(name, P_BOOL, (PropValue){ .b = initial }); }

Property *prop_string(const char *name, const char *initial)
{
    ACS_String s = { (char *)initial };
    return prop(name, P_STRING, (PropValue){ .s = &s });
}

static void notify(Property *p)
{
    if (!p->subscriber) return;
    switch (p->type) {
    case P_INT: ((void (*)(int32_t, void *))p->subscriber)(p->value.i, p->subscriberContext); break;
    case P_DOUBLE: ((void (*)(double, void *))p->subscriber)(p->value.d, p->subscriberContext); break;
    case P_BOOL: ((void (*)(uint8_t, void *))p->subscriber)(p->value.b, p->subscriberContext); break;
    case P_STRING: ((void (*)(ACS_String *, void *))p->subscriber)(p->value.s, p->subscriberContext); break;
    case P_TM: ((void (*)(Tm, void *))p->subscriber)(p->value.tm, p->subscriberContext); break;
    case P_THERMAL: ((void (*)(ThermalValue, void *))p->subscriber)(p->value.tv, p->subscriberContext); break;
    case P_TRANGE: ((void (*)(TemperatureRange, void *))p->subscriber)(p->value.tr, p->subscriberContext); break;
    case P_FCRANGE: ((void (*)(FireCameraTemperatureRange, void *))p->subscriber)(p->value.fr, p->subscriberContext); break;
    case P_RECT: ((void (*)(Rectangle, void *))p->subscriber)(p->value.rect, p->subscriberContext); break;
    case P_POINT: ((void (*)(Point, void *))p->subscriber)(p->value.pt, p->subscriberContext); break;
    case P_CIRCLE: ((void (*)(Circle, void *))p->subscriber)(p->value.circle, p->subscriberContext); break;
    case P_LINE: ((void (*)(Line, void *))p->subscriber)(p->value.line, p->subscriberContext); break;
    case P_PTR: ((void (*)(void *, void *))p->subscriber)(p->value.p, p->subscriberContext); break;
    }
}

void prop_set(Property *p, PropValue v)
{
    if (p->type == P_STRING) {
        ACS_String *old = p->value.s;
        p->value.s = acs_string(v.s ? v.s->chars : "");
        ACS_String_free(old);
    } else {
        p->value = v;
    }
    if (p->onChange) p->onChange(p);
    acs_ok();
    notify(p);
    acs_ok();
}

void props_reset(void)
{
    for (Property *p = properties; p; p = p->next)
        if (!p->readOnly) prop_set(p, p->initial);
}

/* A property can be used while its camera is connected and the handle is a live property of its type. */
static bool usable(Property *p, PropType type, bool writing)
{
    if (!handle_ok(p, "Property")) return false;
    if (p->type != type) { acs_fail(ERR_PROPERTY_NOT_SUPPORTED, "property %s has another type", p->name); return false; }
    if (!device_connected()) return false;
    if (writing && p->readOnly) { acs_fail(ERR_READONLY, "property %s is read-only", p->name); return false; }
    acs_ok();
    return true;
}

#define PROPERTY_FUNCTIONS(Name, CType, field, TYPE)                                                          \
    CType ACS_Property_##Name##_getSync(Property *p)                                                          \
    {                                                                                                         \
        CType none = { 0 };                                                                                   \
        return usable(p, TYPE, false) ? p->value.field : none;                                                \
    }                                                                                                         \
    void ACS_Property_##Name##_get(Property *p, void (*onReceived)(CType, void *), ACS_OnError onError, void *c) \
    {                                                                                                         \
        if (usable(p, TYPE, false)) onReceived(p->value.field, c);                                           \
        else acs_report(onError, c);                                                                          \
    }                                                                                                         \
    void ACS_Property_##Name##_setSync(Property *p, CType v)                                                  \
    {                                                                                                         \
        if (usable(p, TYPE, true)) prop_set(p, (PropValue){ .field = v });                                   \
    }                                                                                                         \
    void ACS_Property_##Name##_set(Property *p, CType v, ACS_OnCompletion onDone, ACS_OnError onError, void *c) \
    {                                                                                                         \
        if (!usable(p, TYPE, true)) { acs_report(onError, c); return; }                                      \
        prop_set(p, (PropValue){ .field = v });                                                              \
        onDone(c);                                                                                            \
    }                                                                                                         \
    void ACS_Property_##Name##_subscribe(Property *p, void (*onReceived)(CType, void *), void *c)              \
    {                                                                                                         \
        if (!usable(p, TYPE, false)) return;                                                                  \
        p->subscriber = (void *)onReceived;                                                                   \
        p->subscriberContext = c;                                                                             \
    }                                                                                                         \
    void ACS_Property_##Name##_unsubscribe(Property *p)                                                       \
    {                                                                                                         \
        if (handle_ok(p, "Property")) { p->subscriber = NULL; acs_ok(); }                                    \
    }

PROPERTY_FUNCTIONS(Int, int32_t, i, P_INT)
PROPERTY_FUNCTIONS(Double, double, d, P_DOUBLE)
PROPERTY_FUNCTIONS(Bool, uint8_t, b, P_BOOL)
PROPERTY_FUNCTIONS(Tm, Tm, tm, P_TM)
PROPERTY_FUNCTIONS(ThermalValue, ThermalValue, tv, P_THERMAL)
PROPERTY_FUNCTIONS(TemperatureRange, TemperatureRange, tr, P_TRANGE)
PROPERTY_FUNCTIONS(Legacy_FireCameraTemperatureRange, FireCameraTemperatureRange, fr, P_FCRANGE)
PROPERTY_FUNCTIONS(Rectangle, Rectangle, rect, P_RECT)
PROPERTY_FUNCTIONS(Point, Point, pt, P_POINT)
PROPERTY_FUNCTIONS(Circle, Circle, circle, P_CIRCLE)
PROPERTY_FUNCTIONS(Line, Line, line, P_LINE)
/* Strings: the value handed out stays owned by the property. */
PROPERTY_FUNCTIONS(String, ACS_String *, s, P_STRING)
/* Objects held by reference (camera information, file references, lists): owned by the property. */
PROPERTY_FUNCTIONS(CameraInformation, void *, p, P_PTR)
PROPERTY_FUNCTIONS(FileReference, void *, p, P_PTR)
PROPERTY_FUNCTIONS(Legacy_ListFireCameraMode, void *, p, P_PTR)
PROPERTY_FUNCTIONS(Legacy_ListFireCameraTriggerBehaviour, void *, p, P_PTR)
PROPERTY_FUNCTIONS(Legacy_ListFireCameraTemperatureRange, void *, p, P_PTR)
PROPERTY_FUNCTIONS(ListTemperatureRange, void *, p, P_PTR)

void ACS_Property_String_setChars(Property *p, const char *chars, ACS_OnCompletion onDone, ACS_OnError onError, void *c)
{
    ACS_String s = { (char *)chars };
    ACS_Property_String_set(p, &s, onDone, onError, c);
}

void ACS_Property_String_setSyncChars(Property *p, const char *chars)
{
    ACS_String s = { (char *)chars };
    ACS_Property_String_setSync(p, &s);
}
