/* Stand-in for the native camera library atlas_c_sdk (not the real library): the emulated camera's
 * focus, scale and image parameters, and the scene it looks at. Autofocus focuses on the object
 * distance; each start of a focus move steps the distance by the speed; auto adjust fits the scale to
 * the scene. */
#include "atlas.h"

#define SCENE_MIN_K 293.15 /* the scene: a left to right gradient from 20 to 120 °C */
#define SCENE_MAX_K 393.15
#define FOCUS_STEP 0.01 /* metres per unit of speed */

double scene_kelvin(int x, int y, int width, int height)
{
    (void)y, (void)height;
    return SCENE_MIN_K + (SCENE_MAX_K - SCENE_MIN_K) * x / (width > 1 ? width - 1 : 1);
}

static ThermalValue celsius(double value) { return (ThermalValue){ value, UNIT_CELSIUS, 1 /* Ok */ }; }

static void *thermal(void *remote, const char *name, double initialCelsius)
{
    return remote_ok(remote) ? prop(name, P_THERMAL, (PropValue){ .tv = celsius(initialCelsius) }) : NULL;
}

/* ---- image parameters ---- */

void *ACS_Remote_ImageParameters_emissivity(void *remote) { return remote_ok(remote) ? prop_double("imageParameters.emissivity", 0.95) : NULL; }
void *ACS_Remote_ImageParameters_distance(void *remote) { return remote_ok(remote) ? prop_double("imageParameters.distance", 1.0) : NULL; }
void *ACS_Remote_ImageParameters_transmission(void *remote) { return remote_ok(remote) ? prop_double("imageParameters.transmission", 1.0) : NULL; }
void *ACS_Remote_ImageParameters_externalOpticsTransmission(void *remote) { return remote_ok(remote) ? prop_double("imageParameters.externalOpticsTransmission", 1.0) : NULL; }
void *ACS_Remote_ImageParameters_relativeHumidity(void *remote) { return remote_ok(remote) ? prop_double("imageParameters.relativeHumidity", 0.5) : NULL; }
void *ACS_Remote_ImageParameters_reflectedTemperature(void *remote) { return thermal(remote, "imageParameters.reflectedTemperature", 20.0); }
void *ACS_Remote_ImageParameters_atmosphericTemperature(void *remote) { return thermal(remote, "imageParameters.atmosphericTemperature", 20.0); }
void *ACS_Remote_ImageParameters_externalOpticsTemperature(void *remote) { return thermal(remote, "imageParameters.externalOpticsTemperature", 20.0); }

/* ---- scale ---- */

void *ACS_Remote_Scale_min(void *remote) { return thermal(remote, "scale.min", SCENE_MIN_K - 273.15); }
void *ACS_Remote_Scale_max(void *remote) { return thermal(remote, "scale.max", SCENE_MAX_K - 273.15); }
void *ACS_Remote_Scale_active(void *remote) { return remote_ok(remote) ? prop_bool("scale.active", true) : NULL; }

void *ACS_Remote_Scale_range(void *remote)
{
    TemperatureRange range = { celsius(-20.0), celsius(650.0) };
    return remote_ok(remote) ? prop("scale.range", P_TRANGE, (PropValue){ .tr = range }) : NULL;
}

static void fit_scene(Property *autoAdjust)
{
    if (!autoAdjust->value.b) return;
    void *remote = device()->remote;
    prop_set(ACS_Remote_Scale_min(remote), (PropValue){ .tv = celsius(SCENE_MIN_K - 273.15) });
    prop_set(ACS_Remote_Scale_max(remote), (PropValue){ .tv = celsius(SCENE_MAX_K - 273.15) });
}

void *ACS_Remote_Scale_autoAdjust(void *remote)
{
    if (!remote_ok(remote)) return NULL;
    Property *p = prop_bool("scale.autoAdjust", true);
    p->onChange = fit_scene;
    return p;
}

/* ---- focus ---- */

void *ACS_Remote_Focus_distance(void *remote) { return remote_ok(remote) ? prop_double("focus.distance", 2.0) : NULL; }
void *ACS_Remote_Focus_position(void *remote) { return remote_ok(remote) ? prop_int("focus.position", 500) : NULL; }
void *ACS_Remote_Focus_calculationMethod(void *remote) { return remote_ok(remote) ? prop_int("focus.calculationMethod", 0) : NULL; }

void ACS_Remote_Focus_autofocus_executeSync(void *remote)
{
    if (!remote_ok(remote)) return;
    Property *object = ACS_Remote_ImageParameters_distance(remote);
    prop_set(ACS_Remote_Focus_distance(remote), object->value);
}

static void focus_move(void *remote, int direction, uint32_t speed)
{
    if (!remote_ok(remote)) return;
    Property *distance = ACS_Remote_Focus_distance(remote);
    double d = distance->value.d + direction * FOCUS_STEP * speed;
    prop_set(distance, (PropValue){ .d = d < 0 ? 0 : d });
}

void ACS_Remote_Focus_distanceStartIncrease_executeSync(void *remote, uint32_t speed) { focus_move(remote, 1, speed); }
void ACS_Remote_Focus_distanceStartDecrease_executeSync(void *remote, uint32_t speed) { focus_move(remote, -1, speed); }
void ACS_Remote_Focus_distanceStop_executeSync(void *remote) { remote_ok(remote); }

void ACS_Remote_Focus_autofocus_execute(void *remote, ACS_OnCompletion onDone, ACS_OnError onError, void *c)
{
    ACS_Remote_Focus_autofocus_executeSync(remote);
    acs_finish(acs_last().code == 0, onDone, onError, c);
}

void ACS_Remote_Focus_distanceStartIncrease_execute(void *remote, ACS_OnCompletion onDone, ACS_OnError onError, void *c,
                                                    uint32_t speed)
{
    ACS_Remote_Focus_distanceStartIncrease_executeSync(remote, speed);
    acs_finish(acs_last().code == 0, onDone, onError, c);
}

void ACS_Remote_Focus_distanceStartDecrease_execute(void *remote, ACS_OnCompletion onDone, ACS_OnError onError, void *c,
                                                    uint32_t speed)
{
    ACS_Remote_Focus_distanceStartDecrease_executeSync(remote, speed);
    acs_finish(acs_last().code == 0, onDone, onError, c);
}

void ACS_Remote_Focus_distanceStop_execute(void *remote, ACS_OnCompletion onDone, ACS_OnError onError, void *c)
{
    ACS_Remote_Focus_distanceStop_executeSync(remote);
    acs_finish(acs_last().code == 0, onDone, onError, c);
}
