/*
 * GasPrice pairs a name with a price. The default constructor gives an empty name and a price of
 * 1.
 */
namespace DalmeRio
{
    public class GasPrice
    {
        private string k;
        public string Name { get => k; set => k = value; }
        private double l;
        public double Price { get => l; set => l = value; }
        public GasPrice()
        {
            this.Name = "";
            this.Price = 1;
        }

        public GasPrice(string name,double price)
        {
            this.Name = name;
            this.Price = price;

        }

       
        
    }
}
