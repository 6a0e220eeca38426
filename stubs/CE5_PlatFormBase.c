/* Stand-in for the controller's platform library CE5_PlatFormBase.dll (imported by Platform in
 * src/LANNOTRA/PlatForm.cs); a plain stand-in for running under Mono on Linux, not the real
 * thing.  The backplane is described by the simulator's module table (env DCON_SIM_TABLE, default
 * modules.txt in the working folder): its COM0 lines give the slots; a line with board=N is a
 * parallel 8K card whose board ID ChangeSlot returns; any other module is a serial 87K card
 * (ChangeSlot returns -1).  ChangeSlot writes the slot number into the slot file (env
 * DCON_SIM_SLOTFILE, default .simslot) that the simulator reads to know which slot COM0 reaches.
 * The 8K cards' DO state is kept in a state file (env DCON_SIM_SLOTIO, default .simslotio; lines
 * "slot hexvalue"), so it survives across calls and processes; DI comes from the table (dival=).
 * I-8026W analog channels: AI from the table (aival=v0,v1,...), AO (aoval=) kept in the state file
 * too ("slot V ch value").  I-8172W FRnet: 2 ports x 8 groups of 16 channels; the DI words come
 * from the table (frdi=w0,w1,... port 0 groups 0-7, then port 1, hex), the DO words are kept in
 * the state file ("slot N port*8+group hexvalue").  I-8084W counters: kept in the process (below).
 * Build: gcc -shared -fPIC -o libCE5_PlatFormBase.so CE5_PlatFormBase.c */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define MAXSLOT 32
struct slot { int used, board; unsigned int di, dout; float ai[8], ao[8]; unsigned short frdi[16], frdo[16]; };

static const char *path(const char *env, const char *def) { const char *p = getenv(env); return p && *p ? p : def; }

/* Comma lists of the table: floats, or hex words. */
static void floats(const char *p, float *v, int n)
{
    for (int i = 0; i < n && *p; i++) { char *e; v[i] = strtof(p, &e); if (*e != ',') break; p = e + 1; }
}

static void words(const char *p, unsigned short *v, int n)
{
    for (int i = 0; i < n && *p; i++) { char *e; v[i] = (unsigned short)strtoul(p, &e, 16); if (*e != ',') break; p = e + 1; }
}

/* Reads the table: returns the slot count ("slots N" line, default 8) and fills s[]. */
static int load(struct slot *s)
{
    char line[512], *tok[32];
    int count = 8;
    memset(s, 0, sizeof(struct slot) * MAXSLOT);
    FILE *f = fopen(path("DCON_SIM_TABLE", "modules.txt"), "r");
    if (!f) return count;
    while (fgets(line, sizeof line, f)) {
        int n = 0;
        for (char *t = strtok(line, " \t\r\n"); t && n < 32; t = strtok(NULL, " \t\r\n")) tok[n++] = t;
        if (n == 0 || tok[0][0] == '#') continue;
        if (n >= 2 && strcmp(tok[0], "slots") == 0) { count = atoi(tok[1]); continue; }
        if (n < 3 || strcmp(tok[0], "COM0") != 0) continue;
        int k = (int)strtol(tok[1], NULL, 16);
        if (k < 0 || k >= MAXSLOT) continue;
        s[k].used = 1; s[k].board = -1;
        for (int i = 3; i < n; i++) {
            if (strncmp(tok[i], "board=", 6) == 0) s[k].board = atoi(tok[i] + 6);
            else if (strncmp(tok[i], "dival=", 6) == 0) s[k].di = (unsigned int)strtoul(tok[i] + 6, NULL, 16);
            else if (strncmp(tok[i], "doval=", 6) == 0) s[k].dout = (unsigned int)strtoul(tok[i] + 6, NULL, 16);
            else if (strncmp(tok[i], "aival=", 6) == 0) floats(tok[i] + 6, s[k].ai, 8);
            else if (strncmp(tok[i], "aoval=", 6) == 0) floats(tok[i] + 6, s[k].ao, 8);
            else if (strncmp(tok[i], "frdi=", 5) == 0) words(tok[i] + 5, s[k].frdi, 16);
        }
    }
    fclose(f);
    if ((f = fopen(path("DCON_SIM_SLOTIO", ".simslotio"), "r"))) {   /* outputs written earlier */
        int k, c; unsigned int v; float fv;
        while (fgets(line, sizeof line, f)) {
            if (sscanf(line, "%d V %d %f", &k, &c, &fv) == 3) { if (k >= 0 && k < MAXSLOT && c >= 0 && c < 8) s[k].ao[c] = fv; }
            else if (sscanf(line, "%d N %d %x", &k, &c, &v) == 3) { if (k >= 0 && k < MAXSLOT && c >= 0 && c < 16) s[k].frdo[c] = (unsigned short)v; }
            else if (sscanf(line, "%d %x", &k, &v) == 2 && k >= 0 && k < MAXSLOT) s[k].dout = v;
        }
        fclose(f);
    }
    return count;
}

/* Writes the outputs of the parallel cards to the state file. */
static void save(struct slot *s)
{
    FILE *f = fopen(path("DCON_SIM_SLOTIO", ".simslotio"), "w");
    if (!f) return;
    for (int k = 0; k < MAXSLOT; k++) {
        if (!s[k].used || s[k].board < 0) continue;
        fprintf(f, "%d %X\n", k, s[k].dout);
        for (int i = 0; i < 8; i++) fprintf(f, "%d V %d %g\n", k, i, s[k].ao[i]);
        for (int i = 0; i < 16; i++) fprintf(f, "%d N %d %X\n", k, i, s[k].frdo[i]);
    }
    fclose(f);
}

