/*
 * Pairs a fixed name with a count that only ChangeCount alters; ToString shows, for example, "Kurs
 * (3)".
 */
using System;

namespace MITETOR.MarketingTool
{
    /// <summary>
    /// A name and how often it occurs.
    /// </summary>
    public class ItemWithCount
    {
        public ItemWithCount(string name, int count)
        {
            Name = name;
            Count = count;
        }

        public string Name { get; }
        public int Count { get; private set; }

        /// <summary>
        /// A negative delta lowers the count.
        /// </summary>
        public void ChangeCount(int delta)
        {
            Count += delta;
        }

        public override string ToString() => $"{Name} ({Count})";
    }
}
