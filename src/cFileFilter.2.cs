namespace smask
{
	/// <summary>
	/// fileFilter の概要の説明です。
	/// </summary>
	public class cFileFilter
	{
		/// <summary>
		/// Holds the dialog default extension. The open and save handlers later store the whole
		/// chosen file name in it.
		/// </summary>
		public string defaultExt;
		public string filterlist;
		public cFileFilter()
		{
			makeDefaultExt();
			makeFilterList();
		}

		private void makeDefaultExt()
		{
			defaultExt = "BMP";
		}
		private void makeFilterList()
		{
			// Label|pattern pairs. Their order sets the dialog FilterIndex, from 1 (csv) to 5
			// (gif).
			filterlist = "テキスト(*.csv)|*.csv|テキスト(*.txt)|*.txt|BMP ビットマップ(*.bmp)|*.bmp|JPEG 画像形式(*.jpg)|*.jpg|GIF 画像形式(*.gif)|*.gif";
		}
	}
}
