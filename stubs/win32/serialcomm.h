/* Part of the Linux stand-ins in stubs/ (see README.md), shared by win32.c and charger.c.
 * The list of COM ports that Windows keeps under HKLM\HARDWARE\DEVICEMAP\SERIALCOMM, read from the
 * store that Mono's Microsoft.Win32.Registry uses: the folder named by MONO_REGISTRY_PATH, where the
 * key is LocalMachine/hardware/devicemap/serialcomm and its values are in values.xml, each
 * <value name="tty path" type="string">COMn</value>. */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define SERIALCOMM_KEY "HARDWARE\\DEVICEMAP\\SERIALCOMM"
#define MAX_PORTS 64

struct port_entry
{
    char tty[256];      /* value name */
    char com[64];       /* value data */
};

/* Folder of a LocalMachine key given in registry form (backslashes, any case) */
static void machine_key_dir(const char *subkey, char *dir, size_t size)
{
    const char *store = getenv("MONO_REGISTRY_PATH");
    size_t n = snprintf(dir, size, "%s/LocalMachine/", store ? store : "/etc/mono/registry");
    for (; *subkey && n + 1 < size; subkey++)
        dir[n++] = *subkey == '\\' ? '/' : tolower((unsigned char)*subkey);
    dir[n] = 0;
}

/* Copies text[0..len) into out as a string */
static void copy_text(char *out, size_t size, const char *text, size_t len)
{
    if (len >= size)
        len = size - 1;
    memcpy(out, text, len);
    out[len] = 0;
}

/* Reads the string values of a key's folder; returns how many */
static int load_values(const char *dir, struct port_entry *ports, int max)
{
    char path[600], text[32768];
    snprintf(path, sizeof path, "%s/values.xml", dir);
    FILE *f = fopen(path, "r");
    if (!f)
        return 0;
    size_t len = fread(text, 1, sizeof text - 1, f);
    fclose(f);
    text[len] = 0;

    int count = 0;
    char *p = text;
    while (count < max && (p = strstr(p, "<value ")) != NULL)
    {
        char *end = strstr(p, "</value>");
        char *name = strstr(p, "name=\"");
        if (!end || !name || name > end)
            break;
        name += 6;
        char *quote = strchr(name, '"');
        char *data = quote ? strchr(quote, '>') : NULL;
        if (!data || data > end)
            break;
        copy_text(ports[count].tty, sizeof ports[count].tty, name, quote - name);
        copy_text(ports[count].com, sizeof ports[count].com, data + 1, end - data - 1);
        count++;
        p = end;
    }
    return count;
}
