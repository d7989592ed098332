/* Stand-in for trific.dll, the external sort library: trific(script, &read, &removed).
 * It reads the sort script that the program writes (FichierTra.CreaSspFicTra):
 *   INPUT=<file>; OUTPUT=<file>; ERRORS="<file>" REMOVE_DUPLICATES=(YES,AI,pos,len,CH,A,...) ;
 *   SORT_FIELDS=(AI,pos,len,CH,A|D,...) ;
 * or, for the engine's scripts, RECORD_LENGTH=n KEY_LENGTH=k; (lines shorter than n are padded
 * with spaces, the key is the first k characters, ascending);
 * sorts the lines of INPUT on the key fields (1-based position, length, ascending or descending),
 * writes them to OUTPUT and, where duplicates are removed, sends the lines whose keys repeat the
 * previous line's to ERRORS. read = lines read, removed = lines sent to ERRORS.
 * Returns 0, or 1 when the script or a file cannot be opened. Windows paths (\) are taken as /;
 * a UTF-8 byte order mark (Mono's Encoding.Default writes one) is skipped. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <ctype.h>

typedef struct { int pos, len, desc; } key_t_;
static key_t_ keys[32];
static int nkeys;

static void unix_path(char *p) { for (; *p; p++) if (*p == '\\') *p = '/'; }

/* Value after NAME= up to ';' or a space, quotes removed. */
static int value_of(const char *text, const char *name, char *out, size_t size)
{
    const char *p = strstr(text, name);
    size_t n = 0;
    if (!p) return 0;
    p += strlen(name);
    while (*p == ' ') p++;
    if (*p == '"') p++;
    while (*p && *p != ';' && *p != '"' && *p != '\n' && *p != '\r' && n + 1 < size) out[n++] = *p++;
    while (n > 0 && out[n - 1] == ' ') n--;
    out[n] = 0;
    unix_path(out);
    return n > 0;
}

/* Key fields of a list such as (YES,AI,1,20,CH,A,21,10,CH,A,). */
static int parse_keys(const char *text, const char *name)
{
    const char *p = strstr(text, name);
    char tok[32];
    int field[2], nf = 0;
    nkeys = 0;
    if (!p || !(p = strchr(p, '('))) return 0;
    for (p++; *p && *p != ')';) {
        size_t n = 0;
        while (*p && *p != ',' && *p != ')' && n + 1 < sizeof tok) tok[n++] = *p++;
        tok[n] = 0;
        if (*p == ',') p++;
        if (n && isdigit((unsigned char)tok[0])) {
            if (nf < 2) field[nf++] = atoi(tok);
        } else if (nf == 2 && (!strcmp(tok, "A") || !strcmp(tok, "D")) && nkeys < 32) {
            keys[nkeys].pos = field[0]; keys[nkeys].len = field[1]; keys[nkeys].desc = tok[0] == 'D';
            nkeys++; nf = 0;
        }
    }
    return nkeys;
}

static int compare_keys(const char *a, const char *b)
{
    for (int k = 0; k < nkeys; k++) {
        size_t la = strlen(a), lb = strlen(b);
        for (int i = 0; i < keys[k].len; i++) {
            size_t at = (size_t)(keys[k].pos - 1 + i);
            unsigned char ca = at < la ? a[at] : ' ', cb = at < lb ? b[at] : ' ';
            if (ca != cb) return keys[k].desc ? cb - ca : ca - cb;
        }
    }
    return 0;
}

typedef struct { char *text; size_t rank; } line_t;

static int compare_lines(const void *a, const void *b)
{
    const line_t *la = a, *lb = b;
    int c = compare_keys(la->text, lb->text);
    /* A stable order for equal keys: the line read first comes first. */
    return c ? c : (la->rank < lb->rank ? -1 : 1);
}

int trific(const char *script, unsigned long long *read, unsigned long long *removed)
{
    char path[4096], text[65536], input[4096], output[4096], errors[4096] = "";
    size_t size, count = 0, cap = 1024;
    line_t *lines;
    char *line = NULL;
    FILE *f;
    int dedup, reclen = 0;
    *read = *removed = 0;
    snprintf(path, sizeof path, "%s", script);
    unix_path(path);
    if (!(f = fopen(path, "r"))) return 1;
    size = fread(text, 1, sizeof text - 1, f);
    text[size] = 0;
    fclose(f);
    if (!value_of(text, "INPUT=", input, sizeof input) || !value_of(text, "OUTPUT=", output, sizeof output)) return 1;
    value_of(text, "ERRORS=", errors, sizeof errors);
    dedup = strstr(text, "REMOVE_DUPLICATES=(YES") != NULL;
    if (strstr(text, "RECORD_LENGTH=")) reclen = atoi(strstr(text, "RECORD_LENGTH=") + 14);
    if (!(f = fopen(input, "r"))) return 1;
    lines = malloc(cap * sizeof *lines);
    size = 0;
    while (getline(&line, &size, f) >= 0) {
        line[strcspn(line, "\r\n")] = 0;
        if (count == 0 && !strncmp(line, "\xEF\xBB\xBF", 3)) memmove(line, line + 3, strlen(line + 3) + 1);
        if (count == cap) lines = realloc(lines, (cap *= 2) * sizeof *lines);
        lines[count].text = malloc(strlen(line) + (size_t)reclen + 1);
        snprintf(lines[count].text, strlen(line) + (size_t)reclen + 1, "%-*s", reclen, line);
        lines[count].rank = count;
        count++;
    }
    free(line);
    fclose(f);
    *read = count;
    if (!parse_keys(text, "SORT_FIELDS=") && strstr(text, "KEY_LENGTH=")) {
        keys[0].pos = 1; keys[0].len = atoi(strstr(text, "KEY_LENGTH=") + 11); keys[0].desc = 0; nkeys = 1;
    }
    if (nkeys) qsort(lines, count, sizeof *lines, compare_lines);
    FILE *out = fopen(output, "w"), *err = NULL;
    if (!out) return 1;
    if (dedup && *errors) err = fopen(errors, "w");
    if (dedup) parse_keys(text, "REMOVE_DUPLICATES=");
    for (size_t i = 0; i < count; i++) {
        if (dedup && i > 0 && compare_keys(lines[i].text, lines[i - 1].text) == 0) {
            (*removed)++;
            if (err) fprintf(err, "%s\r\n", lines[i].text);
        } else {
            fprintf(out, "%s\r\n", lines[i].text);
        }
    }
    for (size_t i = 0; i < count; i++) free(lines[i].text);
    free(lines);
    fclose(out);
    if (err) fclose(err);
    return 0;
}
