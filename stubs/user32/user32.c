/*
 * A stand-in for Windows' user32, so the library's balloon tip and list boxes can run under Mono
 * on Linux.
 *
 * Mono resolves the library's [DllImport("user32.dll")] to libuser32.so. Only SendMessage, the
 * one function the balloon tip reaches, and GetScrollInfo, which the list boxes call for
 * WM_HSCROLL, are here. Windows draws the balloon for EM_SHOWBALLOONTIP;
 * this stand-in reads the EDITBALLOONTIP the library marshalled and reports the balloon on
 * standard error in one line: window handle, icon, title and text. Every other message returns 0.
 * Mono's scroll bars are its own managed controls, so there is no scroll bar to read:
 * GetScrollInfo returns 0 (nothing retrieved) and leaves the structure as the caller filled it.
 */
#include <stdint.h>
#include <stdio.h>

#define EM_SHOWBALLOONTIP 0x1503

typedef struct {
    int32_t cbStruct;
    const uint16_t *pszTitle;
    const uint16_t *pszText;
    int32_t ttiIcon;
} EDITBALLOONTIP;

typedef struct {
    int32_t cbSize;
    int32_t fMask;
    int32_t nMin;
    int32_t nMax;
    int32_t nPage;
    int32_t nPos;
    int32_t nTrackPos;
} SCROLLINFO;

/* Writes a UTF-16 string to the stream as UTF-8. */
static void put_utf16(FILE *out, const uint16_t *s)
{
    if (s == NULL)
        return;
    while (*s) {
        uint32_t c = *s++;
        if (c >= 0xD800 && c < 0xDC00 && *s >= 0xDC00 && *s < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*s++ - 0xDC00);
        if (c < 0x80) {
            fputc((int)c, out);
        } else if (c < 0x800) {
            fputc(0xC0 | (c >> 6), out);
            fputc(0x80 | (c & 0x3F), out);
        } else if (c < 0x10000) {
            fputc(0xE0 | (c >> 12), out);
            fputc(0x80 | ((c >> 6) & 0x3F), out);
            fputc(0x80 | (c & 0x3F), out);
        } else {
            fputc(0xF0 | (c >> 18), out);
            fputc(0x80 | ((c >> 12) & 0x3F), out);
            fputc(0x80 | ((c >> 6) & 0x3F), out);
            fputc(0x80 | (c & 0x3F), out);
        }
    }
}

intptr_t SendMessage(intptr_t hWnd, int32_t msg, int32_t wParam, intptr_t lParam)
{
    const EDITBALLOONTIP *tip = (const EDITBALLOONTIP *)lParam;
    (void)wParam;
    if (msg != EM_SHOWBALLOONTIP || tip == NULL || tip->cbStruct != (int32_t)sizeof(EDITBALLOONTIP))
        return 0;
    fprintf(stderr, "user32 stand-in: balloon tip hwnd=0x%lx icon=%d title=\"", (unsigned long)hWnd, tip->ttiIcon);
    put_utf16(stderr, tip->pszTitle);
    fputs("\" text=\"", stderr);
    put_utf16(stderr, tip->pszText);
    fputs("\"\n", stderr);
    fflush(stderr);
    return 1;
}

int32_t GetScrollInfo(intptr_t hWnd, int32_t fnBar, SCROLLINFO *lpsi)
{
    (void)hWnd;
    (void)fnBar;
    (void)lpsi;
    return 0;
}
