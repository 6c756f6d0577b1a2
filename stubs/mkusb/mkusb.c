/*
 * STAND-IN for the UPRtek MK350 spectrometer's vendor driver mkusb.dll (declared in src/ELROTIA/elroTia.cs).
 * Only the functions UprtekInterface calls. Built with gcc -shared into a file literally named ".\mkusb.dll"
 * beside the exe (src/ZenneRex.csproj), which Mono on Linux loads for DllImport(".\\mkusb.dll").
 *
 * The light it "sees" comes from a text file: env MK350_LIGHT, default /tmp/zennerex-bench/mk350.txt,
 * re-read at every capture. Lines:
 *   <id>=<value>          a reading; id is the elroTia DATA_* number, decimal or 0x hex (0x0101=lux, 0x0103=CCT, ...)
 *   spectrum=v1,v2,...    380..780 nm, 1 nm steps (a single value applies to all 401 wavelengths)
 *   ---                   separates readings: capture k (k-th successful capture since mk_Init, from 0) uses reading k mod count
 *   fail_capture=1        every capture fails          fail_dark=1   the dark measurement fails
 *   # ...                 comment
 * Ids not in the reading read 0. A missing light file makes captures fail.
 * C# bool returns marshal as a 4-byte int.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define MAX_IDS 256
#define SPEC_FIRST 380
#define SPEC_COUNT 401

static int gIds[MAX_IDS];
static float gValues[MAX_IDS];
static int gIdCount;
static float gSpectrum[SPEC_COUNT];
static int gCaptures;

static const char *lightFile(void)
{
    const char *lPath = getenv("MK350_LIGHT");
    return (lPath && *lPath) ? lPath : "/tmp/zennerex-bench/mk350.txt";
}

static int flagSet(const char *aLine, const char *aName)
{
    size_t lLen = strlen(aName);
    return strncmp(aLine, aName, lLen) == 0 && aLine[lLen] == '=' && atoi(aLine + lLen + 1) != 0;
}

/* Reads the light file: the reading number aReading (mod count) into the globals when aReading >= 0.
 * Returns -1 if the file is missing, else the flags: 1 = fail_capture, 2 = fail_dark. */
static int readLight(int aReading)
{
    FILE *lFile = fopen(lightFile(), "r");
    char lLine[8192];
    int lFlags = 0, lCount = 1, lSection = 0, lTarget;

    if (!lFile)
        return -1;
    while (fgets(lLine, sizeof lLine, lFile))                  /* first pass: flags and number of readings */
    {
        if (strncmp(lLine, "---", 3) == 0)
            lCount++;
        if (flagSet(lLine, "fail_capture"))
            lFlags |= 1;
        if (flagSet(lLine, "fail_dark"))
            lFlags |= 2;
    }
    if (aReading < 0)
    {
        fclose(lFile);
        return lFlags;
    }
    lTarget = aReading % lCount;
    gIdCount = 0;
    memset(gSpectrum, 0, sizeof gSpectrum);
    rewind(lFile);
    while (fgets(lLine, sizeof lLine, lFile))
    {
        char *lEq, *lText;
        lLine[strcspn(lLine, "\r\n")] = 0;
        if (strncmp(lLine, "---", 3) == 0)
        {
            lSection++;
            continue;
        }
        lEq = strchr(lLine, '=');
        if (lSection != lTarget || lLine[0] == '#' || !lEq)
            continue;
        *lEq = 0;
        lText = lEq + 1;
        if (strcmp(lLine, "spectrum") == 0)
        {
            int lN = 0;
            char *lEnd;
            while (lN < SPEC_COUNT)
            {
                float lV = strtof(lText, &lEnd);
                if (lEnd == lText)
                    break;
                gSpectrum[lN++] = lV;
                lText = (*lEnd == ',') ? lEnd + 1 : lEnd;
            }
            if (lN == 1)
                for (int i = 1; i < SPEC_COUNT; i++)
                    gSpectrum[i] = gSpectrum[0];
        }
        else if ((lLine[0] >= '0' && lLine[0] <= '9') && gIdCount < MAX_IDS)
        {
            int lHex = strncasecmp(lLine, "0x", 2) == 0;
            gIds[gIdCount] = (int)strtol(lHex ? lLine + 2 : lLine, NULL, lHex ? 16 : 10);
            gValues[gIdCount++] = strtof(lText, NULL);
        }
    }
    fclose(lFile);
    return lFlags;
}

int mk_Init(int isMonitor, int msec)
{
    (void)isMonitor; (void)msec;
    gCaptures = 0;
    gIdCount = 0;
    memset(gSpectrum, 0, sizeof gSpectrum);
    return 1;
}

int mk_FindFirst(char *name)
{
    if (name)
        strcpy(name, "MK350S");
    return 1;
}

int mk_GetOptSnByName(char *name, char *sn)
{
    (void)name;
    if (sn)
        strcpy(sn, "MK350STUB01");
    return 1;
}

int mk_FindClose(void)
{
    return 1;
}

int mk_OpenSpDev(char *name)
{
    (void)name;
    return 0;
}

void mk_Close(void)
{
}

int mk_Msr_Dark(int i)
{
    (void)i;
    return (readLight(-1) & 2) ? 0 : 1;    /* a missing light file does not stop a dark reading */
}

int mk_Msr_Capture(int i, unsigned short isAuto, unsigned short expTime)
{
    int lFlags;
    (void)i; (void)isAuto; (void)expTime;
    lFlags = readLight(gCaptures);
    if (lFlags < 0 || (lFlags & 1))
        return 0;
    gCaptures++;
    return 1;
}

int mk_GetData(int i, int type, float *data)
{
    (void)i;
    *data = 0;
    for (int k = 0; k < gIdCount; k++)
    {
        if (gIds[k] == type)
            *data = gValues[k];
    }
    return 1;
}

int mk_GetSpectrum(int i, int str, int stp, float *data)
{
    (void)i;
    for (int nm = str; nm <= stp; nm++)
    {
        int lIdx = nm - SPEC_FIRST;
        data[nm - str] = (lIdx >= 0 && lIdx < SPEC_COUNT) ? gSpectrum[lIdx] : 0;
    }
    return 1;
}
