namespace InstallerWPFUI {
    /// <summary>
    /// A cell of the product list grid.
    /// </summary>
    public class ItemPosition {
        public int RowIndex { get; set; }
        public int ColumnIndex { get; set; }
    }
    /// <summary>
    /// An item of the product list together with the cell it is shown in.
    /// </summary>
    public class ItemPositioned {
        public ItemPositioned(ItemEmpty item, ItemPosition position) {
            Item = item;
            Position = position;
        }
        public ItemEmpty Item { get; private set; }
        public ItemPosition Position { get; private set; }
    }
}
