/*
 * Pairs an integer value with text, both set through public properties.
 */
namespace AD5758_CLASSES
{
    public class Item
    {
        public Item() { }
        public int Value { get; set; }
        public string Text { get; set; }
    }

}
