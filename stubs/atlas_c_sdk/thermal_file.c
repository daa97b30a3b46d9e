/* Stand-in for the native camera library atlas_c_sdk (not the real library): its own plain thermal
 * image file format, ASCII PGM "P2" whose values are temperatures in hundredths of a kelvin. */
#include "atlas.h"

#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static const char *skip_blanks(const char *p, const char *end)
{
    while (p < end && (isspace((unsigned char)*p) || *p == '#'))
        if (*p++ == '#') while (p < end && *p != '\n') p++;
    return p;
}

static bool read_number(const char **p, const char *end, long *value)
{
    const char *s = skip_blanks(*p, end);
    if (s >= end || !isdigit((unsigned char)*s)) return false;
    long v = 0;
    while (s < end && isdigit((unsigned char)*s) && v < 1L << 40) v = v * 10 + (*s++ - '0');
    *value = v;
    *p = s;
    return true;
}

bool thermal_memory_read(const char *name, const char *data, size_t size, size_t *used, int *width, int *height,
                         double **kelvin)
{
    const char *end = data + size, *p = data ? skip_blanks(data, end) : end;
    long w = 0, h = 0, max = 0;
    bool ok = end - p >= 2 && p[0] == 'P' && p[1] == '2' && (p += 2) && read_number(&p, end, &w) &&
              read_number(&p, end, &h) && read_number(&p, end, &max) && w > 0 && h > 0 && w * h <= 64L * 1024 * 1024;
    double *values = ok ? malloc(sizeof(double) * w * h) : NULL;
    for (long i = 0; ok && i < w * h; i++) {
        long v;
        ok = read_number(&p, end, &v) && v <= max;
        if (ok) values[i] = v / 100.0;
    }
    if (!ok) {
        free(values);
        acs_fail(ERR_INVALID_FILE_FORMAT, "%s is not a thermal image", name);
        return false;
    }
    *used = (size_t)(skip_blanks(p, end) - data);
    *width = (int)w;
    *height = (int)h;
    *kelvin = values;
    return true;
}

bool thermal_file_read(const char *path, int *width, int *height, double **kelvin)
{
    size_t size, used;
    char *data = file_read(path, &size);
    if (!data) { acs_fail(ERR_INVALID_IMAGE, "cannot open %s", path ? path : "(null)"); return false; }
    bool ok = thermal_memory_read(path, data, size, &used, width, height, kelvin);
    free(data);
    return ok;
}

bool thermal_file_write(const char *path, int width, int height, const double *kelvin)
{
    FILE *f = path ? fopen(path, "wb") : NULL;
    if (!f) { acs_fail(ERR_INTERNAL, "cannot write %s", path ? path : "(null)"); return false; }
    fprintf(f, "P2\n%d %d\n65535\n", width, height);
    for (int i = 0; i < width * height; i++)
        fprintf(f, "%ld%c", (long)(kelvin[i] * 100.0 + 0.5), (i + 1) % width ? ' ' : '\n');
    return fclose(f) == 0;
}
