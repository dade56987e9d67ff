/*
 * Orders ListView items by the text of one column for ListView.ListViewItemSorter. The caller sets
 * SortColumn and Order, typically on a column click, and then asks the ListView to sort; Compare
 * reads both on every call. Text is compared case-insensitively with CaseInsensitiveComparer, and
 * the result is negated for descending order. While Order is None every pair compares equal.
 */
using System.Collections;
using System.Windows.Forms;

namespace PowerMeterUtility.Utility
{
	/// <summary>
	/// 实现IComparer接口,为ListView列点击排序提供支持.
	/// </summary>
	public class ListViewColumnSorter : IComparer
	{
		/// <summary>
		/// 指定按照哪个列排序.
		/// </summary>
		private int ColumnToSort;
		/// <summary>
		/// 指定排序的方式.
		/// </summary>
		private SortOrder OrderOfSort;
        /// <summary>
        /// 声明CaseInsensitiveComparer类对象，不分大小写的比较器
        /// </summary>
		private CaseInsensitiveComparer ObjectCompare;

        /// <summary>
        /// 构造函数
        /// </summary>
		public ListViewColumnSorter()
		{
            // Column 0 is the item's own text, since SubItems[0] is the item's first column.
            ColumnToSort = 0;// 默认按第一列排序
            OrderOfSort = SortOrder.None;//排序方式为不排序
			// The default constructor compares using the current thread's culture.
			ObjectCompare = new CaseInsensitiveComparer();
		}
        /// <summary>
        /// 比较两个对象的大小
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int Compare(object x, object y)
        {
            int compareResult;
            ListViewItem listviewX, listviewY;

            compareResult = 0;
            listviewX = (ListViewItem)x;
            listviewY = (ListViewItem)y;

            
            // The comparison is on text, so numbers compare by characters: "10" sorts before "9".
            // Both items need a sub-item at ColumnToSort, or the indexer throws.
            compareResult = ObjectCompare.Compare(listviewX.SubItems[ColumnToSort].Text, listviewY.SubItems[ColumnToSort].Text);

            if (OrderOfSort == SortOrder.Ascending)
            {
                return compareResult;
            }
            else if (OrderOfSort == SortOrder.Descending)
            {
                // Negating swaps the order: "a" vs "B" gives a negative result, which becomes
                // positive here.
                return (-compareResult);
            }
            else
            {
                // Returning 0 for every pair means no item is ranked above another.
                return 0;
            }
        }

        /// <summary>
        /// 获取或设置按照哪一列排序.
        /// </summary>
        public int SortColumn
        {
            set
            {
                // The value is not range-checked here; Compare uses it directly as a SubItems
                // index.
                ColumnToSort = value;
            }
            get
            {
                return ColumnToSort;
            }
        }

        /// <summary>
        /// 获取或设置排序方式.
        /// </summary>
        public SortOrder Order
        {
            set
            {
                OrderOfSort = value;
            }
            get
            {
                return OrderOfSort;
            }
        }

	}
}
