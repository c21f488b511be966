/*
 * Stand-in for the FTDI D2XX driver library (FTD2XX.dll), the twelve entry points that
 * SensoWin's Communication/FTD2XX.cs declares. There is no FTDI chip here: the devices listed
 * are those the SME/FCU device stand-in (stubs/Ftdi/FtdiDevice.cs) offers, and each opened
 * handle carries its bytes over a TCP connection to that stand-in on 127.0.0.1. The port is
 * taken from the environment variable FTDI_STANDIN_PORT (default 50510). With no stand-in
 * running the device list is empty and every open fails.
 *
 * Built as libFTD2XX.dll.so, a file name Mono probes for the DllImport name
 * "FTD2XX.dll" next to the calling assembly.
 */
#include <errno.h>
#include <netinet/in.h>
#include <netinet/tcp.h>
#include <poll.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/ioctl.h>
#include <sys/socket.h>
#include <sys/time.h>
#include <arpa/inet.h>
#include <unistd.h>

typedef uint32_t DWORD;

enum
{
	FT_OK = 0,
	FT_INVALID_HANDLE = 1,
	FT_DEVICE_NOT_FOUND = 2,
	FT_IO_ERROR = 4,
	FT_INVALID_PARAMETER = 6,
	FT_INVALID_BAUD_RATE = 7
};

#define FT_OPEN_BY_SERIAL_NUMBER 1
#define FT_PURGE_RX 1
#define MAX_DEVICES 16
#define MAX_HANDLES 32
#define SERIAL_LEN 16
#define DESCRIPTION_LEN 64

struct device
{
	char serial[SERIAL_LEN];
	char description[DESCRIPTION_LEN];
};

struct handle
{
	int fd; /* 0 = slot free (fd 0 is stdin and never a socket here) */
	DWORD readTimeout; /* ms, 0 = wait for all bytes as the driver does by default */
};

static struct device s_devices[MAX_DEVICES];
static DWORD s_deviceCount;
static struct handle s_handles[MAX_HANDLES];

/* Connects to the device stand-in and sends one request line; returns the socket or -1. */
static int Connect(const char *request)
{
	const char *portStr = getenv("FTDI_STANDIN_PORT");
	int port = (portStr != NULL && *portStr != '\0') ? atoi(portStr) : 50510;
	struct sockaddr_in addr;
	int fd = socket(AF_INET, SOCK_STREAM, 0);
	int one = 1;

	if (fd < 0)
		return -1;
	memset(&addr, 0, sizeof(addr));
	addr.sin_family = AF_INET;
	addr.sin_port = htons((uint16_t)port);
	addr.sin_addr.s_addr = htonl(INADDR_LOOPBACK);
	if (connect(fd, (struct sockaddr *)&addr, sizeof(addr)) != 0
		|| send(fd, request, strlen(request), MSG_NOSIGNAL) != (ssize_t)strlen(request))
	{
		close(fd);
		return -1;
	}
	setsockopt(fd, IPPROTO_TCP, TCP_NODELAY, &one, sizeof(one));
	return fd;
}

/* Reads one '\n'-terminated line (without it); returns its length or -1 at end of stream. */
static int ReadLine(int fd, char *line, int size)
{
	int len = 0;
	char c;

	while (recv(fd, &c, 1, 0) == 1)
	{
		if (c == '\n')
		{
			line[len] = '\0';
			return len;
		}
		if (len < size - 1)
			line[len++] = c;
	}
	return -1;
}

static struct handle *GetHandle(uintptr_t ftHandle)
{
	if (ftHandle == 0 || ftHandle > MAX_HANDLES || s_handles[ftHandle - 1].fd == 0)
		return NULL;
	return &s_handles[ftHandle - 1];
}

/* Asks the stand-in for its devices: one "serial<TAB>description" line each. */
int FT_CreateDeviceInfoList(DWORD *lpdwNumDevs)
{
	char line[SERIAL_LEN + DESCRIPTION_LEN + 2];
	int fd = Connect("LIST\n");

	s_deviceCount = 0;
	if (fd >= 0)
	{
		while (s_deviceCount < MAX_DEVICES && ReadLine(fd, line, sizeof(line)) >= 0)
		{
			char *tab = strchr(line, '\t');
			if (tab == NULL)
				continue;
			*tab = '\0';
			snprintf(s_devices[s_deviceCount].serial, SERIAL_LEN, "%.15s", line);
			snprintf(s_devices[s_deviceCount].description, DESCRIPTION_LEN, "%.63s", tab + 1);
			s_deviceCount++;
		}
		close(fd);
	}
	*lpdwNumDevs = s_deviceCount;
	return FT_OK;
}

/* The caller's buffers hold 16 (serial) and 64 (description) bytes, as the driver documents. */
int FT_GetDeviceInfoDetail(DWORD dwIndex, DWORD *lpdwFlags, DWORD *lpdwType, DWORD *lpdwID,
	DWORD *lpdwLocId, void *pcSerialNumber, void *pcDescription, uintptr_t *ftHandle)
{
	if (dwIndex >= s_deviceCount)
		return FT_DEVICE_NOT_FOUND;
	*lpdwFlags = 0;
	*lpdwType = 5; /* FT232R */
	*lpdwID = 0x04036001;
	*lpdwLocId = dwIndex + 1;
	strcpy((char *)pcSerialNumber, s_devices[dwIndex].serial);
	strcpy((char *)pcDescription, s_devices[dwIndex].description);
	*ftHandle = 0;
	return FT_OK;
}

