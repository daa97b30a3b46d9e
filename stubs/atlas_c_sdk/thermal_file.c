/* Stand-in for the native camera library atlas_c_sdk (not the real library): its own plain thermal
 * image file format, ASCII PGM "P2" whose values are temperatures in hundredths of a kelvin. */
#include "atlas.h"

#include <stdio.h>
#include <stdlib.h>

static bool read_number(FILE *f, long *value)
{
    int c;
    while ((c = fgetc(f)) != EOF) {
        if (c == '#') { while ((c = fgetc(f)) != EOF && c != '\n') {} continue; }
        if (c != ' ' && c != '\t' && c != '\r' && c != '\n') break;
    }
    if (c == EOF) return false;
    ungetc(c, f);
    return fscanf(f, "%ld", value) == 1;
}

bool thermal_file_read(const char *path, int *width, int *height, double **kelvin)
{
    FILE *f = path ? fopen(path, "rb") : NULL;
    if (!f) { acs_fail(ERR_INVALID_IMAGE, "cannot open %s", path ? path : "(null)"); return false; }
    char magic[3] = { 0 };
    long w = 0, h = 0, max = 0;
    bool ok = fread(magic, 1, 2, f) == 2 && magic[0] == 'P' && magic[1] == '2' && read_number(f, &w) &&
              read_number(f, &h) && read_number(f, &max) && w > 0 && h > 0 && w * h <= 64L * 1024 * 1024;
    double *values = ok ? malloc(sizeof(double) * w * h) : NULL;
    for (long i = 0; ok && i < w * h; i++) {
        long v;
        ok = read_number(f, &v) && v >= 0 && v <= max;
        if (ok) values[i] = v / 100.0;
    }
    fclose(f);
    if (!ok) {
        free(values);
        acs_fail(ERR_INVALID_FILE_FORMAT, "%s is not a thermal image", path);
        return false;
    }
    *width = (int)w;
    *height = (int)h;
    *kelvin = values;
    return true;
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
