/*
 * drvstub.c - stands in for a communication driver's native library <NAME>.w32, which
 * BradeVel.BaseClasses.EditDriver.DriverProperty binds through P/Invoke stubs. Only the exports
 * that DriverAPIs calls are written: CreateDriver, ReleaseDriver, GetPropertySize, GetProperty,
 * SetProperty, GetDefaultProperty, InQuiry, StringToDeviceItem, DeviceItemToString,
 * GetDefaultAddress, IsSystemDeviceItem_UINT32, SetExtFileData, GetExtFileData.
 * ABI: cdecl, strings UTF-16 (uint16_t*), BOOL int32, buffers uint8_t*. Every export but
 * CreateDriver takes the driver handle first; several handles live at once, each with its own
 * property store and ext-file store.
 *
 * Built by build.sh into bin/<NAME>.w32, one copy per defaults/<NAME>.txt. At the first
 * CreateDriver the library finds its own path with dladdr and reads <path without .w32>.txt.
 *
 * Defaults file (UTF-8, one entry a line; empty lines and lines starting with '#' are skipped):
 *   key=value          a property default. A key is looked up in the driver's store (what
 *                      SetProperty wrote), then here; a key in neither is not found. Keys compare
 *                      without regard to ASCII case. "deviceitemsize" answers 10 unless set here.
 *                      "separator" (default ".") is the bit separator DeviceItemToString writes.
 *   device=<code>,<prefix>,<group>[,<default>[,<boards>]]
 *                      one line of the device table: <code> the 16-bit device code (decimal or
 *                      0x hex), <prefix> the address prefix, <group> system, bit or word. A
 *                      device of several groups takes one line per group. <default> marks the
 *                      group's default address: the text after the prefix, e.g. 0 or 100.0.
 *                      Without any, a group's default is its first line's prefix with number 0.
 *                      <boards>, board names split by '|' (e.g. 260IF|261IF), gives the device
 *                      the form <board>/<channel 0-255>/<prefix><number>: board index in byte 7,
 *                      channel in byte 6. Leave <default> empty (,,) to give only <boards>.
 *
 * addressform=privato (a key=value line) replaces the device table with the address forms of
 * driver 008 and its variable addresses: see privato.c, which this file includes.
 * Address text: <prefix><decimal number 0-65535>[<'.' or ','><bit 0-15>]. The prefix is the
 * longest table prefix (ASCII case ignored) of the group: bit devices when the bit flag is set,
 * else word and system devices; a bit part is accepted only with the bit flag. A bad prefix,
 * number or bit gives a non-zero result.
 * Device item (deviceitemsize bytes, at least 9): 0-1 model, 2-3 device code LE, 4-5 number LE,
 * 6 channel, 7 board (both 0 without <boards>), 8 bit+1 (0 = no bit), the rest 0.
 * DeviceItemToString writes the table line of the item's code in the bit flag's groups, if any.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t wch;

enum { GRP_SYSTEM = 0, GRP_BIT = 1, GRP_WORD = 2 };
enum { OK = 0, ERR_NOTFOUND = 1, ERR_ADDRESS = 2, ERR_SIZE = 3, ERR_HANDLE = 0xFFFFFFFF };

typedef struct { wch *key, *value; } prop;
typedef struct { prop *p; int n, cap; } props;
typedef struct { uint16_t code; wch *prefix; int group; wch *def, *boards; } device;
typedef struct { uint16_t model; uint8_t *data; uint32_t len; } extfile;
typedef struct { int used; props store; extfile *ext; int next; } driver;

static props g_defaults;
static device *g_dev;
static int g_ndev, g_loaded;
static driver *g_drv;
static int g_ndrv;

/* ---- UTF-16 helpers ---- */
static size_t wlen(const wch *s) { size_t n = 0; while (s && s[n]) n++; return n; }
static wch lower(wch c) { return (c >= 'A' && c <= 'Z') ? (wch)(c + 32) : c; }
static int wieq(const wch *a, const wch *b)
{
	while (*a && lower(*a) == lower(*b)) a++, b++;
	return lower(*a) == lower(*b);
}
static wch *wdup(const wch *s)
{
	size_t n = wlen(s);
	wch *d = malloc((n + 1) * sizeof(wch));
	memcpy(d, s, n * sizeof(wch));
	d[n] = 0;
	return d;
}
/* UTF-8 (n bytes) to a new UTF-16 string; characters of the basic plane only. */
static wch *wfrom8(const char *s, size_t n)
{
	wch *d = malloc((n + 1) * sizeof(wch));
	size_t i = 0, k = 0;
	while (i < n) {
		unsigned char c = (unsigned char)s[i];
		if (c < 0x80) d[k++] = c, i += 1;
		else if ((c & 0xE0) == 0xC0 && i + 1 < n) d[k++] = (wch)(((c & 0x1F) << 6) | (s[i + 1] & 0x3F)), i += 2;
		else if ((c & 0xF0) == 0xE0 && i + 2 < n) d[k++] = (wch)(((c & 0x0F) << 12) | ((s[i + 1] & 0x3F) << 6) | (s[i + 2] & 0x3F)), i += 3;
		else d[k++] = '?', i += 1;
	}
	d[k] = 0;
	return d;
}
static uint32_t wcopy(wch *buf, uint32_t size, const wch *s)
{
	size_t n = wlen(s);
	if (!buf || size == 0) return ERR_SIZE;
	if (n >= size) n = size - 1;
	memcpy(buf, s, n * sizeof(wch));
	buf[n] = 0;
	return OK;
}

