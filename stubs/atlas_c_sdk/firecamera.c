/* Stand-in for the native camera library atlas_c_sdk (not the real library): the fire camera's UI
 * settings, its modes (visibility, availability, temperature ranges) and the user boot logo's file
 * reference. Every setting is a property, so a factory reset restores the model's defaults. */
#include "atlas.h"

#include <stdio.h>
#include <string.h>

enum { NFPA, NFPA_BW, FIRE, SEARCH_RESCUE, HEAT_DETECT, COLD_DETECT, INSPECT, CUSTOM, MODES };
enum { TRIGGER_NOT_AVAILABLE = 8, INDICATOR_TEMPERATURE_BAR = 1 };
enum { RANGE_LOW_GAIN = 2, RANGE_AUTO_GAIN = 5, LOCATION_ACTIVE = 1 };
/* Named as the configurator reads the boot logo back after importing it into a folder. */
#define BOOT_LOGO_PATH "/system/ImportImage.jpg"

void *ACS_FileReference_alloc(int32_t location, const char *path); /* importer.c */

/* Per model: the modes it has and those shown at first (a bit per mode), the trigger behaviours it
 * offers (a bit per behaviour; NotAvailable is never offered). Every model has NFPA B/W, the mode the
 * program takes the gain setting from; every model starts in NFPA mode, in Celsius, with the
 * temperature bar (the program expects nothing model-specific there). */
#define M(mode) (1u << (mode))
#define ALL 0xFFu
#define BASIC (M(NFPA) | M(NFPA_BW) | M(FIRE) | M(SEARCH_RESCUE))
#define DETECT (BASIC | M(HEAT_DETECT) | M(COLD_DETECT))
static const struct Model { const char *name; uint32_t modes, visible, triggers; } models[] = {
    { "K65", DETECT, BASIC, 0x7F },
    { "K45", M(NFPA) | M(NFPA_BW), M(NFPA) | M(NFPA_BW), 0x07 },
    { "K55", BASIC, BASIC, 0x7F },
    { "K85", ALL, DETECT, 0x7F },
    { "K130", ALL, DETECT, 0x7F },
    { "K100", ALL, ALL, 0 },
    { "FR_K45_75", M(NFPA) | M(NFPA_BW) | M(FIRE), M(NFPA) | M(FIRE), 0x07 },
};

/* Ranges: every mode has the auto gain range; the high temperature modes (NFPA B/W, Fire) also a low gain one. */
static const FireCameraTemperatureRange autoGain = { -20, 650, 1, RANGE_AUTO_GAIN }, lowGain = { 0, 650, 0, RANGE_LOW_GAIN };

typedef struct { size_t size; int32_t items[9]; } IntList;
typedef struct { size_t size; FireCameraTemperatureRange items[2]; } RangeList;
typedef struct { Property *visible, *available, *range, *availableRanges; } ModeControl;

static ModeControl *modes[MODES];
static Property *visibleModes, *currentMode, *changeMode, *triggerBehaviour, *availableTriggers, *userBootLogo;

static const struct Model *model(void)
{
    for (size_t i = 0; i < sizeof models / sizeof models[0]; i++)
        if (strcmp(models[i].name, device()->model) == 0) return &models[i];
    return &models[0];
}

/* Lists and the boot logo reference are objects owned by their read-only property. */
static Property *object_property(const char *name, void *object)
{
    Property *p = prop(name, P_PTR, (PropValue){ .p = object });
    p->readOnly = true;
    return p;
}

/* The visible modes list follows each mode's visible setting. */
static void update_visible_modes(Property *changed)
{
    (void)changed;
    IntList *list = visibleModes->value.p;
    list->size = 0;
    for (int m = 0; m < MODES; m++)
        if (modes[m]->visible->value.b) list->items[list->size++] = m;
}

static void current_mode_follows(Property *p) { prop_set(currentMode, p->value); }

