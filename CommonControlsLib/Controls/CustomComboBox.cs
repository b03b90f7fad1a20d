/*
 * Fills a combo box from arbitrary objects by reading two of their properties, named by IdField
 * and NameField, through reflection into Id/Name items. Items can then be found or selected by ID
 * through a linear search of the list.
 */
using System.Windows.Forms;

namespace CommonControlsLib.Controls
{
    /// <summary>
    /// 項目の ID と名前を持つコンボボックス
    /// </summary>
    public class CustomComboBox : ComboBox
    {
        /// <summary>
        /// 項目（ID と名前）
        /// </summary>
        public class Item
        {
            public string Id { get; private set; }
            public string Name { get; private set; }

            public Item(string id, string name)
            {
                this.Id = id;
                this.Name = name;
            }
        }

        /// <summary>
        /// 各データの、ID を持つプロパティ名
        /// </summary>
        public string IdField { get; set; }
        /// <summary>
        /// 各データの、名前を持つプロパティ名
        /// </summary>
        public string NameField { get; set; }
        public bool CheckOfNotSelect { get; set; }
        public string Role { get; set; }

        /// <summary>
        /// Returns null when nothing is selected or when the selected entry is not an Item.
        /// </summary>
        public new Item SelectedItem
        {
            get { return base.SelectedItem as Item; }
            set { base.SelectedItem = value; }
        }

        /// <summary>
        /// データ一件につき一項目を、順に登録します。
        /// </summary>
        /// <param name="addBlank">真なら先頭に空の項目を加える</param>
        public void Create(object[] items, bool addBlank)
        {
            this.Items.Clear();
            if (addBlank)
            {
                this.Items.Add(new Item(string.Empty, string.Empty));
            }
            foreach (object data in items)
            {
                this.Items.Add(new Item(this.FieldText(data, this.IdField), this.FieldText(data, this.NameField)));
            }
        }

        public bool ItemExist(string id)
        {
            return this.Find(id) != null;
        }

        public void ItemSelect(string id)
        {
            // An ID that no item has sets the selection to null, which clears it.
            this.SelectedItem = this.Find(id);
        }

        private Item Find(string id)
        {
            foreach (Item item in this.Items)
            {
                // Uses plain string equality, so case matters and the first of several items with
                // the same ID wins; the blank item matches string.Empty.
                if (item.Id == id)
                {
                    return item;
                }
            }
            return null;
        }

        private string FieldText(object data, string field)
        {
            // A property name the data type lacks makes GetProperty return null, and GetValue then
            // throws; a null property value becomes a null Id or Name.
            object value = data.GetType().GetProperty(field).GetValue(data, null);
            return value == null ? null : value.ToString();
        }
    }
}