static const wch W_EMPTY[] = { 0 };
static const wch W_ITEMSIZE[] = { 'd','e','v','i','c','e','i','t','e','m','s','i','z','e',0 };
static const wch W_TEN[] = { '1','0',0 };
static const wch W_SEPARATOR[] = { 's','e','p','a','r','a','t','o','r',0 };


/* ---- property stores ---- */
static prop *pfind(props *ps, const wch *key)
{
	for (int i = 0; key && i < ps->n; i++)
		if (wieq(ps->p[i].key, key)) return &ps->p[i];
	return NULL;
}
static void pset(props *ps, const wch *key, const wch *value)
{
	prop *p = pfind(ps, key);
	if (!p) {
		if (ps->n == ps->cap) ps->p = realloc(ps->p, (ps->cap = ps->cap * 2 + 8) * sizeof(prop));
		p = &ps->p[ps->n++];
		p->key = wdup(key);
	} else free(p->value);
	p->value = wdup(value ? value : W_EMPTY);
}
static const wch *default_of(const wch *key)
{
	prop *p = pfind(&g_defaults, key);
	if (p) return p->value;
	if (key && wieq(key, W_ITEMSIZE)) return W_TEN;
	return NULL;
}

/* ---- defaults file ---- */
/* Splits s at commas into at most max fields, trimming spaces; returns the count. */
static int split(char *s, char **f, int max)
{
	int n = 0;
	while (n < max) {
		while (*s == ' ' || *s == '\t') s++;
		f[n++] = s;
		char *c = strchr(s, ',');
		char *e = c ? c : s + strlen(s);
		while (e > s && (e[-1] == ' ' || e[-1] == '\t')) e--;
		if (!c) { *e = 0; break; }
		*e = 0;
		s = c + 1;
	}
	return n;
}
static void load_defaults(void)
{
	Dl_info info;
	char path[4096], line[4096];
	g_loaded = 1;
	if (!dladdr((void *)load_defaults, &info) || !info.dli_fname) return;
	snprintf(path, sizeof path - 4, "%s", info.dli_fname);
	char *dot = strrchr(path, '.');
	if (dot && strchr(dot, '/') == NULL) *dot = 0;
	strcat(path, ".txt");
	FILE *f = fopen(path, "r");
	if (!f) return;
	while (fgets(line, sizeof line, f)) {
		line[strcspn(line, "\r\n")] = 0;
		char *eq = strchr(line, '=');
		if (line[0] == '#' || !eq) continue;
		*eq = 0;
		if (strcmp(line, "device") == 0) {
			char *fld[5];
			int n = split(eq + 1, fld, 5);
			if (n < 3 || !fld[1][0]) continue;
			int grp = strcmp(fld[2], "system") == 0 ? GRP_SYSTEM : strcmp(fld[2], "bit") == 0 ? GRP_BIT
				: strcmp(fld[2], "word") == 0 ? GRP_WORD : -1;
			if (grp < 0) continue;
			g_dev = realloc(g_dev, (g_ndev + 1) * sizeof(device));
			device *d = &g_dev[g_ndev++];
			d->code = (uint16_t)strtoul(fld[0], NULL, 0);
			d->prefix = wfrom8(fld[1], strlen(fld[1]));
			d->group = grp;
			d->def = n > 3 && fld[3][0] ? wfrom8(fld[3], strlen(fld[3])) : NULL;
			d->boards = n > 4 && fld[4][0] ? wfrom8(fld[4], strlen(fld[4])) : NULL;
		} else {
			wch *k = wfrom8(line, strlen(line)), *v = wfrom8(eq + 1, strlen(eq + 1));
			pset(&g_defaults, k, v);
			free(k);
			free(v);
		}
	}
	fclose(f);
}

