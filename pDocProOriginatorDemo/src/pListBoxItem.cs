namespace pDocProOriginatorDemo
{
    /// <summary>
    /// An entry of the documents list: the text shown and the full path of the document.
    /// </summary>
    public class pListBoxItem
    {
        public string itemText { get; set; }

        public string itemValue { get; set; }

        /// <summary>The list box shows this text.</summary>
        public override string ToString()
        {
            return itemText;
        }
    }
}