int FT_OpenEx(void *pvArg1, DWORD dwFlags, uintptr_t *ftHandle)
{
	char request[SERIAL_LEN + 8];
	char reply[8];
	int slot;
	int fd;

	*ftHandle = 0;
	if (dwFlags != FT_OPEN_BY_SERIAL_NUMBER || pvArg1 == NULL)
		return FT_INVALID_PARAMETER;
	for (slot = 0; slot < MAX_HANDLES && s_handles[slot].fd != 0; slot++)
		;
	if (slot == MAX_HANDLES)
		return FT_DEVICE_NOT_FOUND;
	snprintf(request, sizeof(request), "OPEN %.15s\n", (const char *)pvArg1);
	fd = Connect(request);
	if (fd < 0)
		return FT_DEVICE_NOT_FOUND;
	if (ReadLine(fd, reply, sizeof(reply)) < 0 || strcmp(reply, "OK") != 0)
	{
		close(fd);
		return FT_DEVICE_NOT_FOUND;
	}
	s_handles[slot].fd = fd;
	s_handles[slot].readTimeout = 0;
	*ftHandle = (uintptr_t)slot + 1;
	return FT_OK;
}

int FT_Close(uintptr_t ftHandle)
{
	struct handle *h = GetHandle(ftHandle);
	if (h == NULL)
		return FT_INVALID_HANDLE;
	close(h->fd);
	h->fd = 0;
	return FT_OK;
}

/* Waits until all bytes are there or the read timeout runs out; a timeout is not an error. */
int FT_Read(uintptr_t ftHandle, void *lpBuffer, DWORD dwBytesToRead, DWORD *lpdwBytesReturned)
{
	struct handle *h = GetHandle(ftHandle);
	struct timeval start, now;
	DWORD got = 0;

	*lpdwBytesReturned = 0;
	if (h == NULL)
		return FT_INVALID_HANDLE;
	gettimeofday(&start, NULL);
	while (got < dwBytesToRead)
	{
		struct pollfd pfd = { h->fd, POLLIN, 0 };
		int wait = -1;
		ssize_t n;

		if (h->readTimeout != 0)
		{
			long elapsed;
			gettimeofday(&now, NULL);
			elapsed = (now.tv_sec - start.tv_sec) * 1000 + (now.tv_usec - start.tv_usec) / 1000;
			if (elapsed >= (long)h->readTimeout)
				break;
			wait = (int)(h->readTimeout - elapsed);
		}
		n = poll(&pfd, 1, wait);
		if (n < 0 && errno == EINTR)
			continue;
		if (n <= 0)
			break;
		n = recv(h->fd, (char *)lpBuffer + got, dwBytesToRead - got, 0);
		if (n <= 0)
		{
			*lpdwBytesReturned = got;
			return FT_IO_ERROR;
		}
		got += (DWORD)n;
	}
	*lpdwBytesReturned = got;
	return FT_OK;
}

int FT_Write(uintptr_t ftHandle, void *lpBuffer, DWORD dwBytesToWrite, DWORD *lpdwBytesWritten)
{
	struct handle *h = GetHandle(ftHandle);
	DWORD sent = 0;

	*lpdwBytesWritten = 0;
	if (h == NULL)
		return FT_INVALID_HANDLE;
	while (sent < dwBytesToWrite)
	{
		ssize_t n = send(h->fd, (char *)lpBuffer + sent, dwBytesToWrite - sent, MSG_NOSIGNAL);
		if (n <= 0)
		{
			*lpdwBytesWritten = sent;
			return FT_IO_ERROR;
		}
		sent += (DWORD)n;
	}
	*lpdwBytesWritten = sent;
	return FT_OK;
}

/* Purging RX drops the bytes received so far; TX has nothing to drop, writes go out at once. */
int FT_Purge(uintptr_t ftHandle, DWORD dwMask)
{
	struct handle *h = GetHandle(ftHandle);
	char buf[256];

	if (h == NULL)
		return FT_INVALID_HANDLE;
	if (dwMask & FT_PURGE_RX)
	{
		while (recv(h->fd, buf, sizeof(buf), MSG_DONTWAIT) > 0)
			;
	}
	return FT_OK;
}

int FT_SetTimeouts(uintptr_t ftHandle, DWORD dwReadTimeout, DWORD dwWriteTimeout)
{
	struct handle *h = GetHandle(ftHandle);
	if (h == NULL)
		return FT_INVALID_HANDLE;
	h->readTimeout = dwReadTimeout;
	return FT_OK;
}

int FT_GetQueueStatus(uintptr_t ftHandle, DWORD *lpdwAmountInRxQueue)
{
	struct handle *h = GetHandle(ftHandle);
	int available = 0;

	if (h == NULL)
		return FT_INVALID_HANDLE;
	if (ioctl(h->fd, FIONREAD, &available) != 0)
		return FT_IO_ERROR;
	*lpdwAmountInRxQueue = (DWORD)available;
	return FT_OK;
}

int FT_SetBaudRate(uintptr_t ftHandle, DWORD dwBaudRate)
{
	if (GetHandle(ftHandle) == NULL)
		return FT_INVALID_HANDLE;
	return dwBaudRate == 0 ? FT_INVALID_BAUD_RATE : FT_OK;
}

int FT_SetDataCharacteristics(uintptr_t ftHandle, unsigned char uWordLength, unsigned char uStopBits,
	unsigned char uParity)
{
	if (GetHandle(ftHandle) == NULL)
		return FT_INVALID_HANDLE;
	return (uWordLength < 5 || uWordLength > 8 || uStopBits > 2 || uParity > 4) ? FT_INVALID_PARAMETER : FT_OK;
}

int FT_SetFlowControl(uintptr_t ftHandle, unsigned short usFlowControl, unsigned char uXon, unsigned char uXoff)
{
	if (GetHandle(ftHandle) == NULL)
		return FT_INVALID_HANDLE;
	return FT_OK;
}
