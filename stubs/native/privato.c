/*
 * privato.c - part of the native stand-in drvstub.c (included by it): the address forms of the
 * driver 008 PRIVATO, used in place of the device table when the defaults file sets
 * addressform=privato. Stands in for that driver's address parsing in its native library.
 *
 * Direct addresses (X = bit form, needs the bit flag and a bit 0-15; W = word form, no bit):
 *   %M{X|W}[<cpu 0-7>.]<area 1|3|10>.<offset>[.<bit>]   codes 128 (area 1), 129 (3), 130 (10)
 *   %{I|Q}{X|W}[<station 1-238>.]<offset>[.<bit>]          codes 131 (%I), 132 (%Q)
 *   Item: [0] bit (low nibble), [2-3] code LE, [4-6] offset LE (0-0xFFFFFF), [7] cpu or station.
 *   Default addresses: %MW1.0 (system, word), %MX1.0.0 (bit). System devices: codes 128, 129.
 * Variable addresses: <worksheet>.<variable>[.<member>|.[<index>]]...[.<bit>], names compared
 *   without regard to ASCII case, looked up in the model's ext-file data: the variable file image
 *   that the part's VARFile writes ("PVAR", layout at the top of
 *   008_BradeVelDriversPRIVATO/src/VARFile.cs). A bit 0-15 (1-word type) or 0-31 (2-word type)
 *   only with the bit flag; bits 16-31 sit in the next word.
 *   Item: [0] bit (low 5 bits), [2-3] the variable's device code (bit 15 set), [4-7] word offset
 *   of the element within the variable, LE.
 */
static extfile *ext_find(driver *d, uint16_t model);

static const wch W_ADDRESSFORM[] = { 'a','d','d','r','e','s','s','f','o','r','m',0 };
static const wch W_PRIVATO[] = { 'p','r','i','v','a','t','o',0 };

static int pv_mode(void)
{
	const wch *v = default_of(W_ADDRESSFORM);
	return v && wieq(v, W_PRIVATO);
}
static uint32_t rd16(const uint8_t *p) { return (uint32_t)(p[0] | p[1] << 8); }
static uint32_t rd32(const uint8_t *p) { return (uint32_t)p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24; }
static void wr32(uint8_t *p, uint32_t v) { p[0] = (uint8_t)v, p[1] = (uint8_t)(v >> 8), p[2] = (uint8_t)(v >> 16), p[3] = (uint8_t)(v >> 24); }

/* ---- variable file image ---- */
typedef struct { const uint8_t *d; uint32_t len, nstd, nws, ntype, nvar, ws, var, pool; const uint8_t **type; } varimg;

