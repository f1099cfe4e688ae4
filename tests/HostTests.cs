using Xunit;

public class HostTests
{
    [Fact]
    public void TooFewArgumentsGiveAnErrorLine()
    {
        // Two arguments are too few; the failure comes back as text, not thrown.
        Assert.StartsWith("error: Index was out of range", Host.Handle("w_messagebox 0 \"a\""));
    }
}