static unsigned int mask(short ch) { return (ch <= 0 || ch >= 32) ? 0xFFFFFFFFu : ((1u << ch) - 1); }

int QueryCounter(long long *count)
{
    struct timespec ts;
    if (!count || clock_gettime(CLOCK_MONOTONIC, &ts) != 0) return 0;
    *count = (long long)ts.tv_sec * 1000000000LL + ts.tv_nsec;
    return 1;
}

int QueryFrequency(long long *freq) { if (!freq) return 0; *freq = 1000000000LL; return 1; }

int GetMCUSlotCount(void) { struct slot s[MAXSLOT]; return load(s); }

int IsSlot(short slot)            /* 1 = a module sits in the slot */
{
    struct slot s[MAXSLOT];
    int count = load(s);
    return slot >= 0 && slot < count && slot < MAXSLOT && s[slot].used ? 1 : 0;
}

short ChangeSlot(unsigned char slot)
{
    struct slot s[MAXSLOT];
    load(s);
    FILE *f = fopen(path("DCON_SIM_SLOTFILE", ".simslot"), "w");
    if (f) { fprintf(f, "%d\n", slot); fclose(f); }
    return (short)(slot < MAXSLOT && s[slot].used ? s[slot].board : -1);
}

unsigned int FloatToHex(float f) { unsigned int u; memcpy(&u, &f, sizeof u); return u; }

/* doCh/diCh = channel count of the card (masks the value); <= 0 means all 32 bits. */
void i8KWriteDO(short slot, short doCh, unsigned int val)
{
    struct slot s[MAXSLOT];
    load(s);
    if (slot < 0 || slot >= MAXSLOT) return;
    s[slot].dout = val & mask(doCh);
    save(s);
}

unsigned int i8KReadDO(short slot)
{
    struct slot s[MAXSLOT];
    load(s);
    return slot >= 0 && slot < MAXSLOT ? s[slot].dout : 0;
}

unsigned int i8KDI(short slot, short diCh)
{
    struct slot s[MAXSLOT];
    load(s);
    return slot >= 0 && slot < MAXSLOT ? s[slot].di & mask(diCh) : 0;
}

/* I-8026W analog channels 0-7: AI value, AO write and read-back (the unit of the card's range). */
float i8KAI(short slot, short ch)
{
    struct slot s[MAXSLOT];
    load(s);
    return slot >= 0 && slot < MAXSLOT && ch >= 0 && ch < 8 ? s[slot].ai[ch] : 0;
}

void i8KWriteAO(short slot, short ch, float val)
{
    struct slot s[MAXSLOT];
    load(s);
    if (slot < 0 || slot >= MAXSLOT || ch < 0 || ch >= 8) return;
    s[slot].ao[ch] = val;
    save(s);
}

float i8KReadAO(short slot, short ch)
{
    struct slot s[MAXSLOT];
    load(s);
    return slot >= 0 && slot < MAXSLOT && ch >= 0 && ch < 8 ? s[slot].ao[ch] : 0;
}

/* I-8172W FRnet: the 16-channel DI or DO word of a group (0-7) on a port (0-1). */
static int fr(short slot, short port, short group)
{
    return slot >= 0 && slot < MAXSLOT && port >= 0 && port < 2 && group >= 0 && group < 8 ? port * 8 + group : -1;
}

unsigned short FRnetDI(short slot, short port, short group)
{
    struct slot s[MAXSLOT];
    load(s);
    int i = fr(slot, port, group);
    return i < 0 ? 0 : s[slot].frdi[i];
}

void FRnetWriteDO(short slot, short port, short group, unsigned short val)
{
    struct slot s[MAXSLOT];
    load(s);
    int i = fr(slot, port, group);
    if (i < 0) return;
    s[slot].frdo[i] = val;
    save(s);
}

unsigned short FRnetReadDO(short slot, short port, short group)
{
    struct slot s[MAXSLOT];
    load(s);
    int i = fr(slot, port, group);
    return i < 0 ? 0 : s[slot].frdo[i];
}

/* I-8084W counter card, channels 0-7: mode (0 up counter, 1 frequency, 2 pulse/direction,
 * 3 up/down) and XOR per channel, kept in this process. Channel ch counts 10*(ch+1) pulses a
 * second from the library's first call or its last clear; in frequency mode it reads that rate. */
static struct { int used; short mode[8], xor[8]; long long base[8]; } c84[MAXSLOT];

static long long now_ms(void) { long long n = 0; QueryCounter(&n); return n / 1000000LL; }

static int cnt84(short slot, short ch)
{
    if (slot < 0 || slot >= MAXSLOT || ch < 0 || ch >= 8) return 0;
    if (!c84[slot].used) { c84[slot].used = 1; for (int i = 0; i < 8; i++) c84[slot].base[i] = now_ms(); }
    return 1;
}

unsigned int i8084ReadCnt(short slot, short ch)
{
    if (!cnt84(slot, ch)) return 0;
    if (c84[slot].mode[ch] == 1) return 10u * (ch + 1);
    return (unsigned int)((now_ms() - c84[slot].base[ch]) * 10 * (ch + 1) / 1000);
}

void i8084ClearCnt(short slot, short ch) { if (cnt84(slot, ch)) c84[slot].base[ch] = now_ms(); }

int i8084GetConfig(short slot, short ch, short *mode, short *xor)
{
    if (!cnt84(slot, ch)) return -1;
    *mode = c84[slot].mode[ch]; *xor = c84[slot].xor[ch];
    return 0;
}

int i8084SetConfig(short slot, short ch, short mode, short xor)
{
    if (!cnt84(slot, ch) || mode < 0 || mode > 3) return -1;
    c84[slot].mode[ch] = mode; c84[slot].xor[ch] = xor ? 1 : 0;
    return 0;
}