static driver *drv(uint32_t h)
{
	return (h >= 1 && (int)h <= g_ndrv && g_drv[h - 1].used) ? &g_drv[h - 1] : NULL;
}

/* ---- addresses ---- */
static int in_group(const device *d, int bit)
{
	return bit ? d->group == GRP_BIT : d->group != GRP_BIT;
}
/* The longest prefix of the group that starts s; *len gets its length. */
static const device *match_prefix(const wch *s, int bit, size_t *len)
{
	const device *best = NULL;
	for (int i = 0; i < g_ndev; i++) {
		size_t n = wlen(g_dev[i].prefix), k = 0;
		if (!in_group(&g_dev[i], bit)) continue;
		while (k < n && s[k] && lower(s[k]) == lower(g_dev[i].prefix[k])) k++;
		if (k == n && (!best || n > *len)) best = &g_dev[i], *len = n;
	}
	return best;
}
/* Reads decimal digits at *s up to max; moves *s past them. -1 when there is none or too big. */
static long number(const wch **s, long max)
{
	long v = 0;
	const wch *p = *s;
	if (*p < '0' || *p > '9') return -1;
	while (*p >= '0' && *p <= '9') {
		v = v * 10 + (*p++ - '0');
		if (v > max) return -1;
	}
	*s = p;
	return v;
}
/* Board i of d's list and its length in *n; NULL past the end. */
static const wch *board_at(const device *d, int i, size_t *n)
{
	for (const wch *b = d->boards; b && *b; i--) {
		size_t k = 0;
		while (b[k] && b[k] != '|') k++;
		if (i == 0) return *n = k, b;
		b += k + (b[k] == '|');
	}
	return NULL;
}
/*
 * Parses address text into item, one step per part: board and channel (devices with <boards>
 * only), prefix, number, optional bit.
 */
static uint32_t parse_address(uint16_t model, const wch *s, int bit, uint8_t *item, uint16_t size)
{
	size_t plen = 0, blen = 0, k;
	const device *d;
	const wch *bs = s, *c, *bn;
	long num, b = -1, ch = -1, bd = -1;
	if (!item || size < 9) return ERR_SIZE;
	while (s && s[blen] && s[blen] != '/') blen++;
	if (s && s[blen] == '/' && blen && (c = s + blen + 1, (ch = number(&c, 255)) >= 0) && *c == '/') s = c + 1;
	else blen = 0, ch = 0;
	if (!s || !(d = match_prefix(s, bit, &plen))) return ERR_ADDRESS;
	for (int i = 0; blen && bd < 0 && (bn = board_at(d, i, &k)); i++) {
		bd = k == blen ? i : -1;
		for (size_t j = 0; bd >= 0 && j < blen; j++) if (lower(bn[j]) != lower(bs[j])) bd = -1;
	}
	if (!d->boards != !blen || (blen && bd < 0)) return ERR_ADDRESS;
	s += plen;
	if ((num = number(&s, 65535)) < 0) return ERR_ADDRESS;
	if (*s == '.' || *s == ',') {
		s++;
		if (!bit || (b = number(&s, 15)) < 0) return ERR_ADDRESS;
	}
	if (*s) return ERR_ADDRESS;
	memset(item, 0, size);
	item[0] = (uint8_t)model, item[1] = (uint8_t)(model >> 8);
	item[2] = (uint8_t)d->code, item[3] = (uint8_t)(d->code >> 8);
	item[4] = (uint8_t)num, item[5] = (uint8_t)(num >> 8);
	item[6] = (uint8_t)ch, item[7] = (uint8_t)(bd < 0 ? 0 : bd);
	item[8] = (uint8_t)(b + 1);
	return OK;
}
static const device *device_of(const uint8_t *item, int bit)
{
	uint16_t code = (uint16_t)(item[2] | item[3] << 8);
	const device *any = NULL;
	for (int i = 0; i < g_ndev; i++)
		if (g_dev[i].code == code) {
			if (in_group(&g_dev[i], bit)) return &g_dev[i];
			if (!any) any = &g_dev[i];
		}
	return any;
}