static int pv_open(const extfile *e, varimg *v)
{
	memset(v, 0, sizeof *v);
	if (!e || e->len < 32 || memcmp(e->data, "PVAR", 4)) return 0;
	v->d = e->data, v->len = e->len;
	v->nstd = rd16(v->d + 6), v->nws = rd16(v->d + 8), v->ntype = rd16(v->d + 10), v->nvar = rd32(v->d + 12);
	v->ws = rd32(v->d + 16), v->var = rd32(v->d + 24), v->pool = rd32(v->d + 28);
	uint32_t p = rd32(v->d + 20);
	if (v->ws + 18 * v->nws > v->len || v->var + 24 * v->nvar > v->len || v->pool > v->len) return 0;
	v->type = malloc((v->ntype + 1) * sizeof(uint8_t *));
	for (uint32_t i = 0; i < v->ntype; i++) {
		if (p + 16 > v->len || p + 16 + 8 * rd16(v->d + p + 14) > v->len) return free(v->type), v->type = NULL, 0;
		v->type[i] = v->d + p;
		p += 16 + 8 * rd16(v->d + p + 14);
	}
	return 1;
}
static const uint8_t *pv_typ(const varimg *v, uint32_t t) { return t < v->ntype ? v->type[t] : NULL; }
static uint32_t pv_words(const varimg *v, uint32_t t)
{
	const uint8_t *r = pv_typ(v, t);
	uint32_t n = r ? rd16(r + 12) : 1;
	return n ? n : 1;
}
/* Appends the pool string (offset off, n characters) to out at *pos; 0 when it does not fit. */
static int pv_put(const varimg *v, uint32_t off, uint32_t n, wch *out, size_t *pos, size_t max)
{
	if (v->pool + off + 2 * n > v->len || *pos + n + 1 > max) return 0;
	for (uint32_t i = 0; i < n; i++) out[(*pos)++] = (wch)rd16(v->d + v->pool + off + 2 * i);
	out[*pos] = 0;
	return 1;
}
static int pv_putc(wch *out, size_t *pos, size_t max, const char *s)
{
	while (*s) { if (*pos + 2 > max) return 0; out[(*pos)++] = (wch)*s++; }
	out[*pos] = 0;
	return 1;
}
/* "<worksheet display>.<variable>" of variable i; its length, 0 on failure. */
static size_t pv_varname(const varimg *v, uint32_t i, wch *out, size_t max)
{
	const uint8_t *r = v->d + v->var + 24 * i, *w;
	size_t n = 0;
	if (rd16(r + 22) >= v->nws) return 0;
	w = v->d + v->ws + 18 * rd16(r + 22);
	if (rd16(w + 4) && !(pv_put(v, rd32(w), rd16(w + 4), out, &n, max) && pv_putc(out, &n, max, "."))) return 0;
	if (!(pv_put(v, rd32(w + 6), rd16(w + 10), out, &n, max) && pv_putc(out, &n, max, ".")
		&& pv_put(v, rd32(w + 12), rd16(w + 16), out, &n, max) && pv_putc(out, &n, max, ".")
		&& pv_put(v, rd32(r), rd16(r + 4), out, &n, max))) return 0;
	return n;
}
/* True when s starts with the n characters of p, ASCII case ignored. */
static int pv_starts(const wch *s, const wch *p, size_t n)
{
	for (size_t i = 0; i < n; i++) if (!s[i] || lower(s[i]) != lower(p[i])) return 0;
	return 1;
}

