/* Stand-in for the Win32 calls that Charge Display makes, for Mono on Linux (see README.md).
 * kernel32: the serial port calls of SerialPort, on a Linux tty. advapi32: the registry calls of
 * ComPortChangeEvents.GetPortNames, on the port list in Mono's registry store (serialcomm.h).
 * Charge_Display.exe.config maps "kernel32.dll" and "advapi32.dll" to this library.
 * Failures leave the Win32 error code in errno, which Mono returns from Marshal.GetLastWin32Error. */
#define _GNU_SOURCE
#include <errno.h>
#include <fcntl.h>
#include <stdint.h>
#include <sys/file.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <termios.h>
#include <unistd.h>
#include "serialcomm.h"

#define ERROR_FILE_NOT_FOUND 2
#define ERROR_ACCESS_DENIED 5
#define ERROR_MORE_DATA 234
#define INVALID_HANDLE_VALUE ((intptr_t)-1)
#define HKEY_LOCAL_MACHINE ((uintptr_t)0x80000002u)
#define REG_SZ 1
#define PURGE_TXABORT 0x0001
#define PURGE_RXABORT 0x0002
#define PURGE_TXCLEAR 0x0004
#define PURGE_RXCLEAR 0x0008

/* Handles are file descriptors moved past this base, so that no handle is 0 or -1 */
#define HANDLE_BASE 0x1000

/* Laid out as the DCB of SerialPort.cs (and Win32) */
typedef struct
{
    uint32_t DCBlength;
    uint32_t BaudRate;
    uint32_t Flags;
    uint16_t wReserved;
    uint16_t XonLim;
    uint16_t XoffLim;
    uint8_t ByteSize;
    uint8_t Parity;
    uint8_t StopBits;
    char XonChar, XoffChar, ErrorChar, EofChar, EvtChar;
    uint16_t wReserved1;
} DCB;

typedef struct
{
    uint32_t ReadIntervalTimeout;
    uint32_t ReadTotalTimeoutMultiplier;
    uint32_t ReadTotalTimeoutConstant;
    uint32_t WriteTotalTimeoutMultiplier;
    uint32_t WriteTotalTimeoutConstant;
} COMMTIMEOUTS;

typedef struct
{
    uint32_t bitfield;
    uint32_t cbInQue;
    uint32_t cbOutQue;
} COMSTAT;

static int fd_of(intptr_t handle)
{
    return handle >= HANDLE_BASE ? (int)(handle - HANDLE_BASE) : -1;
}

/* Opens "\\.\COMn" as Windows opens a COM port: raw, and exclusive while the handle is open */
intptr_t CreateFile(const char *name, uint32_t access, uint32_t share, void *security,
                    uint32_t disposition, uint32_t flags, void *template_file)
{
    struct port_entry ports[MAX_PORTS];
    char dir[512];
    const char *com = strrchr(name, '\\');
    com = com ? com + 1 : name;

    machine_key_dir(SERIALCOMM_KEY, dir, sizeof dir);
    int count = load_values(dir, ports, MAX_PORTS), i = 0;
    while (i < count && strcmp(ports[i].com, com) != 0)
        i++;
    errno = ENOENT;
    int fd = i < count ? open(ports[i].tty, O_RDWR | O_NOCTTY) : -1;
    if (fd < 0)
    {
        errno = errno == EACCES || errno == EBUSY ? ERROR_ACCESS_DENIED : ERROR_FILE_NOT_FOUND;
        return INVALID_HANDLE_VALUE;
    }
    if (flock(fd, LOCK_EX | LOCK_NB) != 0)
    {
        close(fd);
        errno = ERROR_ACCESS_DENIED;
        return INVALID_HANDLE_VALUE;
    }
    struct termios tio;
    tcgetattr(fd, &tio);
    cfmakeraw(&tio);
    tio.c_cc[VMIN] = 0;
    tio.c_cc[VTIME] = 0;
    tcsetattr(fd, TCSANOW, &tio);
    return fd + HANDLE_BASE;
}

int CloseHandle(intptr_t handle)
{
    int fd = fd_of(handle);
    return fd >= 0 && close(fd) == 0;
}

int ReadFile(intptr_t handle, void *buffer, uint32_t count, uint32_t *read_count, void *overlapped)
{
    ssize_t n = read(fd_of(handle), buffer, count);
    *read_count = n > 0 ? (uint32_t)n : 0;
    return n >= 0;
}

int CancelIo(intptr_t handle)
{
    /* Reads are synchronous, so nothing is pending */
    return fcntl(fd_of(handle), F_GETFD) != -1;
}

int PurgeComm(intptr_t handle, uint32_t flags)
{
    int rx = flags & (PURGE_RXABORT | PURGE_RXCLEAR), tx = flags & (PURGE_TXABORT | PURGE_TXCLEAR);
    if (!rx && !tx)
        return fcntl(fd_of(handle), F_GETFD) != -1;
    return tcflush(fd_of(handle), rx && tx ? TCIOFLUSH : rx ? TCIFLUSH : TCOFLUSH) == 0;
}

