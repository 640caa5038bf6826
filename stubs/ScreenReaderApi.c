/*
 * Stand-in for the native Lib\ScreenReaderApi.dll, which on Windows drives the JAWS and NVDA
 * screen readers and SAPI speech. It acts as if both readers are running and "speaks" by
 * writing one line to standard output, or by appending it to the file that the environment
 * variable SCREENREADER_STUB_LOG names.
 */
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static const char *names[] = { "Jaws", "Nvda" };
static int current = 1;
static int sapiEnabled = 1;
static int sapiRate = 50;

static void writeLine(const char *format, ...)
{
    const char *path = getenv("SCREENREADER_STUB_LOG");
    FILE *out = path ? fopen(path, "a") : stdout;
    va_list args;
    va_start(args, format);
    vfprintf(out, format, args);
    va_end(args);
    if (out == stdout)
        fflush(out);
    else
        fclose(out);
}

static const char *mode(int interrupt)
{
    return interrupt ? "interrupting" : "queued";
}

int sayString(const char *stringToSay, int interrupt)
{
    writeLine("%s %s: %s\n", names[current - 1], mode(interrupt), stringToSay);
    return 1;
}

int stopSpeech(void)
{
    writeLine("%s: speech stopped\n", names[current - 1]);
    return 1;
}

int getCurrentScreenReader(void)
{
    return current;
}

int setCurrentScreenReader(int sr)
{
    if (sr != 1 && sr != 2)
        return 0;
    current = sr;
    return 1;
}

char *getCurrentScreenReaderName(void)
{
    return strdup(names[current - 1]);
}

int setScreenReaderName(const char *name)
{
    for (int i = 0; i < 2; i++)
        if (strcasecmp(name, names[i]) == 0)
            return setCurrentScreenReader(i + 1);
    return 0;
}

int sapiIsEnabled(void)
{
    return sapiEnabled;
}

int sapiEnable(int enable)
{
    sapiEnabled = enable != 0;
    return 1;
}

int sapiSayString(const char *stringToSay, int interrupt)
{
    if (!sapiEnabled)
        return 0;
    writeLine("SAPI rate %d %s: %s\n", sapiRate, mode(interrupt), stringToSay);
    return 1;
}

int sapiSetRate(int rate)
{
    sapiRate = rate;
    return 1;
}

int sapiGetRate(void)
{
    return sapiRate;
}
