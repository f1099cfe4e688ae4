using System;
using Xunit;

// The key state is the process's own, so these tests share one class, which xunit runs one test
// at a time, and each test uses keys of its own.
public class User32Tests
{
    [Theory]
    [InlineData(260, "7")]
    [InlineData(516, "6")]
    [InlineData(7, "0")]
    public void MessageBoxAnswersWithTheDefaultButton(int type, string button)
    {
        Assert.Equal(button, Host.Handle("w_messagebox 0 \"Save?\" \"Editor\" " + type));
    }

    [Fact]
    public void KeybdEventPressesAndReleases()
    {
        Host.Handle("w_keybd_event 65 0 0 7");
        Assert.Equal("-32768", Host.Handle("w_getasynckeystate 65"));
        Assert.Equal("-127", Host.Handle("w_getkeystate 65"));
        Assert.Equal("7", Host.Handle("w_getmessageextrainfo"));
        Host.Handle("w_keybd_event 65 0 2 8");
        Assert.Equal("0", Host.Handle("w_getasynckeystate 65"));
        Assert.Equal("1", Host.Handle("w_getkeystate 65"));
    }

    // One 40-byte INPUT: a keyboard one (type 1) with its wVk, dwFlags and dwExtraInfo, or a
    // mouse one (type 0) with its dwFlags.
    private static string Input(int type, int vk, int flags, int extra)
    {
        var bytes = new byte[40];
        bytes[0] = (byte)type;
        bytes[8] = (byte)vk;
        bytes[type == 1 ? 12 : 20] = (byte)flags;
        bytes[24] = (byte)extra;
        return Convert.ToHexString(bytes);
    }

    [Fact]
    public void SendInputActsOnKeysAndButtons()
    {
        Assert.Equal("2", Host.Handle("w_sendinput 2 @" + Input(1, 66, 0, 0) + Input(1, 67, 0, 9) + " 40"));
        Assert.Equal("-32768", Host.Handle("w_getasynckeystate 67"));
        Assert.Equal("9", Host.Handle("w_getmessageextrainfo"));
        Assert.Equal("1", Host.Handle("w_sendinput 1 @" + Input(0, 0, 2, 0) + " 40"));
        Assert.Equal("-32768", Host.Handle("w_getasynckeystate 1"));
        Assert.Equal("0", Host.Handle("w_sendinput 1 @" + Input(1, 68, 0, 0) + " 28"));
        Assert.Equal("0", Host.Handle("w_getasynckeystate 68"));
    }

    [Theory]
    [InlineData("65 0", "30")]
    [InlineData("30 1", "65")]
    [InlineData("65 2", "65")]
    [InlineData("255 0", "0")]
    public void MapVirtualKeyTranslates(string args, string result)
    {
        Assert.Equal(result, Host.Handle("w_mapvirtualkey " + args));
    }

    [Theory]
    [InlineData(65, "321")]
    [InlineData(97, "65")]
    [InlineData(200, "-1")]
    public void VkKeyScanFindsTheKey(int character, string result)
    {
        Assert.Equal(result, Host.Handle("w_vkkeyscan " + character));
    }
}
