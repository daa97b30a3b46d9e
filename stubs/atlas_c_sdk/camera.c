/* Stand-in for the native camera library atlas_c_sdk (not the real library): the one emulated camera,
 * its discovery, identities, connection, remote control, camera information, system and battery.
 * ATLAS_STANDIN_MODEL picks its model (default K65), ATLAS_STANDIN_SERIAL its serial number. */
#include "atlas.h"

#include <arpa/inet.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

#define CAMERA_ADDRESS "127.0.0.1"

static Device theDevice;

Device *device(void)
{
    if (!theDevice.model[0]) {
        const char *model = getenv("ATLAS_STANDIN_MODEL"), *serial = getenv("ATLAS_STANDIN_SERIAL");
        strncpy(theDevice.model, model && *model ? model : "K65", sizeof theDevice.model - 1);
        strncpy(theDevice.serial, serial && *serial ? serial : "75001234", sizeof theDevice.serial - 1);
        theDevice.up = true;
    }
    return &theDevice;
}

bool device_connected(void)
{
    if (device()->connected) return true;
    acs_fail(ERR_NOT_CONNECTED, "the camera is not connected");
    return false;
}

bool remote_ok(const void *remote)
{
    /* The camera's one remote control outlives its connections; it answers while connected. */
    if (!handle_ok(remote, "RemoteControl") || !device_connected()) return false;
    acs_ok();
    return true;
}

const char *camera_storage(void)
{
    static char root[512];
    if (!root[0]) {
        const char *configured = getenv("ATLAS_STANDIN_STORAGE"), *tmp = getenv("TMPDIR");
        if (configured && *configured) snprintf(root, sizeof root, "%s", configured);
        else snprintf(root, sizeof root, "%s/atlas-standin-%d", tmp && *tmp ? tmp : "/tmp", (int)getpid());
        mkdir(root, 0755);
        char images[600];
        snprintf(images, sizeof images, "%s%s", root, CAMERA_IMAGE_FOLDER);
        mkdir(images, 0755);
    }
    return root;
}

char *camera_path(const char *cameraPath)
{
    const char *root = camera_storage();
    char *path = malloc(strlen(root) + strlen(cameraPath ? cameraPath : "") + 2);
    sprintf(path, "%s%s%s", root, cameraPath && cameraPath[0] == '/' ? "" : "/", cameraPath ? cameraPath : "");
    return path;
}

/* ---- identities ---- */

typedef struct {
    uint32_t iface;
    char deviceId[32], ip[64];
} Identity;

static Identity *identity_new(uint32_t iface, const char *deviceId, const char *ip)
{
    Identity *id = handle_new("Identity", sizeof(Identity));
    id->iface = iface;
    strncpy(id->deviceId, deviceId, sizeof id->deviceId - 1);
    strncpy(id->ip, ip, sizeof id->ip - 1);
    return id;
}

Identity *ACS_Identity_fromIpAddress(const char *ip)
{
    unsigned char address[16];
    if (!ip || inet_pton(AF_INET, ip, address) != 1) {
        acs_fail(ERR_INVALID_IDENTITY, "not an IPv4 address: %s", ip ? ip : "(null)");
        return NULL;
    }
    acs_ok();
    return identity_new(IFACE_NETWORK, "", ip);
}

Identity *ACS_Identity_copy(Identity *id)
{
    if (!handle_ok(id, "Identity")) return NULL;
    Identity *copy = identity_new(id->iface, id->deviceId, id->ip);
    acs_ok();
    return copy;
}

void ACS_Identity_free(Identity *id) { handle_free(id, "Identity"); }

#define IDENTITY_GETTER(Type, name, expression) \
    Type ACS_Identity_##name(Identity *id) { if (!handle_ok(id, "Identity")) return 0; acs_ok(); return expression; }

static bool on_network(Identity *id) { return id->iface == IFACE_NETWORK; }

