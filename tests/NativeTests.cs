using System.IO;
using Xunit;

namespace TorveNex.Tests
{
    // Run through the user32 and kernel32 stand-ins of stubs/ (LD_LIBRARY_PATH=stubs/build).
    public class NativeTests
    {
        [Fact]
        public void IniSettingsAreReadBack()
        {
            string ini = Path.GetTempFileName();
            Ini.SetIni(ini, "window", "title", "TorveNex");
            Ini.SetINISetting1(ini, "user", "name", "Ann");
            Assert.Equal("TorveNex", Ini.GetIni(ini, "window", "title"));
            Assert.Equal("Ann", Ini.GetINISetting1(ini, "user", "name"));
            // A missing key reads back as an empty string.
            Assert.Equal("", Ini.GetIni(ini, "window", "missing"));
        }

        [Fact]
        public void CursorFollowsRelativeMoves()
        {
            MouseEvent.PoinT before, after;
            MouseEvent.GetCursorPos(out before);
            MouseEvent.mouse_event(MouseEvent.MOUSEEVENTF_MOVE, 30, 40, 0, 0);
            MouseEvent.mouse_event(MouseEvent.MOUSEEVENTF_MOVE, -10, 5, 0, 0);
            Assert.True(MouseEvent.GetCursorPos(out after));
            // The moves add up (30-10=20, 40+5=45), so the check is against the position read
            // before them.
            Assert.Equal(before.X + 20, after.X);
            Assert.Equal(before.Y + 45, after.Y);
        }

        [Fact]
        public void F10ReachesTheKeyboard()
        {
            // Nothing is asserted; this passes as long as no exception is thrown.
            KeyboardEvent.F10();
        }
    }
}
