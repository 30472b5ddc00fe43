/*
 * Pairs an identifier of any type with a display string and a changeable checked flag; the
 * two-argument constructor starts the item unchecked.
 */
namespace MITETOR.MarketingTool
{
    public class CheckableListItem<T>
    {
        public bool IsChecked { get; set; }
        public T Id { get; }
        public string DisplayString { get; }

        public CheckableListItem(T id, string displayString) : this(id, displayString, false) { }

        public CheckableListItem(T id, string displayString, bool isChecked)
        {
            this.Id = id;
            this.DisplayString = displayString;
            this.IsChecked = isChecked;
        }
    }
}