IDENTITY_GETTER(uint32_t, getCommunicationInterface, id->iface)
IDENTITY_GETTER(const char *, getDeviceId, id->deviceId)
IDENTITY_GETTER(const char *, getIpAddress, id->ip)
IDENTITY_GETTER(const char *, hosttarget, on_network(id) ? id->ip : id->deviceId)
IDENTITY_GETTER(const char *, macAddress, on_network(id) ? "02:00:00:00:00:01" : "")
IDENTITY_GETTER(const char *, subnetMask, on_network(id) ? "255.0.0.0" : "")
IDENTITY_GETTER(const char *, defaultGateway, on_network(id) ? CAMERA_ADDRESS : "")
IDENTITY_GETTER(int32_t, isDhcpEnabled, 0)
IDENTITY_GETTER(int32_t, isValid, on_network(id) ? id->ip[0] != 0 : id->deviceId[0] != 0)
IDENTITY_GETTER(const char *, adapterInfo_name, on_network(id) ? "lo" : "usb0")
IDENTITY_GETTER(int32_t, adapterInfo_isWireless, 0)
IDENTITY_GETTER(const char *, adapterInfo_macAddress, on_network(id) ? "00:00:00:00:00:00" : "")
IDENTITY_GETTER(const char *, adapterInfo_ipAddress, on_network(id) ? CAMERA_ADDRESS : "")
IDENTITY_GETTER(const char *, adapterInfo_mask, on_network(id) ? "255.0.0.0" : "")

/* ---- discovery: reports the camera on each interface asked for, then that the scan finished ---- */

typedef struct { bool scanning; } Discovery;
typedef struct { char displayName[80]; Identity *identity; } DiscoveredCamera;

Discovery *ACS_Discovery_alloc(void) { acs_ok(); return handle_new("Discovery", sizeof(Discovery)); }
void ACS_Discovery_free(Discovery *d) { handle_free(d, "Discovery"); }
bool ACS_Discovery_isScanning(Discovery *d) { return handle_ok(d, "Discovery") ? (acs_ok(), d->scanning) : false; }
void ACS_Discovery_stop(Discovery *d) { if (handle_ok(d, "Discovery")) { d->scanning = false; acs_ok(); } }

void ACS_Discovery_scan(Discovery *d, uint32_t interfaces, void (*found)(DiscoveredCamera *, void *),
                        void (*error)(uint32_t, ACS_Error, void *), void (*lost)(Identity *, void *),
                        void (*finished)(uint32_t, void *), void *context)
{
    (void)lost; /* the emulated camera never goes away */
    if (!handle_ok(d, "Discovery")) return;
    if (d->scanning) { acs_fail(ERR_ALREADY_SCANNING, "a scan is already running"); return; }
    d->scanning = true;
    static const uint32_t known[] = { IFACE_USB, IFACE_NETWORK, IFACE_EMULATOR };
    for (size_t i = 0; i < sizeof known / sizeof known[0] && d->scanning; i++) {
        if (!(interfaces & known[i])) continue;
        DiscoveredCamera camera;
        snprintf(camera.displayName, sizeof camera.displayName, "%s (%s)", device()->model, device()->serial);
        camera.identity = identity_new(known[i], device()->serial, known[i] == IFACE_NETWORK ? CAMERA_ADDRESS : "");
        acs_log(LOG_INFO, "discovered %s", camera.displayName);
        found(&camera, context);
        handle_free(camera.identity, "Identity");
        if (d->scanning) finished(known[i], context);
    }
    if (interfaces & ~(uint32_t)(IFACE_USB | IFACE_NETWORK | IFACE_EMULATOR))
        error(interfaces & ~(uint32_t)(IFACE_USB | IFACE_NETWORK | IFACE_EMULATOR),
              acs_error(ERR_INTERFACE_NOT_SUPPORTED, "interface not supported"), context);
    d->scanning = false;
    acs_ok();
}

const char *ACS_DiscoveredCamera_getDisplayName(DiscoveredCamera *c) { acs_ok(); return c->displayName; }
Identity *ACS_DiscoveredCamera_getIdentity(DiscoveredCamera *c) { acs_ok(); return c->identity; }

/* ---- connection ---- */

typedef void (*OnDisconnected)(ACS_Error error, void *context);
typedef struct { bool connected; OnDisconnected onDisconnected; void *context; } Camera;
typedef struct { int unused; } RemoteControl;

static Camera *client; /* the client connected to the emulated camera */