static uint32_t pv_parse_var(driver *d, uint16_t model, const wch *s, int bit, uint8_t *item, uint16_t size)
{
	varimg v;
	wch name[600];
	uint32_t ret = ERR_ADDRESS;
	if (!pv_open(ext_find(d, model), &v)) return ERR_ADDRESS;
	for (uint32_t i = 0; i < v.nvar && ret != OK; i++) {
		const uint8_t *vr = v.d + v.var + 24 * i, *r;
		size_t n = pv_varname(&v, i, name, 600);
		if (!n || !pv_starts(s, name, n) || (s[n] && s[n] != '.')) continue;
		const wch *p = s + n;
		uint32_t t = rd16(vr + 8), off = 0;
		long b = -1;
		int ok = 1;
		for (int depth = 0; *p && ok && depth < 64; depth++) {
			p++;
			if (!(r = pv_typ(&v, t))) ok = 0;
			else if (rd16(r + 6)) {
				long idx, neg = (p[0] == '[' && p[1] == '-');
				if (*p != '[') { ok = 0; break; }
				p += 1 + neg;
				if ((idx = number(&p, 65535)) < 0 || *p++ != ']') { ok = 0; break; }
				idx = (neg ? -idx : idx) - (int16_t)rd16(r + 10);
				if (idx < 0 || idx >= (long)rd16(r + 6)) { ok = 0; break; }
				off += (uint32_t)idx * pv_words(&v, rd16(r + 8));
				t = rd16(r + 8);
			} else if (rd16(r + 14)) {
				uint32_t m, acc = 0;
				size_t k = 0;
				while (p[k] && p[k] != '.') k++;
				for (m = 0; m < rd16(r + 14); m++) {
					const uint8_t *mr = r + 16 + 8 * m;
					wch mn[64];
					size_t mlen = 0;
					if (pv_put(&v, rd32(mr), rd16(mr + 4), mn, &mlen, 64) && mlen == k && pv_starts(p, mn, k)) break;
					acc += pv_words(&v, rd16(mr + 6));
				}
				if (m == rd16(r + 14)) { ok = 0; break; }
				off += acc, t = rd16(r + 16 + 8 * m + 6), p += k;
			} else {
				uint32_t sz = rd16(r + 12);
				if (!bit || (sz != 1 && sz != 2) || (b = number(&p, sz == 1 ? 15 : 31)) < 0) { ok = 0; break; }
				if (b >= 16) off += 1, b -= 16;
			}
			if (*p && *p != '.') ok = 0;
		}
		if (!ok || *p) continue;
		memset(item, 0, size);
		item[0] = (uint8_t)(b < 0 ? 0 : b);
		item[2] = vr[6], item[3] = vr[7];
		wr32(item + 4, off);
		ret = OK;
	}
	free(v.type);
	return ret;
}
static uint32_t pv_var_string(const varimg *v, const uint8_t *item, int bit, wch *out, size_t max)
{
	uint32_t code = rd16(item + 2), off = rd32(item + 4), b = item[0] & 0x1F, i, t;
	const uint8_t *r;
	char num[32];
	size_t n;
	for (i = 0; i < v->nvar && rd16(v->d + v->var + 24 * i + 6) != code; i++) ;
	if (i == v->nvar || !(n = pv_varname(v, i, out, max))) return ERR_ADDRESS;
	t = rd16(v->d + v->var + 24 * i + 8);
	for (int depth = 0; (r = pv_typ(v, t)) && depth < 64; depth++) {
		if (rd16(r + 6)) {
			uint32_t es = pv_words(v, rd16(r + 8)), idx = off / es, w = (uint32_t)snprintf(num, sizeof num, "%u", rd16(r + 6) - 1);
			long val = (long)idx + (int16_t)rd16(r + 10);
			if (idx >= rd16(r + 6)) return ERR_ADDRESS;
			snprintf(num, sizeof num, ".[%s%0*ld]", val < 0 ? "-" : "", (int)w, val < 0 ? -val : val);
			if (!pv_putc(out, &n, max, num)) return ERR_SIZE;
			off -= idx * es, t = rd16(r + 8);
		} else if (rd16(r + 14)) {
			uint32_t m, acc = 0;
			for (m = 0; m < rd16(r + 14); m++) {
				uint32_t mw = pv_words(v, rd16(r + 16 + 8 * m + 6));
				if (off < acc + mw) break;
				acc += mw;
			}
			if (m == rd16(r + 14)) return ERR_ADDRESS;
			if (!pv_putc(out, &n, max, ".") || !pv_put(v, rd32(r + 16 + 8 * m), rd16(r + 16 + 8 * m + 4), out, &n, max)) return ERR_SIZE;
			off -= acc, t = rd16(r + 16 + 8 * m + 6);
		} else break;
	}
	if (!r) return ERR_ADDRESS;
	if (off == 1 && rd16(r + 12) == 2) off = 0, b += 16;
	if (off != 0) return ERR_ADDRESS;
	if (bit && (rd16(r + 12) == 1 || rd16(r + 12) == 2)) {
		snprintf(num, sizeof num, ".%u", b);
		if (!pv_putc(out, &n, max, num)) return ERR_SIZE;
	}
	return OK;
}

