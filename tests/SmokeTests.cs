using Xunit;

public class SmokeTests
{
    [Fact]
    public void StdPictureHoldsImage()
    {
        Assert.Null(new stdole.StdPicture().Image);
    }
}
