namespace TorveNex
{
    public class Api
    {
        //声明一个RECT结构
        public struct REct
        {
            /// <summary>
            /// Fields follow the Win32 RECT order: left, top, right, bottom.
            /// </summary>
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }
    }
}
