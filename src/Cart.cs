/*
 * Keeps a shopping cart as an ordered list of CartItem entries. Callers can add entries, remove
 * them by position or clear them all, and the cart totals their prices on demand.
 */
using System.Collections.Generic;
using System.Web;

public class Cart
{
    private List<CartItem> _Items = new List<CartItem>();

    /// <summary>
    /// Returns the live list, so any changes made through it also change TotalValue.
    /// </summary>
    public List<CartItem> Items
    {
        get { return _Items; }
    }

    public decimal TotalValue
    {
        get
        {
            decimal total = 0;
            // Each entry counts once, with no quantity. Items priced 2.50 and 3.00 give 5.50, and
            // an empty cart gives 0.
            foreach (CartItem item in _Items)
            {
                total += item.Price;
            }
            return total;
        }
    }

    public void AddItem(int productID, string name, string description, decimal price)
    {
        _Items.Add(new CartItem()
        {
            ProductID = productID,
            Name = name,
            Description = description,
            Price = price,
        });
    }

    public void Clear()
    {
        _Items.Clear();
    }

    /// <summary>
    /// An index outside 0 to Count-1 makes List.RemoveAt throw ArgumentOutOfRangeException.
    /// </summary>
    public void RemoveItem(int index)
    {
        _Items.RemoveAt(index);
    }
}