Camera *ACS_Camera_alloc(void) { acs_ok(); return handle_new("Camera", sizeof(Camera)); }

static void drop_link(Camera *c)
{
    c->connected = false;
    if (client == c) {
        client = NULL;
        device()->connected = false;
    }
}

void ACS_Camera_disconnect(Camera *c)
{
    if (!handle_ok(c, "Camera")) return;
    drop_link(c);
    acs_ok();
}

void ACS_Camera_free(Camera *c)
{
    if (handle_ok(c, "Camera")) drop_link(c);
    handle_free(c, "Camera");
}

static bool reaches_camera(Identity *id)
{
    if (id->iface == IFACE_NETWORK) return strcmp(id->ip, CAMERA_ADDRESS) == 0 || strcmp(id->ip, "localhost") == 0;
    return strcmp(id->deviceId, device()->serial) == 0;
}

ACS_Error ACS_Camera_connect(Camera *c, Identity *id, void *security, OnDisconnected onDisconnected, void *context,
                             void *parameters)
{
    (void)security, (void)parameters;
    if (!handle_ok(c, "Camera") || !handle_ok(id, "Identity")) return acs_last();
    if (!reaches_camera(id)) {
        acs_fail(ERR_CONNECTION_TIMEOUT, "no camera answers at %s", id->iface == IFACE_NETWORK ? id->ip : id->deviceId);
        return acs_last();
    }
    if (client && client != c) {
        acs_fail(ERR_CONNECTION_REFUSED, "the camera is connected to another client");
        return acs_last();
    }
    c->connected = true;
    c->onDisconnected = onDisconnected;
    c->context = context;
    client = c;
    device()->connected = true;
    if (!device()->remote) {
        device()->remote = handle_new("RemoteControl", sizeof(RemoteControl));
    }
    acs_log(LOG_INFO, "connected to %s %s", device()->model, device()->serial);
    acs_ok();
    return acs_last();
}

ACS_Error ACS_Camera_connect2(Camera *c, Identity *id, void *security, OnDisconnected onDisconnected, void *context,
                              void *parameters)
{
    return ACS_Camera_connect(c, id, security, onDisconnected, context, parameters);
}

bool ACS_Camera_isConnected(Camera *c) { return handle_ok(c, "Camera") ? (acs_ok(), c->connected) : false; }

void *ACS_Camera_getRemoteControl(Camera *c)
{
    if (!handle_ok(c, "Camera")) return NULL;
    acs_ok();
    return c->connected ? device()->remote : NULL; /* no remote control while not connected */
}

typedef struct { int32_t status; } AuthenticationResponse;

AuthenticationResponse ACS_Camera_authenticate(Camera *c, Identity *id, const char *certificatePath,
                                               const char *baseName, const char *commonName, int timeoutMs)
{
    (void)certificatePath, (void)baseName, (void)commonName, (void)timeoutMs;
    if (!handle_ok(c, "Camera") || !handle_ok(id, "Identity")) return (AuthenticationResponse){ 0 };
    if (!reaches_camera(id)) {
        acs_fail(ERR_CONNECTION_TIMEOUT, "no camera answers at %s", id->iface == IFACE_NETWORK ? id->ip : id->deviceId);
        return (AuthenticationResponse){ 0 };
    }
    acs_ok();
    return (AuthenticationResponse){ 1 /* Approved: the emulated camera trusts every client */ };
}

/* ---- camera information ---- */

typedef struct {
    char name[40], displayName[80], description[80], serial[32], osImageKit[40], swCombination[40], article[40],
        date[16], firmware[40], confKit[40], model[32], hwType[40];
    int32_t width, height;
} CameraInformation;

