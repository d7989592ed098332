/*
 * Stand-in for the Windows INI functions of kernel32.dll that the program declares with
 * [DllImport("kernel32")] (Quatevia.Pmsi.Ini.IniFile, ETAPESTT/OutilsIniArchive.cs):
 *   int  GetPrivateProfileString(section, key, default, buffer, size, file)
 *   long WritePrivateProfileString(section, key, value, file)
 * They read and write real INI files: "[section]" lines and "key=value" lines, names compared
 * without case, a value trimmed and stripped of one pair of surrounding quotes. Writing keeps the
 * other lines of the file, a NULL value removes the key and a NULL key removes the section.
 * Paths given with '\' are turned into '/'; a UTF-8 BOM at the start of the file is skipped.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>

static char *chemin(const char *fichier)
{
    char *p = strdup(fichier ? fichier : ""), *c;
    for (c = p; *c; c++)
        if (*c == '\\') *c = '/';
    return p;
}

/* Reads the whole file into a NUL-terminated buffer without its BOM; NULL if it cannot be read
 * or is not a plain file (a folder: fopen opens it, but it has no length to read). */
static char *lire(const char *fichier)
{
    char *p = chemin(fichier), *texte;
    struct stat st;
    FILE *f = stat(p, &st) == 0 && S_ISREG(st.st_mode) ? fopen(p, "rb") : NULL;
    long n;
    free(p);
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    n = ftell(f);
    fseek(f, 0, SEEK_SET);
    texte = malloc(n + 1);
    n = (long)fread(texte, 1, n, f);
    texte[n] = 0;
    fclose(f);
    if ((unsigned char)texte[0] == 0xEF && (unsigned char)texte[1] == 0xBB && (unsigned char)texte[2] == 0xBF)
        memmove(texte, texte + 3, n - 2);
    return texte;
}

/* Bounds of a line with its blanks removed at both ends. */
static void rogner(const char **debut, const char **fin)
{
    while (*debut < *fin && isspace((unsigned char)**debut)) (*debut)++;
    while (*fin > *debut && isspace((unsigned char)(*fin)[-1])) (*fin)--;
}

static int egal(const char *debut, const char *fin, const char *nom)
{
    size_t n = strlen(nom);
    return (size_t)(fin - debut) == n && strncasecmp(debut, nom, n) == 0;
}

/* Section name of a "[name]" line (bounds in *debut, *fin); 0 if the line is not a section. */
static int section_de(const char **debut, const char **fin)
{
    const char *d = *debut, *f = *fin;
    rogner(&d, &f);
    if (d >= f || *d != '[') return 0;
    d++;
    {
        const char *ferme = memchr(d, ']', f - d);
        if (!ferme) return 0;
        f = ferme;
    }
    rogner(&d, &f);
    *debut = d;
    *fin = f;
    return 1;
}

/* Key of a "key=value" line; on success the value bounds go to *v, *vf. */
static int cle_de(const char **debut, const char **fin, const char **v, const char **vf)
{
    const char *d = *debut, *f = *fin, *egal_ = memchr(d, '=', f - d);
    if (!egal_) return 0;
    *v = egal_ + 1;
    *vf = f;
    rogner(v, vf);
    f = egal_;
    rogner(&d, &f);
    *debut = d;
    *fin = f;
    return 1;
}

static int copier(char *tampon, int taille, const char *texte, size_t n)
{
    if (taille <= 0) return 0;
    if (n > (size_t)(taille - 1)) n = taille - 1;
    memcpy(tampon, texte, n);
    tampon[n] = 0;
    return (int)n;
}

int GetPrivateProfileString(const char *section, const char *cle, const char *defaut,
                            char *tampon, int taille, const char *fichier)
{
    char *texte = lire(fichier);
    const char *ligne, *suivante;
    int dans = 0;
    if (!defaut) defaut = "";
    if (texte && section && cle)
    {
        for (ligne = texte; *ligne; ligne = suivante)
        {
            const char *fin = strchr(ligne, '\n'), *d = ligne, *f, *v, *vf;
            if (!fin) fin = ligne + strlen(ligne);
            suivante = *fin ? fin + 1 : fin;
            f = fin;
            if (section_de(&d, &f)) { dans = egal(d, f, section); continue; }
            d = ligne; f = fin;
            if (dans && cle_de(&d, &f, &v, &vf) && egal(d, f, cle))
            {
                int n;
                if (vf - v >= 2 && (*v == '"' || *v == '\'') && vf[-1] == *v) { v++; vf--; }
                n = copier(tampon, taille, v, vf - v);
                free(texte);
                return n;
            }
        }
    }
    free(texte);
    {
        const char *d = defaut, *f = defaut + strlen(defaut);
        rogner(&d, &f);
        return copier(tampon, taille, d, f - d);
    }
}

long WritePrivateProfileString(const char *section, const char *cle, const char *valeur, const char *fichier)
{
    char *texte = lire(fichier), *p;
    const char *ligne, *suivante;
    FILE *f;
    int dans = 0, trouvee = 0, ecrite = 0;
    if (!section) return 0;
    if (!texte) texte = strdup("");
    p = chemin(fichier);
    f = fopen(p, "wb");
    free(p);
    if (!f) { free(texte); return 0; }
    for (ligne = texte; *ligne; ligne = suivante)
    {
        const char *fin = strchr(ligne, '\n'), *d = ligne, *fl, *v, *vf;
        if (!fin) fin = ligne + strlen(ligne);
        suivante = *fin ? fin + 1 : fin;
        fl = fin;
        if (section_de(&d, &fl))
        {
            /* Leaving the section without meeting the key: add it at the end of the section. */
            if (dans && cle && valeur && !ecrite) { fprintf(f, "%s=%s\r\n", cle, valeur); ecrite = 1; }
            dans = egal(d, fl, section);
            trouvee |= dans;
            if (dans && !cle) continue;
        }
        else if (dans)
        {
            if (!cle) continue;
            d = ligne; fl = fin;
            if (cle_de(&d, &fl, &v, &vf) && egal(d, fl, cle))
            {
                if (valeur && !ecrite) { fprintf(f, "%s=%s\r\n", cle, valeur); ecrite = 1; }
                continue;
            }
        }
        fwrite(ligne, 1, suivante - ligne, f);
        if (!*fin && fin > ligne) fputs("\r\n", f);
    }
    if (cle && valeur && !ecrite)
    {
        if (!trouvee) fprintf(f, "[%s]\r\n", section);
        fprintf(f, "%s=%s\r\n", cle, valeur);
    }
    fclose(f);
    free(texte);
    return 1;
}
