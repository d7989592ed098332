/* Stand-in for etape1.dll, chaining step 1 (ANO-HOSP x HOSP-PMSI):
 * etape1(drep, ficanohosp, fhosppmsi). The ANO-HOSP file carries the anonymous number at 23/17
 * and the admission number at 40/20 (0-based); the HOSP-PMSI file carries the RSS number at 0/20
 * and the admission number at 20/20. For each HOSP-PMSI line whose admission number is in the
 * ANO-HOSP file, writes drep/ANOPMSI.TXT: RSS number 20, admission number 20, anonymous number 17.
 * Returns 0, 1 when an input cannot be read, 2 when the output cannot be written.
 * Windows paths (\) are taken as /; a UTF-8 byte order mark is skipped. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static FILE *open_path(const char *dir, const char *p, const char *mode)
{
    char b[4096];
    snprintf(b, sizeof b, "%s%s", dir, p);
    for (char *c = b; *c; c++) if (*c == '\\') *c = '/';
    return fopen(b, mode);
}

static void clean(char *line, long n)
{
    line[strcspn(line, "\r\n")] = 0;
    if (n == 0 && !strncmp(line, "\xEF\xBB\xBF", 3)) memmove(line, line + 3, strlen(line + 3) + 1);
}

/* Substring pos/len padded with spaces when the line is shorter. */
static void field(const char *l, size_t pos, size_t len, char *out)
{
    size_t n = strlen(l);
    for (size_t i = 0; i < len; i++) out[i] = pos + i < n ? l[pos + i] : ' ';
    out[len] = 0;
}

int etape1(const char *drep, const char *ficanohosp, const char *fhosppmsi)
{
    static char line[65536];
    char (*adm)[21] = NULL, (*ano)[18] = NULL, key[21], rss[21];
    size_t count = 0, cap = 0;
    long n = 0;
    FILE *fa = open_path("", ficanohosp, "r"), *fh, *out;
    if (!fa) return 1;
    while (fgets(line, sizeof line, fa)) {
        clean(line, n++);
        if (count == cap) { cap = cap ? cap * 2 : 256; adm = realloc(adm, cap * sizeof *adm); ano = realloc(ano, cap * sizeof *ano); }
        field(line, 40, 20, adm[count]); field(line, 23, 17, ano[count]); count++;
    }
    fclose(fa);
    if (!(fh = open_path("", fhosppmsi, "r"))) { free(adm); free(ano); return 1; }
    if (!(out = open_path(drep, "ANOPMSI.TXT", "w"))) { fclose(fh); free(adm); free(ano); return 2; }
    n = 0;
    while (fgets(line, sizeof line, fh)) {
        clean(line, n++);
        field(line, 0, 20, rss); field(line, 20, 20, key);
        for (size_t i = 0; i < count; i++)
            if (!strcmp(adm[i], key)) { fprintf(out, "%s%s%s\r\n", rss, key, ano[i]); break; }
    }
    fclose(fh); fclose(out); free(adm); free(ano);
    return 0;
}
