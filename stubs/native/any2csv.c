/* Stand-in for any2csv.dll, the external cutter of fixed-width files:
 * any2csv(input, outputName, outputFolder, formatFile) cuts each line of input into the fields
 * that the format file lists, one field a line as "name;length" (further ";" columns ignored),
 * and writes outputFolder/outputName as CSV: a header line of the names, then one line per input
 * line, fields separated by ';' and trimmed of their padding spaces.
 * Returns 0, 1 when the input cannot be opened, 2 the output, 3 the format (or it has no field).
 * Windows paths (\) are taken as /; a UTF-8 byte order mark (Mono's Encoding.Default writes one)
 * is skipped. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static void unix_path(char *p) { for (; *p; p++) if (*p == '\\') *p = '/'; }

int any2csv(const char *input, const char *outputName, const char *outputFolder, const char *formatFile)
{
    char path[4096], name[256][64], line[65536];
    int length[256], nfields = 0;
    FILE *fmt, *in, *out;

    snprintf(path, sizeof path, "%s", formatFile);
    unix_path(path);
    if (!(fmt = fopen(path, "r"))) return 3;
    while (nfields < 256 && fgets(line, sizeof line, fmt)) {
        if (!strncmp(line, "\xEF\xBB\xBF", 3)) memmove(line, line + 3, strlen(line + 3) + 1);
        char *sep = strchr(line, ';');
        if (!sep || atoi(sep + 1) <= 0) continue;
        *sep = 0;
        snprintf(name[nfields], sizeof name[0], "%s", line);
        length[nfields++] = atoi(sep + 1);
    }
    fclose(fmt);
    if (nfields == 0) return 3;

    snprintf(path, sizeof path, "%s", input);
    unix_path(path);
    if (!(in = fopen(path, "r"))) return 1;
    if (*outputFolder) snprintf(path, sizeof path, "%s/%s", outputFolder, outputName);
    else snprintf(path, sizeof path, "%s", outputName);
    unix_path(path);
    if (!(out = fopen(path, "w"))) { fclose(in); return 2; }

    for (int f = 0; f < nfields; f++) fprintf(out, "%s%s", f ? ";" : "", name[f]);
    fputs("\r\n", out);
    for (int first = 1; fgets(line, sizeof line, in); first = 0) {
        size_t len, at = 0;
        line[strcspn(line, "\r\n")] = 0;
        if (first && !strncmp(line, "\xEF\xBB\xBF", 3)) memmove(line, line + 3, strlen(line + 3) + 1);
        len = strlen(line);
        for (int f = 0; f < nfields; f++) {
            size_t start = at < len ? at : len, end = at + length[f] < len ? at + length[f] : len;
            while (start < end && line[start] == ' ') start++;
            while (end > start && line[end - 1] == ' ') end--;
            fprintf(out, "%s%.*s", f ? ";" : "", (int)(end - start), line + start);
            at += length[f];
        }
        fputs("\r\n", out);
    }
    fclose(in);
    fclose(out);
    return 0;
}
