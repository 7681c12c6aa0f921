/*
 * Checks that a first boot on an empty save folder shows 1000 coins, the start button and a cloned
 * car in CarStand.
 */
using Xunit;

public class BootTests : GameTest
{
    [Fact]
    public void FreshSaveBootsIntoTheMenuWithTheShowroomCar()
    {
        var shown = Show();
        Assert.Contains("MenuView/txtCoins: 1000", shown);
        Assert.True(Shown("MenuView/btnStart"));
        Assert.Contains("car CarOK0(Clone) at (0.0, 0.1, 0.0) in CarStand", shown);
    }
}
