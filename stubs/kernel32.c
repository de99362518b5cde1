/*
 * kernel32.c: Windows の kernel32.dll の代わりに Mono から呼ばれるスタブ（代替品）。
 * Common.GetIniValue / Common.WriteIni が呼ぶ GetPrivateProfileString と WritePrivateProfileString
 * だけを、本物の ini ファイル（[SECTION] と KEY=value の行）を読み書きして行う。
 * セクション名とキー名は大文字小文字を区別せず、値の前後の空白は除く。
 * ビルド時に gcc で libkernel32.so にし、App.config の dllmap で kernel32.dll をこれに向ける。
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s)) s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = '\0';
    return s;
}

/* [section] の行なら 1、別のセクションの行なら 0、セクションの行でなければ -1（line は書き換える） */
static int section_line(char *line, const char *section)
{
    char *s = trim(line), *e = strchr(s, ']');
    if (*s != '[' || e == NULL) return -1;
    *e = '\0';
    return strcasecmp(trim(s + 1), section) == 0;
}

/* key=value の行なら値を返す（line は書き換える） */
static char *key_value(char *line, const char *key)
{
    char *eq = strchr(line, '=');
    if (eq == NULL) return NULL;
    *eq = '\0';
    return strcasecmp(trim(line), key) == 0 ? trim(eq + 1) : NULL;
}

/* 値（なければ lpDefault）を nSize-1 文字までコピーし、コピーした文字数を返す */
unsigned int GetPrivateProfileString(const char *section, const char *key, const char *def,
                                     char *buf, unsigned int size, const char *path)
{
    char line[1024], *value = NULL;
    int in = 0, s;
    size_t n;
    FILE *f = fopen(path, "r");
    while (f != NULL && value == NULL && fgets(line, sizeof line, f) != NULL) {
        if ((s = section_line(line, section)) >= 0) in = s;
        else if (in) value = key_value(line, key);
    }
    if (f != NULL) fclose(f);
    if (value == NULL) value = def != NULL ? (char *)def : "";
    if (size == 0) return 0;
    n = strlen(value);
    if (n > size - 1) n = size - 1;
    memcpy(buf, value, n);
    buf[n] = '\0';
    return (unsigned int)n;
}

/* ファイル・セクション・キーがなければ作り、あれば値を置き換える。他の行はそのまま残す */
int WritePrivateProfileString(const char *section, const char *key, const char *value, const char *path)
{
    char copy[1024], *text, *p, *next;
    long len = 0;
    int in = 0, seen = 0, done = 0, s;
    FILE *f = fopen(path, "rb");
    if (f != NULL && fseek(f, 0, SEEK_END) == 0 && (len = ftell(f)) > 0) rewind(f);
    else len = 0;
    text = malloc(len + 1);
    if (f != NULL) {
        len = (long)fread(text, 1, len, f);
        fclose(f);
    }
    text[len] = '\0';
    if ((f = fopen(path, "wb")) == NULL) {
        free(text);
        return 0;
    }
    for (p = text; *p != '\0'; p = next) {
        next = strchr(p, '\n');
        next = next != NULL ? next + 1 : p + strlen(p);
        snprintf(copy, sizeof copy, "%.*s", (int)(next - p), p);
        if ((s = section_line(copy, section)) >= 0) {
            if (in && !done) done = fprintf(f, "%s=%s\n", key, value);
            in = s;
            seen |= s;
        } else if (in && !done && key_value(copy, key) != NULL) {
            done = fprintf(f, "%s=%s\n", key, value);
            continue;
        }
        fwrite(p, 1, next - p, f);
    }
    if (!done) {
        if (len > 0 && text[len - 1] != '\n') fputc('\n', f);
        if (!seen) fprintf(f, "[%s]\n", section);
        fprintf(f, "%s=%s\n", key, value);
    }
    fclose(f);
    free(text);
    return 1;
}