#include "privato.c"

/* ---- exports ---- */
uint32_t CreateDriver(uint32_t reserved)
{
	(void)reserved;
	if (!g_loaded) load_defaults();
	int i = 0;
	while (i < g_ndrv && g_drv[i].used) i++;
	if (i == g_ndrv) g_drv = realloc(g_drv, ++g_ndrv * sizeof(driver));
	memset(&g_drv[i], 0, sizeof(driver));
	g_drv[i].used = 1;
	return (uint32_t)i + 1;
}
uint32_t ReleaseDriver(uint32_t h)
{
	driver *d = drv(h);
	if (!d) return ERR_HANDLE;
	for (int i = 0; i < d->store.n; i++) free(d->store.p[i].key), free(d->store.p[i].value);
	free(d->store.p);
	for (int i = 0; i < d->next; i++) free(d->ext[i].data);
	free(d->ext);
	memset(d, 0, sizeof(driver));
	return OK;
}
static const wch *lookup(driver *d, const wch *key)
{
	prop *p = pfind(&d->store, key);
	return p ? p->value : default_of(key);
}
/* Characters of the value with its terminator; 0 = not found. The third argument is unused. */
uint32_t GetPropertySize(uint32_t h, const wch *key, uint32_t reserved)
{
	(void)reserved;
	driver *d = drv(h);
	const wch *v = d ? lookup(d, key) : NULL;
	return v ? (uint32_t)wlen(v) + 1 : 0;
}
uint32_t GetProperty(uint32_t h, const wch *key, wch *buf, uint32_t size)
{
	driver *d = drv(h);
	const wch *v = d ? lookup(d, key) : NULL;
	if (!d) return ERR_HANDLE;
	return v ? wcopy(buf, size, v) : ERR_NOTFOUND;
}
uint32_t SetProperty(uint32_t h, const wch *key, const wch *value)
{
	driver *d = drv(h);
	if (!d) return ERR_HANDLE;
	if (!key) return ERR_NOTFOUND;
	pset(&d->store, key, value);
	return OK;
}
uint32_t GetDefaultProperty(uint32_t h, const wch *key, wch *buf, uint16_t size)
{
	const wch *v = default_of(key);
	if (!drv(h)) return ERR_HANDLE;
	return v ? wcopy(buf, size, v) : ERR_NOTFOUND;
}
/* 0 when the driver knows the key (set or default), else 1. */
uint32_t InQuiry(uint32_t h, const wch *key)
{
	driver *d = drv(h);
	if (!d) return ERR_HANDLE;
	return lookup(d, key) ? OK : ERR_NOTFOUND;
}
uint32_t StringToDeviceItem(uint32_t h, uint16_t model, const wch *str, uint8_t *item, uint16_t size, int32_t bit)
{
	if (!drv(h)) return ERR_HANDLE;
	if (pv_mode()) return pv_string_to_item(drv(h), model, str, bit != 0, item, size);
	return parse_address(model, str, bit != 0, item, size);
}
uint32_t DeviceItemToString(uint32_t h, uint16_t model, const uint8_t *item, wch *buf, uint16_t size, int32_t bit)
{
	driver *d = drv(h);
	const device *dev;
	char num[16];
	wch out[512];
	const wch *bn;
	size_t n = 0, k;
	(void)model;
	if (!d) return ERR_HANDLE;
	if (pv_mode()) return item ? pv_item_to_string(d, model, item, bit != 0, buf, size) : ERR_ADDRESS;
	if (!item || !(dev = device_of(item, bit != 0))) return ERR_ADDRESS;
	if (dev->boards) {
		if (!(bn = board_at(dev, item[7], &k)) || k > 64) return ERR_ADDRESS;
		memcpy(out, bn, k * sizeof(wch));
		n = k + snprintf(num, sizeof num, "/%u/", (unsigned)item[6]);
		for (char *c = num; *c; c++) out[k++] = (wch)*c;
	}
	k = wlen(dev->prefix);
	if (k > 400) return ERR_SIZE;
	memcpy(out + n, dev->prefix, k * sizeof(wch));
	n += k;
	snprintf(num, sizeof num, "%u", (unsigned)(item[4] | item[5] << 8));
	for (char *c = num; *c; c++) out[n++] = (wch)*c;
	if (item[8]) {
		const wch *sep = lookup(d, W_SEPARATOR);
		out[n++] = (sep && sep[0]) ? sep[0] : '.';
		snprintf(num, sizeof num, "%u", (unsigned)(item[8] - 1));
		for (char *c = num; *c; c++) out[n++] = (wch)*c;
	}
	out[n] = 0;
	if (n >= size) return ERR_SIZE;
	return wcopy(buf, size, out);
}
uint32_t GetDefaultAddress(uint32_t h, uint16_t model, uint8_t group, uint8_t *item, uint16_t size)
{
	const device *first = NULL;
	wch text[512];
	if (!drv(h)) return ERR_HANDLE;
	if (pv_mode()) return item && size >= 8 ? pv_default(group, item, size) : ERR_SIZE;
	for (int i = 0; i < g_ndev; i++) {
		if (g_dev[i].group != group) continue;
		if (!first) first = &g_dev[i];
		if (g_dev[i].def) { first = &g_dev[i]; break; }
	}
	if (!first) return ERR_NOTFOUND;
	size_t n = wlen(first->prefix), k = wlen(first->def);
	if (n + k + 2 > 512) return ERR_SIZE;
	memcpy(text, first->prefix, n * sizeof(wch));
	if (first->def) memcpy(text + n, first->def, k * sizeof(wch));
	else text[n + k++] = '0';
	text[n + k] = 0;
	return parse_address(model, text, group == GRP_BIT, item, size);
}
/* Non-zero when the item's device code is on a system line of the table. */
uint32_t IsSystemDeviceItem_UINT32(uint32_t h, uint16_t model, const uint8_t *item)
{
	(void)model;
	if (!drv(h) || !item) return 0;
	if (pv_mode()) return pv_is_system(drv(h), model, item);
	uint16_t code = (uint16_t)(item[2] | item[3] << 8);
	for (int i = 0; i < g_ndev; i++)
		if (g_dev[i].code == code && g_dev[i].group == GRP_SYSTEM) return 1;
	return 0;
}
static extfile *ext_find(driver *d, uint16_t model)
{
	for (int i = 0; i < d->next; i++)
		if (d->ext[i].model == model) return &d->ext[i];
	return NULL;
}
/* Stores len bytes for model; len 0 deletes the model's data. */
uint32_t SetExtFileData(uint32_t h, uint16_t model, const uint8_t *data, uint32_t len)
{
	driver *d = drv(h);
	if (!d) return ERR_HANDLE;
	extfile *e = ext_find(d, model);
	if (e) {
		free(e->data);
		*e = d->ext[--d->next];
	}
	if (len == 0 || !data) return OK;
	d->ext = realloc(d->ext, (d->next + 1) * sizeof(extfile));
	e = &d->ext[d->next++];
	e->model = model;
	e->len = len;
	e->data = malloc(len);
	memcpy(e->data, data, len);
	return OK;
}
/* Answers the stored length (0 = none) and copies at most size bytes into buf. */
uint32_t GetExtFileData(uint32_t h, uint16_t model, uint8_t *buf, uint32_t size)
{
	driver *d = drv(h);
	extfile *e = d ? ext_find(d, model) : NULL;
	if (!e) return 0;
	if (buf) memcpy(buf, e->data, e->len < size ? e->len : size);
	return e->len;
}
