/*
 * Stand-in for the two oleaut32 entry points that the library's DispatchUtility imports
 * (VariantInit, VariantClear). Linux has no OLE Automation library; Mono finds this one, built as
 * liboleaut32.so beside the assemblies, for [DllImport("oleaut32.dll")]. VariantClear releases what
 * a VARIANT owns (a BSTR, which Mono allocates with malloc 4 bytes before the pointer, or an
 * interface pointer) and leaves it VT_EMPTY. By-reference variants own nothing.
 */
#include <stdint.h>
#include <stdlib.h>

typedef struct { uint16_t vt, reserved1, reserved2, reserved3; void *data; void *data2; } VARIANT;
typedef struct { void *queryInterface; void *addRef; uint32_t (*release)(void *self); } IUnknownVtbl;

enum { VT_EMPTY = 0, VT_BSTR = 8, VT_DISPATCH = 9, VT_UNKNOWN = 13 };

void VariantInit(VARIANT *v)
{
    v->vt = VT_EMPTY;
}

int32_t VariantClear(VARIANT *v)
{
    if (v == NULL)
        return 0;
    if (v->vt == VT_BSTR && v->data != NULL)
        free((char *)v->data - 4);
    else if ((v->vt == VT_DISPATCH || v->vt == VT_UNKNOWN) && v->data != NULL)
        (*(IUnknownVtbl **)v->data)->release(v->data);
    v->vt = VT_EMPTY;
    v->data = NULL;
    return 0;
}
