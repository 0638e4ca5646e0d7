/* Stand-in for the battery charger board (see README.md): a pseudo-terminal registered as a COM port
 * in Mono's registry store (serialcomm.h), on which it sends a 16-byte packet every 100 ms, laid out
 * as BatteryChargerUI's worker parses it: the start byte ('\n'), the state and error hex digits,
 * current, voltage and temperature as 4 hex digits each, and one filler byte.
 *   charger COMn packets.txt
 * Each line of packets.txt is one packet, "state error current voltage temperature" in hex, and
 * optionally the start byte in hex; other lines are skipped. The packets are sent in turn and
 * repeated. On SIGINT, SIGTERM or SIGHUP it removes its port from the list and ends. */
#define _GNU_SOURCE
#include <errno.h>
#include <fcntl.h>
#include <signal.h>
#include <sys/file.h>
#include <sys/stat.h>
#include <termios.h>
#include <time.h>
#include <unistd.h>
#include "../win32/serialcomm.h"

#define MAX_PACKETS 1024

static volatile sig_atomic_t running = 1;

static void stop(int signal_number)
{
    running = 0;
}

/* Adds tty as com to the port list, or with com NULL takes it out, under a lock on the key's folder.
 * An older entry of the same COM name is replaced. */
static int update_ports(const char *tty, const char *com)
{
    struct port_entry ports[MAX_PORTS];
    char dir[512], path[600], temp[600];
    machine_key_dir(SERIALCOMM_KEY, dir, sizeof dir);
    for (char *slash = strchr(dir + 1, '/'); slash; slash = strchr(slash + 1, '/'))
    {
        *slash = 0;
        mkdir(dir, 0755);
        *slash = '/';
    }
    mkdir(dir, 0755);

    int lock = open(dir, O_RDONLY);
    if (lock < 0 || flock(lock, LOCK_EX) != 0)
        return -1;
    int count = load_values(dir, ports, MAX_PORTS);
    snprintf(path, sizeof path, "%s/values.xml", dir);
    snprintf(temp, sizeof temp, "%s/values.xml.new", dir);
    FILE *f = fopen(temp, "w");
    if (f)
    {
        fprintf(f, "<values>\n");
        for (int i = 0; i < count; i++)
            if (strcmp(ports[i].tty, tty) != 0 && (!com || strcmp(ports[i].com, com) != 0))
                fprintf(f, "<value name=\"%s\" type=\"string\">%s</value>\n", ports[i].tty, ports[i].com);
        if (com)
            fprintf(f, "<value name=\"%s\" type=\"string\">%s</value>\n", tty, com);
        fprintf(f, "</values>\n");
        fclose(f);
        rename(temp, path);
    }
    close(lock);
    return f ? 0 : -1;
}

int main(int argc, char **argv)
{
    static unsigned packets[MAX_PACKETS][6];
    char line[256];
    int count = 0;

    if (argc != 3)
    {
        fprintf(stderr, "usage: %s COMn packets.txt\n", argv[0]);
        return 2;
    }
    FILE *data = fopen(argv[2], "r");
    if (!data)
    {
        perror(argv[2]);
        return 1;
    }
    while (count < MAX_PACKETS && fgets(line, sizeof line, data))
    {
        unsigned *p = packets[count];
        int fields = sscanf(line, "%x %x %x %x %x %x", &p[1], &p[2], &p[3], &p[4], &p[5], &p[0]);
        if (fields == 5)
            p[0] = '\n';
        if (fields >= 5)
            count++;
    }
    fclose(data);
    if (count == 0)
    {
        fprintf(stderr, "%s: no packets\n", argv[2]);
        return 1;
    }

    /* The board's end of the port; the slave end stays open here so that the tty lives on, raw */
    int master = posix_openpt(O_RDWR | O_NOCTTY);
    if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
    {
        perror("pseudo-terminal");
        return 1;
    }
    char tty[256];
    snprintf(tty, sizeof tty, "%s", ptsname(master));
    int slave = open(tty, O_RDWR | O_NOCTTY);
    struct termios tio;
    if (slave < 0 || tcgetattr(slave, &tio) != 0)
    {
        perror(tty);
        return 1;
    }
    cfmakeraw(&tio);
    tcsetattr(slave, TCSANOW, &tio);
    fcntl(master, F_SETFL, O_NONBLOCK);

    signal(SIGINT, stop);
    signal(SIGTERM, stop);
    signal(SIGHUP, stop);
    signal(SIGPIPE, SIG_IGN);
    if (update_ports(tty, argv[1]) != 0)
    {
        perror("port list");
        return 1;
    }
    printf("%s %s\n", argv[1], tty);
    fflush(stdout);

    for (int i = 0; running; i = (i + 1) % count)
    {
        char packet[17];
        unsigned *p = packets[i];
        snprintf(packet, sizeof packet, "%c%1X%1X%04X%04X%04X\r", p[0] & 0xFF, p[1] & 0xF, p[2] & 0xF,
                 p[3] & 0xFFFF, p[4] & 0xFFFF, p[5] & 0xFFFF);
        if (write(master, packet, 16) < 0 && errno != EAGAIN)
            break;
        struct timespec period = { 0, 100 * 1000 * 1000 };
        nanosleep(&period, NULL);
    }

    update_ports(tty, NULL);
    close(slave);
    close(master);
    return 0;
}
