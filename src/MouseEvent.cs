/*
 * Declares the user32 calls that synthesize mouse input and read the cursor position, together
 * with the flag values passed in dwFlags. Flags are ORed together, so MOUSEEVENTF_LEFTDOWN |
 * MOUSEEVENTF_LEFTUP makes a click.
 */
using System.Runtime.InteropServices;
namespace TorveNex
{
    public class MouseEvent
    {
        /// 
        /// 设置鼠标指针位置（模拟鼠标动作） 
        /// 
        [DllImport("user32.dll")]
        public static extern int mouse_event(int dwFlags, int dx, int dy, int cButtons, int dwExtraInfo);
        public const int MOUSEEVENTF_MOVE = 0x0001;//移动鼠标 
        public const int MOUSEEVENTF_LEFTDOWN = 0x0002; //模拟鼠标左键按下 
        public const int MOUSEEVENTF_LEFTUP = 0x0004; //模拟鼠标左键抬起 
        public const int MOUSEEVENTF_RIGHTDOWN = 0x0008; //模拟鼠标右键按下 
        public const int MOUSEEVENTF_RIGHTUP = 0x0010; //模拟鼠标右键抬起 
        public const int MOUSEEVENTF_MIDDLEDOWN = 0x0020; //模拟鼠标中键按下 
        public const int MOUSEEVENTF_MIDDLEUP = 0x0040; //模拟鼠标中键抬起 
        /// <summary>
        /// Without this flag, dx and dy are relative moves. With it, they are absolute coordinates
        /// normalized to 0–65535 across the screen.
        /// </summary>
        public const int MOUSEEVENTF_ABSOLUTE = 0x8000; //标示是否采用绝对坐标 
        //声明一个POINT结构 
        public struct PoinT
        {
            /// <summary>
            /// Two consecutive ints in this order match the Win32 POINT layout that GetCursorPos
            /// fills.
            /// </summary>
            public int X;
            public int Y;
            public PoinT(int x, int y)
            {
                X = x;
                Y = y;
            }
        }
        ///
        /// 取得鼠标指针位置 
        ///说明：POINT为传址参数 
        ///
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool GetCursorPos(out PoinT pt);
    }
}
