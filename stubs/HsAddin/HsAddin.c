/* Stand-in for the add-in core's native option functions (HsAddin.dll: HypGetOption and
   HypSetOption). Options are kept in memory per sheet name ("" for the global ones); a get for a
   sheet falls back to the global value, then to the option's default. Values are VARIANTs as the
   callers' [DllImport]s pass them (object <-> VARIANT); strings are BSTRs laid out as the runtime
   allocates and frees them (4-byte length prefix, malloc'd block). */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t WCHAR16;
typedef struct {
    uint16_t vt, r1, r2, r3;
    union { int64_t llVal; int32_t lVal; int16_t iVal; int16_t boolVal; double dblVal; WCHAR16 *bstrVal; void *p[2]; } u;
} VARIANT;

enum { VT_EMPTY = 0, VT_I2 = 2, VT_I4 = 3, VT_BSTR = 8, VT_BOOL = 11, VT_I1 = 16, VT_UI1 = 17, VT_UI2 = 18, VT_UI4 = 19, VT_I8 = 20, VT_UI8 = 21, VT_INT = 22, VT_UINT = 23, VT_BYREF = 0x4000 };

#define MAX_OPTIONS 512
#define MAX_NAME 256
static struct { int option; WCHAR16 sheet[MAX_NAME]; VARIANT value; } options[MAX_OPTIONS];
static int count;

static size_t wlen(const WCHAR16 *s) { size_t n = 0; while (s && s[n]) n++; return n; }

static WCHAR16 *bstr_alloc(const WCHAR16 *s, size_t n)
{
    char *block = malloc(4 + (n + 1) * 2);
    *(uint32_t *)block = (uint32_t)(n * 2);
    memcpy(block + 4, s, n * 2);
    ((WCHAR16 *)(block + 4))[n] = 0;
    return (WCHAR16 *)(block + 4);
}

static WCHAR16 *bstr_from_ascii(const char *s)
{
    WCHAR16 buf[64]; size_t n = 0;
    while (s[n] && n < 63) { buf[n] = (WCHAR16)s[n]; n++; }
    return bstr_alloc(buf, n);
}

static size_t bstr_len(const WCHAR16 *b) { return b ? *((const uint32_t *)b - 1) / 2 : 0; }

static void copy_variant(VARIANT *to, const VARIANT *from)
{
    *to = *from;
    if ((from->vt & ~VT_BYREF) == VT_BSTR && !(from->vt & VT_BYREF))
        to->u.bstrVal = bstr_alloc(from->u.bstrVal, bstr_len(from->u.bstrVal));
}

static int64_t as_int(const VARIANT *v)
{
    switch (v->vt) {
    case VT_I1: case VT_UI1: return (int8_t)v->u.llVal;
    case VT_I2: case VT_UI2: case VT_BOOL: return v->u.iVal;
    case VT_I8: case VT_UI8: return v->u.llVal;
    default: return v->u.lVal;
    }
}

/* The sheet name: a BSTR, else the global entry "". */
static void sheet_name(const VARIANT *v, WCHAR16 *out)
{
    size_t n = 0;
    if (v && v->vt == VT_BSTR && v->u.bstrVal) {
        n = wlen(v->u.bstrVal);
        if (n >= MAX_NAME) n = MAX_NAME - 1;
        memcpy(out, v->u.bstrVal, n * 2);
    }
    out[n] = 0;
}

static int find(int option, const WCHAR16 *sheet)
{
    for (int i = 0; i < count; i++)
        if (options[i].option == option && wlen(options[i].sheet) == wlen(sheet) && !memcmp(options[i].sheet, sheet, wlen(sheet) * 2))
            return i;
    return -1;
}

/* Defaults: labels are strings, counts and display modes are numbers, the rest are flags. */
static void default_value(int option, VARIANT *value)
{
    memset(value, 0, sizeof *value);
    switch (option) {
    case 13: value->vt = VT_BSTR; value->u.bstrVal = bstr_from_ascii("#Missing"); break;
    case 14: value->vt = VT_BSTR; value->u.bstrVal = bstr_from_ascii("#NoAccess"); break;
    case 17: value->vt = VT_BSTR; value->u.bstrVal = bstr_from_ascii("#Invalid"); break;
    case 5: case 12: case 15: case 16: case 37: case 38: value->vt = VT_I4; value->u.lVal = 0; break;
    default: value->vt = VT_BOOL; value->u.boolVal = 0; break;
    }
}

int64_t HypGetOption(VARIANT option, VARIANT *value, VARIANT sheetName)
{
    WCHAR16 sheet[MAX_NAME], global[1] = { 0 };
    int opt = (int)as_int(&option), i;
    sheet_name(&sheetName, sheet);
    i = find(opt, sheet);
    if (i < 0)
        i = find(opt, global);
    if (i < 0)
        default_value(opt, value);
    else
        copy_variant(value, &options[i].value);
    return 0;
}

int64_t HypSetOption(VARIANT option, VARIANT value, VARIANT sheetName)
{
    WCHAR16 sheet[MAX_NAME];
    int opt = (int)as_int(&option), i;
    sheet_name(&sheetName, sheet);
    i = find(opt, sheet);
    if (i < 0) {
        if (count == MAX_OPTIONS)
            return -1;
        i = count++;
        options[i].option = opt;
        memcpy(options[i].sheet, sheet, (wlen(sheet) + 1) * 2);
    } else if (options[i].value.vt == VT_BSTR) {
        free((char *)options[i].value.u.bstrVal - 4);
    }
    copy_variant(&options[i].value, &value);
    return 0;
}
