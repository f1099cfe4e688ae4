using System.Globalization;
using System.IO;
using Xunit;

public class Kernel32Tests
{
    [Fact]
    public void TickCountsFollowUptime()
    {
        var uptime = double.Parse(File.ReadAllText("/proc/uptime").Split(' ')[0], CultureInfo.InvariantCulture) * 1000;
        var ticks64 = long.Parse(Host.Handle("w_gettickcount64"));
        var ticks = int.Parse(Host.Handle("w_gettickcount"));
        Assert.InRange(ticks64 - uptime, -3000, 3000);
        // Read after ticks64; unchecked truncation keeps the 0–1000 ms gap valid when the 32-bit
        // count wraps.
        Assert.InRange(unchecked(ticks - (int)ticks64), 0, 1000);
    }
}
