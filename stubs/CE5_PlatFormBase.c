/* Stand-in for the controller's platform library CE5_PlatFormBase.dll (imported by Platform in
 * 012_LANNOTRA/src/PlatForm.cs); a plain stand-in for running under Mono on Linux, not the real
 * thing.  The backplane is described by the simulator's module table (env DCON_SIM_TABLE, default
 * modules.txt in the working folder): its COM0 lines give the slots; a line with board=N is a
 * parallel 8K card whose board ID ChangeSlot returns; any other module is a serial 87K card
 * (ChangeSlot returns -1).  ChangeSlot writes the slot number into the slot file (env
 * DCON_SIM_SLOTFILE, default .simslot) that the simulator reads to know which slot COM0 reaches.
 * The 8K cards' DO state is kept in a state file (env DCON_SIM_SLOTIO, default .simslotio; lines
 * "slot hexvalue"), so it survives across calls and processes; DI comes from the table (dival=).
 * Build: gcc -shared -fPIC -o libCE5_PlatFormBase.so CE5_PlatFormBase.c */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define MAXSLOT 32
struct slot { int used, board; unsigned int di, dout; };

static const char *path(const char *env, const char *def) { const char *p = getenv(env); return p && *p ? p : def; }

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
        }
    }
    fclose(f);
    if ((f = fopen(path("DCON_SIM_SLOTIO", ".simslotio"), "r"))) {   /* DO written earlier */
        int k; unsigned int v;
        while (fscanf(f, "%d %x", &k, &v) == 2) if (k >= 0 && k < MAXSLOT) s[k].dout = v;
        fclose(f);
    }
    return count;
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
    FILE *f = fopen(path("DCON_SIM_SLOTIO", ".simslotio"), "w");
    if (!f) return;
    for (int k = 0; k < MAXSLOT; k++) if (s[k].used && s[k].board >= 0) fprintf(f, "%d %X\n", k, s[k].dout);
    fclose(f);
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
