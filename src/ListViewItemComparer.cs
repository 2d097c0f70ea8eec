using System;
using System.Windows.Forms;

namespace iTube
{
	/// <summary>
	/// Sorts ListView rows by one column, as a string, integer or date, in the order the current
	/// SortOrder gives.
	/// </summary>
	public class ListViewItemComparer : System.Collections.IComparer
	{
        public enum ComparerMode
        {
            String,     //文字列として比較する
            Integer,    //数値の文字列として比較する
            DateTime,   //日付時刻の文字列として比較する   
        }

        private int _column;
        private SortOrder _order;
        private ComparerMode _mode;
        private ComparerMode[] _columnModes;

		public int Column {
            get
            {
                return _column;
            }
            set
            {
                // Picking the same column again flips the order. SortOrder.None is left as it is.
                if (_column == value)
                {
                    //同じ列が選択された時は、昇順降順を入れ替える
                    if (_order == SortOrder.Ascending)
                    {
                        _order = SortOrder.Descending;
                    }
                    else if (_order == SortOrder.Descending)
                    {
                        _order = SortOrder.Ascending;
                    }
                }

                _column = value;
            }
        }

        /// <summary>
        /// 昇順降順を取得アクセッサ
        /// </summary>
        public SortOrder Order
        {
            get
            {
                return _order;
            }
            set
            {
                _order = value;
            }
        }

        /// <summary>
        /// 比較方法を取得・設定アクセッサ
        /// </summary>
        public ComparerMode Mode
        {
            get
            {
                return _mode;
            }
            set
            {
                _mode = value;
            }
        }

        /// <summary>
        /// 列ごとの比較方法を設定アクセッサ
        /// </summary>
        public ComparerMode[] ColumnModes
        {
            set
            {
                _columnModes = value;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="col">並び替えのキーとなる列番号</param>
        /// <param name="ord">ソート順</param>
        /// <param name="cmod">比較モード</param>
        public ListViewItemComparer(int col, SortOrder ord, ComparerMode cmod)
        {
            _column = col;
            _order = ord;
            _mode = cmod;
        }

        /// <summary>
        /// コンストラクタ（デフォルトは left "ABC..." )
        /// </summary>
        public ListViewItemComparer()
        {
            _column = 0;
            _order = SortOrder.Ascending;
            _mode = ComparerMode.String;
        }

		public int Compare(object x, object y)
		{
            int result = 0;
            ListViewItem itemx = (ListViewItem)x;
            ListViewItem itemy = (ListViewItem)y;

            // A per-column mode overrides _mode and stays in _mode after the call.
            if (_columnModes != null && _columnModes.Length > _column)
            {
                _mode = _columnModes[_column];
            }

            switch (_mode)
            {
            case ComparerMode.String:
                result = string.Compare(itemx.SubItems[_column].Text,
                    itemy.SubItems[_column].Text);
                break;
            case ComparerMode.Integer:
                // Integer mode throws FormatException on any non-numeric cell.
                result = int.Parse(itemx.SubItems[_column].Text) -
                    int.Parse(itemy.SubItems[_column].Text);
                break;
            case ComparerMode.DateTime:
                // DateTime.Parse follows the current culture and throws on cells it cannot read.
                result = DateTime.Compare(
                    DateTime.Parse(itemx.SubItems[_column].Text),
                    DateTime.Parse(itemy.SubItems[_column].Text));
                break;
            }

            //降順なら、符号反転して返す
            if (_order == SortOrder.Descending)
                result = -result;
            else if (_order == SortOrder.None)
                result = 0; //不変順なら、常に等価として返す
            return result;

		}

	}
}