static void setup(void)
{
    static const char *names[MODES] = { "nfpa", "nfpaBw", "fire", "searchRescue", "heatDetect", "coldDetect", "inspect", "custom" };
    const struct Model *mdl = model();
    char name[64];
    if (modes[0]) return;
    visibleModes = object_property("fire.visibleModes", handle_new("ListFireCameraMode", sizeof(IntList)));
    for (int m = 0; m < MODES; m++) {
        ModeControl *c = handle_new("FireCameraModeControl", sizeof(ModeControl));
        snprintf(name, sizeof name, "fire.%s.visible", names[m]);
        c->visible = prop_bool(name, mdl->visible & M(m));
        c->visible->onChange = update_visible_modes;
        snprintf(name, sizeof name, "fire.%s.available", names[m]);
        c->available = prop_bool(name, mdl->modes & M(m));
        c->available->readOnly = true;
        snprintf(name, sizeof name, "fire.%s.range", names[m]);
        c->range = prop(name, P_FCRANGE, (PropValue){ .fr = autoGain });
        RangeList *ranges = handle_new("ListFireCameraTemperatureRange", sizeof(RangeList));
        ranges->items[ranges->size++] = autoGain;
        if (m == NFPA_BW || m == FIRE) ranges->items[ranges->size++] = lowGain;
        snprintf(name, sizeof name, "fire.%s.availableRanges", names[m]);
        c->availableRanges = object_property(name, ranges);
        modes[m] = c;
    }
    update_visible_modes(NULL);
    currentMode = prop_int("fire.currentMode", NFPA);
    currentMode->readOnly = true;
    changeMode = prop_int("fire.changeMode", NFPA);
    changeMode->onChange = current_mode_follows;
    IntList *offered = handle_new("ListFireCameraTriggerBehaviour", sizeof(IntList));
    for (int t = 0; t < TRIGGER_NOT_AVAILABLE; t++)
        if (mdl->triggers & M(t)) offered->items[offered->size++] = t;
    availableTriggers = object_property("fire.availableTriggerBehaviours", offered);
    triggerBehaviour = prop_int("fire.triggerBehaviour", offered->size ? offered->items[0] : TRIGGER_NOT_AVAILABLE);
    userBootLogo = object_property("fire.userBootLogo", ACS_FileReference_alloc(LOCATION_ACTIVE, BOOT_LOGO_PATH));
}

/* Fire camera settings and modes of a connected camera. */
static bool fire(void *remote)
{
    if (!remote_ok(remote)) return false;
    setup();
    return true;
}

void *ACS_Legacy_Remote_FireCameraControl_temperatureUnit(void *remote)
{
    return fire(remote) ? prop_int("fire.temperatureUnit", UNIT_CELSIUS) : NULL;
}

void *ACS_Legacy_Remote_FireCameraControl_temperatureIndicator(void *remote)
{
    return fire(remote) ? prop_int("fire.temperatureIndicator", INDICATOR_TEMPERATURE_BAR) : NULL;
}

void *ACS_Legacy_Remote_FireCameraControl_timeDisplayFormat(void *remote)
{
    return fire(remote) ? prop_int("fire.timeDisplayFormat", 1 /* T24H */) : NULL;
}

void *ACS_Legacy_Remote_FireCameraControl_dateDisplayFormat(void *remote)
{
    return fire(remote) ? prop_string("fire.dateDisplayFormat", "yyyy-MM-dd") : NULL;
}

void *ACS_Legacy_Remote_FireCameraControl_hotSpotShape(void *remote)
{
    return fire(remote) ? prop_int("fire.hotSpotShape", 2 /* Crosshair */) : NULL;
}

void *ACS_Remote_FireCameraControl_CustomMode_isoAboveHighT(void *remote)
{
    return fire(remote) ? prop_double("fire.custom.isoAboveHighT", 300.0) : NULL;
}

