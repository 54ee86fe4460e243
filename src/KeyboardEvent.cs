/*
 * Simulates one F10 press by sending its virtual-key code through user32 as a key-down event
 * followed by a key-up event.
 */
using System.Runtime.InteropServices;
namespace TorveNex
{
    public class KeyboardEvent
    {
        public static void F10()
        {
            keybd_event(121, 0, 0, 0);
            keybd_event(121, 0, 2, 0);
        }
        
        [DllImport("User32.dll")]
        public static extern void keybd_event(byte bVk, byte bScan, int dwFlags, int dwExtraInfo);
    }
}