/* ---- direct addresses ---- */
static uint32_t pv_parse_direct(const wch *s, int bit, uint8_t *item, uint16_t size)
{
	long n[4], cpu = 0, b = 0;
	int cnt = 0, k = 0;
	wch area = (s[0] == '%' && s[1]) ? (wch)(lower(s[1]) - 32) : 0, kind = (area && s[2]) ? (wch)(lower(s[2]) - 32) : 0;
	if ((area != 'M' && area != 'I' && area != 'Q') || (kind != 'X' && kind != 'W') || (kind == 'X') != (bit != 0)) return ERR_ADDRESS;
	const wch *p = s + 3;
	while (cnt < 4) {
		if ((n[cnt++] = number(&p, 0xFFFFFF)) < 0) return ERR_ADDRESS;
		if (*p != '.') break;
		p++;
	}
	int want = (area == 'M' ? 2 : 1) + (kind == 'X');
	if (*p || (cnt != want && cnt != want + 1)) return ERR_ADDRESS;
	if (cnt == want + 1) cpu = n[k++];
	uint16_t code = area == 'I' ? 131 : 132;
	if (area == 'M') {
		long a = n[k++];
		code = a == 1 ? 128 : a == 3 ? 129 : a == 10 ? 130 : 0;
		if (!code || cpu > 7) return ERR_ADDRESS;
	} else if (cpu > 238) return ERR_ADDRESS;
	long off = n[k++];
	if (kind == 'X' && (b = n[k++]) > 15) return ERR_ADDRESS;
	memset(item, 0, size);
	item[0] = (uint8_t)b;
	item[2] = (uint8_t)code;
	wr32(item + 4, (uint32_t)off | (uint32_t)cpu << 24);
	return OK;
}

/* ---- entry points called by the exports in pv_mode ---- */
static uint32_t pv_string_to_item(driver *d, uint16_t model, const wch *s, int bit, uint8_t *item, uint16_t size)
{
	if (!s || !item || size < 8) return ERR_SIZE;
	return s[0] == '%' ? pv_parse_direct(s, bit, item, size) : pv_parse_var(d, model, s, bit, item, size);
}
static uint32_t pv_item_to_string(driver *d, uint16_t model, const uint8_t *item, int bit, wch *buf, uint16_t size)
{
	wch out[600];
	size_t n = 0;
	uint32_t code = item ? rd16(item + 2) : 0, ret;
	if (code & 0x8000) {
		varimg v;
		if (!pv_open(ext_find(d, model), &v)) return ERR_ADDRESS;
		ret = pv_var_string(&v, item, bit, out, 600);
		free(v.type);
		if (ret != OK) return ret;
	} else {
		char t[48];
		uint32_t off = rd32(item + 4) & 0xFFFFFF, cpu = item[7];
		const char *pre = code == 128 ? "1." : code == 129 ? "3." : code == 130 ? "10." : "";
		if (code < 128 || code > 132) return ERR_ADDRESS;
		n = (size_t)snprintf(t, sizeof t, "%%%c%c", code == 131 ? 'I' : code == 132 ? 'Q' : 'M', bit ? 'X' : 'W');
		if (cpu) n += (size_t)snprintf(t + n, sizeof t - n, "%u.", cpu);
		n += (size_t)snprintf(t + n, sizeof t - n, "%s%u", pre, off);
		if (bit) snprintf(t + n, sizeof t - n, ".%u", item[0] & 0xF);
		n = 0;
		pv_putc(out, &n, 600, t);
	}
	if (wlen(out) >= size) return ERR_SIZE;
	return wcopy(buf, size, out);
}
static uint32_t pv_default(uint8_t group, uint8_t *item, uint16_t size)
{
	static const wch bit[] = { '%','M','X','1','.','0','.','0',0 }, word[] = { '%','M','W','1','.','0',0 };
	return pv_parse_direct(group == GRP_BIT ? bit : word, group == GRP_BIT, item, size);
}
/* Codes 128 and 129; a variable counts when its own device is one of them (model 0: any model). */
static uint32_t pv_is_system(driver *d, uint16_t model, const uint8_t *item)
{
	uint32_t code = rd16(item + 2);
	if (!(code & 0x8000)) return code == 128 || code == 129;
	for (int e = 0; e < d->next; e++) {
		varimg v;
		if ((model && d->ext[e].model != model) || !pv_open(&d->ext[e], &v)) continue;
		for (uint32_t i = 0; i < v.nvar; i++) {
			const uint8_t *r = v.d + v.var + 24 * i;
			if (rd16(r + 6) == code) {
				free(v.type);
				return r[21] == 128 || r[21] == 129;
			}
		}
		free(v.type);
	}
	return 0;
}