void *ACS_Remote_FireCameraControl_CustomMode_isoLinkedHighT(void *remote)
{
    return fire(remote) ? prop_double("fire.custom.isoLinkedHighT", 200.0) : NULL;
}

void *ACS_Remote_FireCameraControl_CustomMode_isoLinkedLowT(void *remote)
{
    return fire(remote) ? prop_double("fire.custom.isoLinkedLowT", 100.0) : NULL;
}

void *ACS_Legacy_Remote_FireCameraControl_currentMode(void *remote) { return fire(remote) ? currentMode : NULL; }
void *ACS_Legacy_Remote_FireCameraControl_changeMode(void *remote) { return fire(remote) ? changeMode : NULL; }
void *ACS_Legacy_Remote_FireCameraControl_triggerBehaviour(void *remote) { return fire(remote) ? triggerBehaviour : NULL; }
void *ACS_Legacy_Remote_FireCameraControl_visibleModes(void *remote) { return fire(remote) ? visibleModes : NULL; }
void *ACS_Legacy_Remote_FireCameraControl_userBootLogo(void *remote) { return fire(remote) ? userBootLogo : NULL; }
void *ACS_Legacy_Remote_FireCameraControl_availableTriggerBehaviours(void *remote)
{
    return fire(remote) ? availableTriggers : NULL;
}

static ModeControl *mode_control(void *remote, int mode) { return fire(remote) ? modes[mode] : NULL; }

void *ACS_Legacy_Remote_FireCameraControl_getNfpa(void *remote) { return mode_control(remote, NFPA); }
void *ACS_Legacy_Remote_FireCameraControl_getNfpaBw(void *remote) { return mode_control(remote, NFPA_BW); }
void *ACS_Legacy_Remote_FireCameraControl_getFire(void *remote) { return mode_control(remote, FIRE); }
void *ACS_Legacy_Remote_FireCameraControl_getSearchRescue(void *remote) { return mode_control(remote, SEARCH_RESCUE); }
void *ACS_Legacy_Remote_FireCameraControl_getHeatDetect(void *remote) { return mode_control(remote, HEAT_DETECT); }
void *ACS_Legacy_Remote_FireCameraControl_getColdDetect(void *remote) { return mode_control(remote, COLD_DETECT); }
void *ACS_Legacy_Remote_FireCameraControl_getInspect(void *remote) { return mode_control(remote, INSPECT); }
void *ACS_Legacy_Remote_FireCameraControl_getCustom(void *remote) { return mode_control(remote, CUSTOM); }

#define MODE_PROPERTY(field) \
    void *ACS_Legacy_FireCameraModeControl_##field(ModeControl *c) { return handle_ok(c, "FireCameraModeControl") ? (acs_ok(), c->field) : NULL; }
MODE_PROPERTY(visible)
MODE_PROPERTY(available)
MODE_PROPERTY(range)
MODE_PROPERTY(availableRanges)

/* ---- the lists: read by index ---- */

#define LIST_FUNCTIONS(Name, ListType, ItemType)                                                         \
    size_t ACS_Legacy_##Name##_getSize(ListType *l) { return handle_ok(l, #Name) ? (acs_ok(), l->size) : 0; } \
    ItemType ACS_Legacy_##Name##_getItem(ListType *l, size_t i)                                          \
    {                                                                                                    \
        ItemType none = { 0 };                                                                           \
        if (!handle_ok(l, #Name)) return none;                                                           \
        if (i >= l->size) { acs_fail(ERR_INTERNAL, "index %zu out of range (%zu items)", i, l->size); return none; } \
        acs_ok();                                                                                        \
        return l->items[i];                                                                              \
    }
LIST_FUNCTIONS(ListFireCameraMode, IntList, int32_t)
LIST_FUNCTIONS(ListFireCameraTriggerBehaviour, IntList, int32_t)
LIST_FUNCTIONS(ListFireCameraTemperatureRange, RangeList, FireCameraTemperatureRange)
