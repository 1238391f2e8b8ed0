/*
 * Checks one cart sequence: an empty total, summed prices, removal by index shifting later items
 * down, and clearing.
 */
using System;
using Xunit;

public class CartTest
{
    [Fact]
    public void TotalSumsPricesAndRemoveShiftsLaterEntries()
    {
        var cart = new Cart();
        Assert.Equal(0m, cart.TotalValue);
        cart.AddItem(1, "Tea", "Green", 2.50m);
        cart.AddItem(2, "Jam", "Plum", 2.50m);
        Assert.Equal(5.00m, cart.TotalValue);
        cart.AddItem(3, "Cup", "White", 4m);

        cart.RemoveItem(0);
        Assert.Equal(new[] { "Jam", "Cup" }, cart.Items.ConvertAll(i => i.Name));
        // Removing Tea at index 0 leaves 2.50 + 4 = 6.50, and index 2 is now past the end.
        Assert.Equal(6.50m, cart.TotalValue);
        Assert.Throws<ArgumentOutOfRangeException>(() => cart.RemoveItem(2));

        cart.Clear();
        Assert.Empty(cart.Items);
    }
}
