/* A stand-in for Windows' User32.dll: the eight functions that src/API.cs imports. Windows, its
   keyboard and its screen are not rebuilt: the key state lives in this process's memory, and a
   message box is written to standard output and answered with its default button. */
#include <ctype.h>
#include <stdint.h>
#include <stdio.h>

#define KEYEVENTF_KEYUP 2
#define KEYS 58

/* The main block of the US layout, indexed by scan code: the virtual key, and the character
   that the key gives without and with Shift. */
static const uint8_t vk_of[KEYS] =
{
    0, 0x1B, 0x31, 0x32, 0x33, 0x34, 0x35, 0x36, 0x37, 0x38, 0x39, 0x30, 0xBD, 0xBB, 0x08, 0x09,
    0x51, 0x57, 0x45, 0x52, 0x54, 0x59, 0x55, 0x49, 0x4F, 0x50, 0xDB, 0xDD, 0x0D, 0x11, 0x41, 0x53,
    0x44, 0x46, 0x47, 0x48, 0x4A, 0x4B, 0x4C, 0xBA, 0xDE, 0xC0, 0x10, 0xDC, 0x5A, 0x58, 0x43, 0x56,
    0x42, 0x4E, 0x4D, 0xBC, 0xBE, 0xBF, 0x10, 0, 0x12, 0x20
};
static const char normal[KEYS] =
    "\0\x1b" "1234567890-=\b\t" "qwertyuiop[]\r\0" "asdfghjkl;'`\0\\" "zxcvbnm,./\0\0\0 ";
static const char shifted[KEYS] =
    "\0\0" "!@#$%^&*()_+\0\0" "QWERTYUIOP{}\0\0" "ASDFGHJKL:\"~\0|" "ZXCVBNM<>?\0\0\0\0";

static uint8_t down[256];
static uint8_t toggled[256];
static intptr_t extra_info;

struct input
{
    uint32_t type;
    union
    {
        struct { int32_t dx, dy; uint32_t data, flags, time; uintptr_t extra; } mi;
        struct { uint16_t vk, scan; uint32_t flags, time; uintptr_t extra; } ki;
    } u;
};

static void press(uint8_t vk, int up)
{
    if (!up && !down[vk])
        toggled[vk] ^= 1;
    down[vk] = !up;
}

static void key_input(uint8_t vk, uint32_t flags, intptr_t extra)
{
    press(vk, flags & KEYEVENTF_KEYUP);
    extra_info = extra;
}

void keybd_event(int8_t vk, int8_t scan, uint32_t flags, int32_t extra)
{
    key_input((uint8_t)vk, flags, extra);
}

uint32_t SendInput(uint32_t count, const struct input *inputs, int32_t size)
{
    /* The down flag, the up flag and the virtual key of the left, right and middle buttons. */
    static const uint32_t buttons[3][3] = { { 0x2, 0x4, 1 }, { 0x8, 0x10, 2 }, { 0x20, 0x40, 4 } };
    if (size != sizeof(struct input))
        return 0;
    for (uint32_t i = 0; i < count; i++)
    {
        if (inputs[i].type == 1)
            key_input((uint8_t)inputs[i].u.ki.vk, inputs[i].u.ki.flags, (intptr_t)inputs[i].u.ki.extra);
        else if (inputs[i].type == 0)
        {
            for (int b = 0; b < 3; b++)
            {
                if (inputs[i].u.mi.flags & buttons[b][0])
                    press(buttons[b][2], 0);
                if (inputs[i].u.mi.flags & buttons[b][1])
                    press(buttons[b][2], 1);
            }
        }
    }
    return count;
}

int16_t GetAsyncKeyState(uint32_t vk)
{
    return vk < 256 && down[vk] ? (int16_t)0x8000 : 0;
}

int16_t GetKeyState(uint32_t vk)
{
    return vk < 256 ? (int16_t)((down[vk] ? 0xFF80 : 0) | toggled[vk]) : 0;
}

int32_t GetMessageExtraInfo(void)
{
    return (int32_t)extra_info;
}

uint32_t MapVirtualKey(uint32_t code, uint32_t type)
{
    if (type == 1 || type == 3)
        return code < KEYS ? vk_of[code] : 0;
    for (uint32_t scan = 1; code != 0 && scan < KEYS; scan++)
    {
        if (vk_of[scan] == code)
            return type == 0 ? scan : type == 2 ? (uint32_t)toupper((unsigned char)normal[scan]) : 0;
    }
    return 0;
}

int16_t VkKeyScan(int16_t ch)
{
    for (int shift = 0; shift < 2; shift++)
    {
        for (int scan = 1; ch != 0 && scan < KEYS; scan++)
        {
            if ((shift ? shifted : normal)[scan] == ch)
                return (int16_t)(shift << 8 | vk_of[scan]);
        }
    }
    return -1;
}

/* Writes UTF-16 text as UTF-8, joining surrogate pairs. */
static void put_utf8(const uint16_t *s)
{
    for (; s != NULL && *s != 0; s++)
    {
        uint32_t c = *s;
        if (c >= 0xD800 && c < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000)
        {
            c = 0x10000 + ((c - 0xD800) << 10) + (s[1] - 0xDC00);
            s++;
        }
        if (c < 0x80)
        {
            putchar((int)c);
            continue;
        }
        /* The lead byte: as many high bits set as the bytes in all, then the code point's top bits. */
        int more = c < 0x800 ? 1 : c < 0x10000 ? 2 : 3;
        putchar((int)(((0xFF80 >> more) & 0xFF) | c >> 6 * more));
        while (more-- > 0)
            putchar((int)(0x80 | (c >> 6 * more & 0x3F)));
    }
}

int32_t MessageBox(int32_t hwnd, const uint16_t *text, const uint16_t *caption, int32_t type)
{
    /* The button IDs of each button set; the default button is one of them by its number. */
    static const int32_t sets[7][4] = { { 1 }, { 1, 2 }, { 3, 4, 5 }, { 6, 7, 2 }, { 6, 7 }, { 4, 2 }, { 2, 10, 11 } };
    int set = type & 0xF, button = (type >> 8) & 0xF;
    if (set > 6)
        return 0;
    put_utf8(caption);
    fputs(": ", stdout);
    put_utf8(text);
    putchar('\n');
    fflush(stdout);
    return button < 4 && sets[set][button] != 0 ? sets[set][button] : sets[set][0];
}
