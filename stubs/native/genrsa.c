/* Stand-in for genrsa.dll, the external grouping library (RSS -> RSA):
 * genrsa(ficEntree, ficSortie, chainage, ficDiff, ficLog, dirTab, ficUM, statut, verGenrsa, ficTra).
 * Reads the RSS file (one RUM a line; 0-based fields: FINESS 15/9, RSS number 27/20, admission
 * number 47/20, birth date 77/8 ddmmyyyy, sex 85/1, unit 86/4, entry date 92/8, exit date 102/8,
 * postal code 112/5; GHM 2/6 when the file carries one). A line shorter than 117 characters or
 * with a non-numeric date is rejected. Consecutive RUMs with the same RSS number make one stay.
 * Writes: ficSortie, one RSA a stay (FINESS 9, version 3, index 10, GHM 6, return code 3,
 * RUM count 2, age 3, sex 1, exit date 8); a stay whose exit precedes its entry gets GHM 90Z00Z,
 * code 040. ficTra, one trace line a stay (RSS number 20, birth date dd/mm/yyyy 10, admission
 * number 20, sex 2, age 2, age in days 4, postal code 6). ficDiff, the accepted RSS lines. ficUM, the
 * units met, once each. ficLog, the counts then "N Ordre<TAB>Date<TAB>Heure<TAB>Code<TAB>Detail"
 * with N the rejected lines, and one line each. chainage, dirTab and statut are not used.
 * Returns 0, 1 when the RSS file cannot be read, 2 when an output cannot be written.
 * Windows paths (\) are taken as /; a UTF-8 byte order mark is skipped. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <ctype.h>

static void unix_path(char *d, const char *s, size_t n) { snprintf(d, n, "%s", s); for (; *d; d++) if (*d == '\\') *d = '/'; }

static FILE *open_path(const char *p, const char *mode) { char b[4096]; unix_path(b, p, sizeof b); return fopen(b, mode); }

static void field(const char *l, int pos, int len, char *out) { memcpy(out, l + pos, len); out[len] = 0; }

static int digits(const char *l, int pos, int len) { for (int i = 0; i < len; i++) if (!isdigit((unsigned char)l[pos + i])) return 0; return 1; }

/* Days from a ddmmyyyy date, enough to compare dates and count days. */
static long days(const char *l, int pos)
{
    int d = (l[pos] - '0') * 10 + l[pos + 1] - '0', m = (l[pos + 2] - '0') * 10 + l[pos + 3] - '0';
    int y = atoi((char[]){l[pos + 4], l[pos + 5], l[pos + 6], l[pos + 7], 0});
    if (m <= 2) { y--; m += 12; }
    return 365L * y + y / 4 - y / 100 + y / 400 + (153 * (m - 3) + 2) / 5 + d;
}

typedef struct { char first[65536], last[65536]; int rums; } stay_t;

static int write_stay(FILE *rsa, FILE *tra, stay_t *s, long index, const char *ver)
{
    char finess[10], rss[21], adm[21], ghm[7], sex[2], cp[6];
    const char *f = s->first, *l = s->last;
    long entry = days(f, 92), exit_ = days(l, 102), birth = days(f, 77);
    int age = (int)((exit_ - birth) / 365.25), agedays = age < 1 ? (int)(entry - birth) : 0;
    const char *code = "000";
    field(f, 15, 9, finess); field(f, 27, 20, rss); field(f, 47, 20, adm); field(f, 2, 6, ghm); field(f, 85, 1, sex); field(f, 112, 5, cp);
    if (exit_ < entry) { strcpy(ghm, "90Z00Z"); code = "040"; }
    fprintf(rsa, "%-9s%-3.3s%010ld%-6s%s%02d%03d%s%.8s\r\n", finess, ver, index, ghm, code, s->rums % 100, age, sex, l + 102);
    fprintf(tra, "%-20s%.2s/%.2s/%.4s%-20s%-2s%02d%04d%-6s\r\n", rss, f + 77, f + 79, f + 81, adm, sex, age % 100,
            agedays % 10000, cp);
    return 0;
}

int genrsa(const char *ficEntree, const char *ficSortie, int chainage, const char *ficDiff, const char *ficLog,
           const char *dirTab, const char *ficUM, int statut, const char *verGenrsa, const char *ficTra)
{
    static stay_t stay;
    static char line[65536], units[4096][5];
    static char rejected[1000][160];
    int nunits = 0, nrej = 0;
    long read = 0, nstays = 0;
    FILE *in = open_path(ficEntree, "r"), *rsa, *tra, *diff, *um, *log;
    if (!in) return 1;
    rsa = open_path(ficSortie, "w"); tra = open_path(ficTra, "w"); diff = open_path(ficDiff, "w");
    um = open_path(ficUM, "w"); log = open_path(ficLog, "w");
    if (!rsa || !tra || !diff || !um || !log) { fclose(in); return 2; }
    stay.rums = 0;
    while (fgets(line, sizeof line, in)) {
        line[strcspn(line, "\r\n")] = 0;
        if (read == 0 && !strncmp(line, "\xEF\xBB\xBF", 3)) memmove(line, line + 3, strlen(line + 3) + 1);
        read++;
        if (!*line) continue;
        if (strlen(line) < 117 || !digits(line, 77, 8) || !digits(line, 92, 8) || !digits(line, 102, 8)) {
            if (nrej < 1000) snprintf(rejected[nrej], sizeof rejected[0], "%ld\t\t\tFORMAT\tligne %ld : %.100s", read, read, line);
            nrej++;
            continue;
        }
        fprintf(diff, "%s\r\n", line);
        int known = 0;
        for (int i = 0; i < nunits; i++) if (!strncmp(units[i], line + 86, 4)) known = 1;
        if (!known && nunits < 4096) { field(line, 86, 4, units[nunits]); fprintf(um, "%s\r\n", units[nunits++]); }
        if (stay.rums > 0 && strncmp(stay.first + 27, line + 27, 20) != 0) { write_stay(rsa, tra, &stay, ++nstays, verGenrsa); stay.rums = 0; }
        if (stay.rums == 0) strcpy(stay.first, line);
        strcpy(stay.last, line);
        stay.rums++;
    }
    if (stay.rums > 0) write_stay(rsa, tra, &stay, ++nstays, verGenrsa);
    fprintf(log, "GENRSA %s\r\nFichier %s\r\nRUM lus %ld, RSA produits %ld\r\n\r\n", verGenrsa, ficEntree, read, nstays);
    fprintf(log, "%d Ordre\tDate\tHeure\tCode\tDetail\r\n", nrej);
    for (int i = 0; i < nrej && i < 1000; i++) fprintf(log, "%s\r\n", rejected[i]);
    fclose(in); fclose(rsa); fclose(tra); fclose(diff); fclose(um); fclose(log);
    return 0;
}
