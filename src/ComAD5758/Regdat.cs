/*
 * Holds one register's name, 8-bit address and 16-bit value.
 */
namespace ComAD5758
{
    public class Regdat
    {
        public Regdat(){}
        public string Name { get; set; }
        public byte RegAddr { get; set; }
        public ushort RegVal { get; set; }
    }
}
