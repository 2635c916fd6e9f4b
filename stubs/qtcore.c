/* Stand-in for Qt's implicitly shared values: QString, QByteArray and QListData, with the 32-bit
   layouts the module reads. A QString or QByteArray is a 4-byte handle into a table of shared,
   reference-counted blocks (0 is the shared null); a list's data block keeps its reference count,
   capacity, begin and end as 4-byte fields, then 4-byte nodes from offset 16. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef struct
{
    int ref;
    int size;
    /* UTF-16 units for a string, bytes for a byte array. */
    unsigned char data[];
} shared_block;

static shared_block **blocks;
static int block_capacity;

static int add_block(shared_block *block)
{
    int handle = 1;
    while (handle < block_capacity && blocks[handle])
        handle++;
    if (handle >= block_capacity)
    {
        block_capacity = block_capacity ? block_capacity * 2 : 64;
        blocks = realloc(blocks, block_capacity * sizeof *blocks);
        memset(blocks + handle, 0, (block_capacity - handle) * sizeof *blocks);
    }
    blocks[handle] = block;
    return handle;
}

static shared_block *new_block(int size, int unit)
{
    shared_block *block = malloc(sizeof *block + (size_t)size * unit + unit);
    block->ref = 1;
    block->size = size;
    memset(block->data + (size_t)size * unit, 0, unit);
    return block;
}

static void release(int *handle)
{
    if (*handle && --blocks[*handle]->ref == 0)
    {
        free(blocks[*handle]);
        blocks[*handle] = NULL;
    }
    *handle = 0;
}

static int length_of(const int *handle) { return *handle ? blocks[*handle]->size : 0; }

static uint16_t *text_of(const int *handle) { return *handle ? (uint16_t *)blocks[*handle]->data : NULL; }

static int make_string(const uint16_t *text, int size)
{
    shared_block *block = new_block(size, 2);
    memcpy(block->data, text, (size_t)size * 2);
    return add_block(block);
}

/* QString */

int *QStringConstruct(int *self, const int *other)
{
    *self = *other;
    if (*self)
        blocks[*self]->ref++;
    return self;
}

/* From UTF-8, as Qt 5 reads a char pointer. */
int *QStringConstruct2(int *self, const char *utf8)
{
    size_t bytes = strlen(utf8);
    uint16_t *text = malloc((bytes + 1) * 2);
    int size = 0;
    for (const unsigned char *p = (const unsigned char *)utf8; *p;)
    {
        uint32_t code = *p++;
        int more = code >= 0xF0 ? 3 : code >= 0xE0 ? 2 : code >= 0xC0 ? 1 : 0;
        if (more)
            code &= 0x3F >> more;
        for (; more && (*p & 0xC0) == 0x80; more--)
            code = (code << 6) | (*p++ & 0x3F);
        if (code >= 0x10000)
        {
            text[size++] = (uint16_t)(0xD800 + ((code - 0x10000) >> 10));
            code = 0xDC00 + ((code - 0x10000) & 0x3FF);
        }
        text[size++] = (uint16_t)code;
    }
    *self = size ? make_string(text, size) : 0;
    free(text);
    return self;
}

void QStringDestruct(int *self) { release(self); }

int QStringLength(const int *self) { return length_of(self); }

int QStringIsDetached(const int *self) { return *self && blocks[*self]->ref == 1; }

static uint16_t fold(uint16_t c) { return c >= 'A' && c <= 'Z' ? c + 32 : c; }

int QStringIndexOf(const int *self, const int *needle, int from, int case_sensitive)
{
    int size = length_of(self), wanted = length_of(needle);
    const uint16_t *text = text_of(self), *sought = text_of(needle);
    if (from < 0)
        from = from + size < 0 ? 0 : from + size;
    for (int i = from; i + wanted <= size; i++)
    {
        int j = 0;
        while (j < wanted && (case_sensitive ? text[i + j] == sought[j] : fold(text[i + j]) == fold(sought[j])))
            j++;
        if (j == wanted)
            return i;
    }
    return -1;
}

int *QStringReplace(int *self, int pos, int len, const int *after)
{
    int size = length_of(self), added = length_of(after);
    if (pos < 0 || pos > size)
        return self;
    if (len > size - pos)
        len = size - pos;
    int result_size = size - len + added;
    shared_block *block = new_block(result_size, 2);
    uint16_t *out = (uint16_t *)block->data;
    const uint16_t *text = text_of(self);
    if (pos)
        memcpy(out, text, (size_t)pos * 2);
    if (added)
        memcpy(out + pos, text_of(after), (size_t)added * 2);
    if (size - pos - len)
        memcpy(out + pos + added, text + pos + len, (size_t)(size - pos - len) * 2);
    release(self);
    *self = add_block(block);
    return self;
}

/* std::wstring with MSVC's layout: text inline in the first 16 bytes while it fits (capacity 7),
   else a pointer there; the size at 16, the capacity at 20. */
void *QStringToStdWString(const int *self, void *wstr)
{
    int size = length_of(self);
    uint16_t *text = wstr;
    uint32_t capacity = 7;
    if (size > 7)
    {
        capacity = (uint32_t)size;
        text = malloc((size_t)(size + 1) * 2);
        memcpy(wstr, &text, sizeof text);
    }
    if (size)
        memcpy(text, text_of(self), (size_t)size * 2);
    text[size] = 0;
    memcpy((char *)wstr + 16, &size, 4);
    memcpy((char *)wstr + 20, &capacity, 4);
    return wstr;
}

int *QStringFromStdWString(int *self, const void *wstr)
{
    int size;
    uint32_t capacity;
    const uint16_t *text = wstr;
    memcpy(&size, (const char *)wstr + 16, 4);
    memcpy(&capacity, (const char *)wstr + 20, 4);
    if (capacity >= 8)
        memcpy(&text, wstr, sizeof text);
    *self = size ? make_string(text, size) : 0;
    return self;
}

/* QByteArray */

int *QGetEnv(int *self, const char *name)
{
    const char *value = getenv(name);
    *self = 0;
    if (value && *value)
    {
        int size = (int)strlen(value);
        shared_block *block = new_block(size, 1);
        memcpy(block->data, value, (size_t)size);
        *self = add_block(block);
    }
    return self;
}

int QByteArraySize(const int *self) { return length_of(self); }

char *QByteArrayData(int *self) { return *self ? (char *)blocks[*self]->data : (char *)""; }

void QByteArrayDestruct(int *self) { release(self); }

/* QListData */

typedef struct
{
    int ref, alloc, begin, end;
    uint32_t array[];
} list_data;

void **QListDataAppend(list_data **self)
{
    list_data *d = *self;
    if (!d)
    {
        d = calloc(1, sizeof *d + 4 * sizeof(uint32_t));
        d->ref = 1;
        d->alloc = 4;
    }
    else if (d->end == d->alloc)
    {
        d->alloc *= 2;
        d = realloc(d, sizeof *d + (size_t)d->alloc * sizeof(uint32_t));
    }
    *self = d;
    return (void **)&d->array[d->end++];
}

void QListDataDispose(list_data *d) { free(d); }
