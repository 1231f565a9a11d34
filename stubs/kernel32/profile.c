/* Stand-in for the host system's kernel32 profile calls (GetPrivateProfileString and
 * WritePrivateProfileString), which Mono on Linux lacks. Plain ini files: "[section]" lines and
 * "key=value" lines; section and key names match without regard to case, blanks around names and
 * values are dropped. Only what the plug-ins call: one value read, one value written. */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s)) ++s;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1])) --end;
    *end = '\0';
    return s;
}

/* Reads the whole file; NULL when it cannot be read. */
static char *slurp(const char *file, long *size)
{
    FILE *f = fopen(file, "rb");
    char *text;
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    *size = ftell(f);
    fseek(f, 0, SEEK_SET);
    text = malloc(*size + 1);
    *size = (long)fread(text, 1, *size, f);
    text[*size] = '\0';
    fclose(f);
    return text;
}

/* Finds the line holding key in section: its start and end offsets, or the offset after the last
 * line of the section (*start = -1) when only the section is there, or -1 for both when neither. */
static void find(const char *text, const char *section, const char *key, long *start, long *end, long *section_end)
{
    const char *line = text;
    int in_section = 0;
    *start = *end = *section_end = -1;
    while (*line) {
        const char *next = strchr(line, '\n');
        long len = next ? next - line : (long)strlen(line);
        char buf[1024], *s;
        snprintf(buf, sizeof buf, "%.*s", (int)(len < 1023 ? len : 1023), line);
        s = trim(buf);
        if (*s == '[') {
            char *close = strchr(s, ']');
            if (close) *close = '\0';
            in_section = strcasecmp(trim(s + 1), section) == 0;
        } else if (in_section && *s && *s != ';') {
            char *eq = strchr(s, '=');
            if (eq) {
                *eq = '\0';
                if (strcasecmp(trim(s), key) == 0) {
                    *start = line - text;
                    *end = (next ? next + 1 : line + len) - text;
                    return;
                }
            }
        }
        if (in_section && *s) *section_end = (next ? next + 1 : line + len) - text;
        if (!next) break;
        line = next + 1;
    }
}

static int copy_out(const char *value, char *buffer, int size)
{
    int len = (int)strlen(value);
    if (size <= 0) return 0;
    if (len > size - 1) len = size - 1;
    memcpy(buffer, value, len);
    buffer[len] = '\0';
    return len;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *buffer, int size, const char *file)
{
    long length, start, end, section_end;
    char *text = slurp(file, &length);
    int n;
    if (text) find(text, section, key, &start, &end, &section_end);
    if (text && start >= 0) {
        char *line = text + start, *value;
        text[end] = '\0';
        value = trim(strchr(line, '=') + 1);
        n = copy_out(value, buffer, size);
    } else {
        char *copy = strdup(def ? def : "");
        n = copy_out(trim(copy), buffer, size);
        free(copy);
    }
    free(text);
    return n;
}

int WritePrivateProfileString(const char *section, const char *key, const char *value, const char *file)
{
    long length = 0, start, end, section_end;
    char *text = slurp(file, &length);
    FILE *f;
    if (!text) text = strdup("");
    find(text, section, key, &start, &end, &section_end);
    f = fopen(file, "wb");
    if (!f) {
        free(text);
        return 0;
    }
    if (start >= 0) {
        fwrite(text, 1, start, f);
        fprintf(f, "%s=%s\n", key, value);
        fputs(text + end, f);
    } else if (section_end >= 0) {
        fwrite(text, 1, section_end, f);
        if (section_end > 0 && text[section_end - 1] != '\n') fputc('\n', f);
        fprintf(f, "%s=%s\n", key, value);
        fputs(text + section_end, f);
    } else {
        fputs(text, f);
        if (length > 0 && text[length - 1] != '\n') fputc('\n', f);
        fprintf(f, "[%s]\n%s=%s\n", section, key, value);
    }
    fclose(f);
    free(text);
    return 1;
}
