/* STAND-IN for the two Windows user32 calls the designer makes to grey its window's Close item.
 * There is no system menu here, so both do nothing. Built as libuser32.so next to the program. */
#include <stdint.h>

intptr_t GetSystemMenu(intptr_t hWnd, int bRevert)
{
    return 0;
}

int EnableMenuItem(intptr_t hMenu, unsigned int uIDEnableItem, unsigned int uEnable)
{
    return 0;
}
