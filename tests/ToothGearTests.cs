/*
 * Sends GearSelect 2 to ToothGearManager and checks that Panel is gone and all three gears show
 * the gear2 sprite, then that a choice of 5 prints an IndexOutOfRangeException.
 */
using Xunit;

public class ToothGearTests : Play
{
    [Fact]
    public void PickingALookHidesThePanelAndDressesEveryGear()
    {
        Run("scene ToothGear");
        Assert.StartsWith("Panel: active", Shown("Panel"));
        Assert.Equal("", Run("send ToothGearManager GearSelect 2"));
        Assert.Equal("Panel not found", Shown("Panel").Trim());
        Assert.All(new[] { "Gear1", "Gear2", "Gear3" }, gear => Assert.Contains("SpriteRenderer(gear2)", Shown(gear)));
        Assert.Equal("IndexOutOfRangeException: Index was outside the bounds of the array.", Run("send ToothGearManager GearSelect 5").Trim());
    }
}
