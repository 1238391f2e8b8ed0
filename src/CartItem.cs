/*
 * One cart entry: a product's ID, name, description and price.
 */
using System.Web;

public class CartItem
{
    public int ProductID { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public decimal Price { get; set; }
}