void *ACS_Remote_cameraInformation(void *remote)
{
    if (!remote_ok(remote)) return NULL;
    Property *p = prop("cameraInformation", P_PTR, (PropValue){ .p = NULL });
    if (!p->value.p) {
        Device *d = device();
        CameraInformation *info = calloc(1, sizeof(CameraInformation));
        snprintf(info->name, sizeof info->name, "%s", d->model);
        snprintf(info->displayName, sizeof info->displayName, "%s (%s)", d->model, d->serial);
        snprintf(info->description, sizeof info->description, "Emulated thermal fire-fighting camera %s", d->model);
        snprintf(info->serial, sizeof info->serial, "%s", d->serial);
        snprintf(info->osImageKit, sizeof info->osImageKit, "OS kit 1.0.0");
        snprintf(info->swCombination, sizeof info->swCombination, "1.0.0");
        snprintf(info->article, sizeof info->article, "ART-%s", d->model);
        snprintf(info->date, sizeof info->date, "2026-01-01");
        snprintf(info->firmware, sizeof info->firmware, "1.0.0");
        snprintf(info->confKit, sizeof info->confKit, "3.4.0");
        snprintf(info->model, sizeof info->model, "%s", d->model);
        snprintf(info->hwType, sizeof info->hwType, "emulator");
        info->width = 320;
        info->height = 240;
        p->value.p = p->initial.p = info;
        p->readOnly = true;
    }
    return p;
}

#define INFO_STRING(Name, field) \
    const char *ACS_Remote_CameraInformation_get##Name(CameraInformation *i) { acs_ok(); return i ? i->field : NULL; }
INFO_STRING(Name, name)
INFO_STRING(DisplayName, displayName)
INFO_STRING(Description, description)
INFO_STRING(SerialNumber, serial)
INFO_STRING(OsImageKitName, osImageKit)
INFO_STRING(SwCombinationVersion, swCombination)
INFO_STRING(Article, article)
INFO_STRING(Date, date)
INFO_STRING(FirmwareRevision, firmware)
INFO_STRING(ConfKitName, confKit)
INFO_STRING(ModelName, model)
INFO_STRING(HwType, hwType)
int32_t ACS_Remote_CameraInformation_getResolutionWidth(CameraInformation *i) { acs_ok(); return i ? i->width : 0; }
int32_t ACS_Remote_CameraInformation_getResolutionHeight(CameraInformation *i) { acs_ok(); return i ? i->height : 0; }

/* ---- system and battery ---- */

void *ACS_Remote_System_time(void *remote)
{
    if (!remote_ok(remote)) return NULL;
    return prop("system.time", P_TM, (PropValue){ .tm = tm_of(time(NULL)) });
}

void *ACS_Remote_System_timeZoneName(void *remote) { return remote_ok(remote) ? prop_string("system.timeZoneName", "UTC") : NULL; }

void *ACS_Remote_System_isSystemUp(void *remote)
{
    if (!remote_ok(remote)) return NULL;
    Property *p = prop_bool("system.isSystemUp", true);
    p->readOnly = true;
    return p;
}

void *ACS_Remote_Battery_percentage(void *remote)
{
    if (!remote_ok(remote)) return NULL;
    Property *p = prop_int("battery.percentage", 87);
    p->readOnly = true;
    return p;
}

/* A factory reset restores every setting's default; the link stays up. */
ACS_Error ACS_Remote_System_factoryReset_executeSync(void *remote)
{
    if (!remote_ok(remote)) return acs_last();
    props_reset();
    acs_log(LOG_INFO, "factory reset");
    acs_ok();
    return acs_last();
}

/* A reboot keeps the settings and drops the link: the client is told it was disconnected. */
ACS_Error ACS_Remote_System_reboot_executeSync(void *remote)
{
    if (!remote_ok(remote)) return acs_last();
    Camera *c = client;
    drop_link(c);
    acs_log(LOG_INFO, "rebooting");
    if (c->onDisconnected) c->onDisconnected(acs_error(ERR_NOT_CONNECTED, "the camera rebooted"), c->context);
    acs_ok();
    return acs_last();
}

void ACS_Remote_System_factoryReset_execute(void *remote, ACS_OnCompletion onDone, ACS_OnError onError, void *c)
{
    acs_finish(ACS_Remote_System_factoryReset_executeSync(remote).code == 0, onDone, onError, c);
}

void ACS_Remote_System_reboot_execute(void *remote, ACS_OnCompletion onDone, ACS_OnError onError, void *c)
{
    acs_finish(ACS_Remote_System_reboot_executeSync(remote).code == 0, onDone, onError, c);
}