/* Parses "baud=1200 parity=N data=8 stop=1" into the DCB */
int BuildCommDCB(const char *definition, DCB *dcb)
{
    char copy[256], *save = NULL;
    snprintf(copy, sizeof copy, "%s", definition);
    for (char *item = strtok_r(copy, " ", &save); item; item = strtok_r(NULL, " ", &save))
    {
        char *value = strchr(item, '=');
        if (!value)
            return 0;
        *value++ = 0;
        if (strcmp(item, "baud") == 0)
            dcb->BaudRate = (uint32_t)atol(value);
        else if (strcmp(item, "data") == 0)
            dcb->ByteSize = (uint8_t)atoi(value);
        else if (strcmp(item, "stop") == 0)
            dcb->StopBits = strcmp(value, "1") == 0 ? 0 : strcmp(value, "1.5") == 0 ? 1 : 2;
        else if (strcmp(item, "parity") == 0 && strchr("NOEMS", toupper((unsigned char)value[0])))
            dcb->Parity = (uint8_t)(strchr("NOEMS", toupper((unsigned char)value[0])) - "NOEMS");
        else
            return 0;
    }
    return 1;
}

/* Applies the DCB's baud rate, byte size, parity and stop bits to the tty */
int SetCommState(intptr_t handle, DCB *dcb)
{
    static const uint32_t rates[][2] = {
        { 110, B110 }, { 300, B300 }, { 1200, B1200 }, { 2400, B2400 }, { 4800, B4800 },
        { 9600, B9600 }, { 19200, B19200 }, { 38400, B38400 }, { 57600, B57600 },
        { 115200, B115200 }, { 230400, B230400 }, { 460800, B460800 }, { 921600, B921600 } };
    static const tcflag_t sizes[] = { CS5, CS6, CS7, CS8 };
    static const tcflag_t parities[] = { 0, PARENB | PARODD, PARENB, PARENB | PARODD | CMSPAR, PARENB | CMSPAR };
    struct termios tio;
    size_t i = 0;
    while (i < sizeof rates / sizeof rates[0] && rates[i][0] != dcb->BaudRate)
        i++;
    if (i == sizeof rates / sizeof rates[0] || dcb->ByteSize < 5 || dcb->ByteSize > 8 || dcb->Parity > 4
        || tcgetattr(fd_of(handle), &tio) != 0)
        return 0;
    cfsetspeed(&tio, rates[i][1]);
    tio.c_cflag &= ~(CSIZE | PARENB | PARODD | CMSPAR | CSTOPB);
    tio.c_cflag |= sizes[dcb->ByteSize - 5] | parities[dcb->Parity] | (dcb->StopBits ? CSTOPB : 0);
    return tcsetattr(fd_of(handle), TCSANOW, &tio) == 0;
}

/* Applies the read interval timeout, in tenths of a second as the tty counts it */
int SetCommTimeouts(intptr_t handle, COMMTIMEOUTS *timeouts)
{
    struct termios tio;
    uint32_t interval = timeouts->ReadIntervalTimeout;
    if (tcgetattr(fd_of(handle), &tio) != 0)
        return 0;
    /* MAXDWORD asks reads to return at once */
    tio.c_cc[VTIME] = interval == 0xFFFFFFFFu ? 0 : interval / 100 > 255 ? 255 : interval / 100;
    return tcsetattr(fd_of(handle), TCSANOW, &tio) == 0;
}

/* Gives the bytes waiting to be read and to be sent */
int ClearCommError(intptr_t handle, uint32_t *errors, COMSTAT *stat)
{
    int in = 0, out = 0;
    *errors = 0;
    memset(stat, 0, sizeof *stat);
    if (ioctl(fd_of(handle), FIONREAD, &in) != 0 || ioctl(fd_of(handle), TIOCOUTQ, &out) != 0)
        return 0;
    stat->cbInQue = (uint32_t)in;
    stat->cbOutQue = (uint32_t)out;
    return 1;
}

/* Registry keys are handles to their folder's path */
int RegOpenKeyEx(uintptr_t key, const char *subkey, int options, int access, uintptr_t *result)
{
    char dir[512];
    struct stat st;
    if (key != HKEY_LOCAL_MACHINE)
        return ERROR_FILE_NOT_FOUND;
    machine_key_dir(subkey, dir, sizeof dir);
    if (stat(dir, &st) != 0 || !S_ISDIR(st.st_mode))
        return ERROR_FILE_NOT_FOUND;
    *result = (uintptr_t)strdup(dir);
    return 0;
}

/* The data of a named string value, as UTF-16 */
int RegQueryValueEx(uintptr_t key, const uint16_t *value_name, int reserved, uint32_t *type,
                    uint16_t *data, uint32_t *data_size)
{
    struct port_entry ports[MAX_PORTS];
    char name[256];
    size_t n = 0;
    for (; value_name[n] && n + 1 < sizeof name; n++)
        name[n] = value_name[n] < 0x80 ? (char)value_name[n] : '?';
    name[n] = 0;

    int count = load_values((const char *)key, ports, MAX_PORTS), i = 0;
    while (i < count && strcmp(ports[i].tty, name) != 0)
        i++;
    if (i == count)
        return ERROR_FILE_NOT_FOUND;
    size_t len = strlen(ports[i].com);
    uint32_t needed = (uint32_t)((len + 1) * 2);
    *type = REG_SZ;
    if (needed > *data_size)
    {
        *data_size = needed;
        return ERROR_MORE_DATA;
    }
    for (size_t c = 0; c <= len; c++)
        data[c] = (unsigned char)ports[i].com[c];
    *data_size = needed;
    return 0;
}

int RegCloseKey(uintptr_t key)
{
    free((void *)key);
    return 0;
}
