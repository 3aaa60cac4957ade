/*
 * Stand-in for Windows' winspool.Drv, for PrintHandler (004_DalleRix) under Mono.
 *
 * Only the calls PrintHandler makes. Each document is handed unchanged to CUPS as one raw job on
 * the queue named in OpenPrinterA; a raw CUPS queue has no back channel, so ReadPrinter reads
 * nothing. Windows' BOOL results: nonzero for success.
 */
#include <errno.h>
#include <stdlib.h>
#include <string.h>
#include <cups/cups.h>

typedef struct
{
    char *pDocName;
    char *pOutputFile;
    char *pDataType;
} DOCINFOA;

typedef struct
{
    char *queue;
    int job;
} printer;

int OpenPrinterA(const char *pPrinterName, void **phPrinter, void *pDefault)
{
    cups_dest_t *dest = cupsGetNamedDest(CUPS_HTTP_DEFAULT, pPrinterName, NULL);
    *phPrinter = NULL;
    if (dest == NULL)
    {
        errno = ENOENT;
        return 0;
    }
    cupsFreeDests(1, dest);

    printer *p = calloc(1, sizeof(printer));
    p->queue = strdup(pPrinterName);
    *phPrinter = p;
    return 1;
}

int StartDocPrinterA(printer *hPrinter, int Level, DOCINFOA *pDocInfo)
{
    hPrinter->job = cupsCreateJob(CUPS_HTTP_DEFAULT, hPrinter->queue, pDocInfo->pDocName, 0, NULL);
    if (hPrinter->job == 0)
        return 0;
    if (cupsStartDocument(CUPS_HTTP_DEFAULT, hPrinter->queue, hPrinter->job, pDocInfo->pDocName,
                          CUPS_FORMAT_RAW, 1) != HTTP_STATUS_CONTINUE)
    {
        cupsCancelJob(hPrinter->queue, hPrinter->job);
        hPrinter->job = 0;
        return 0;
    }
    return hPrinter->job;
}

int StartPagePrinter(printer *hPrinter)
{
    return hPrinter->job != 0;
}

int WritePrinter(printer *hPrinter, const void *pBuf, int cbBuf, int *pcWritten)
{
    *pcWritten = 0;
    if (hPrinter->job == 0 ||
        cupsWriteRequestData(CUPS_HTTP_DEFAULT, pBuf, (size_t)cbBuf) != HTTP_STATUS_CONTINUE)
        return 0;
    *pcWritten = cbBuf;
    return 1;
}

int EndPagePrinter(printer *hPrinter)
{
    return hPrinter->job != 0;
}

int EndDocPrinter(printer *hPrinter)
{
    if (hPrinter->job == 0)
        return 0;
    hPrinter->job = 0;
    return cupsFinishDocument(CUPS_HTTP_DEFAULT, hPrinter->queue) == IPP_STATUS_OK;
}

int ClosePrinter(printer *hPrinter)
{
    free(hPrinter->queue);
    free(hPrinter);
    return 1;
}

int ReadPrinter(printer *hPrinter, void *pBuf, int cbBuf, int *pNoBytesRead)
{
    *pNoBytesRead = 0;
    errno = ENOTSUP;
    return 0;
}
