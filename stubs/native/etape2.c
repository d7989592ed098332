/* Stand-in for etape2.dll, chaining step 2 (RSA x ANO-PMSI):
 * etape2(drep, frsamod, fanopmsi). Pairs the records of the RSA file with those of the ANO-PMSI
 * file (ANOPMSI.TXT of step 1: RSS number 20, admission number 20, anonymous number 17) in their
 * order, and writes drep/ANORSA.TXT: the first 30 characters of the RSA, then the anonymous
 * number (17). Returns 0, 1 when an input cannot be read, 2 when the output cannot be written,
 * 3 when the two files do not hold the same number of records.
 * Windows paths (\) are taken as /; a UTF-8 byte order mark is skipped. */
#include <stdio.h>
#include <string.h>

static FILE *open_path(const char *dir, const char *p, const char *mode)
{
    char b[4096];
    snprintf(b, sizeof b, "%s%s", dir, p);
    for (char *c = b; *c; c++) if (*c == '\\') *c = '/';
    return fopen(b, mode);
}

static int next(FILE *f, char *line, size_t size, long *n)
{
    do {
        if (!fgets(line, (int)size, f)) return 0;
        line[strcspn(line, "\r\n")] = 0;
        if ((*n)++ == 0 && !strncmp(line, "\xEF\xBB\xBF", 3)) memmove(line, line + 3, strlen(line + 3) + 1);
    } while (!*line);
    return 1;
}

int etape2(const char *drep, const char *frsamod, const char *fanopmsi)
{
    static char rsa[65536], ano[65536];
    long nr = 0, na = 0;
    int more_rsa, more_ano, rc = 0;
    FILE *fr = open_path("", frsamod, "r"), *fa = open_path("", fanopmsi, "r"), *out;
    if (!fr || !fa) { if (fr) fclose(fr); if (fa) fclose(fa); return 1; }
    if (!(out = open_path(drep, "ANORSA.TXT", "w"))) { fclose(fr); fclose(fa); return 2; }
    for (;;) {
        more_rsa = next(fr, rsa, sizeof rsa, &nr);
        more_ano = next(fa, ano, sizeof ano, &na);
        if (!more_rsa || !more_ano) { if (more_rsa != more_ano) rc = 3; break; }
        fprintf(out, "%-30.30s%-17.17s\r\n", rsa, strlen(ano) > 40 ? ano + 40 : "");
    }
    fclose(fr); fclose(fa); fclose(out);
    return rc;
}
