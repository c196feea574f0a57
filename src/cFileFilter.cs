/*
 * Keeps the four file dialog filter strings and a remembered extension key. Assigning a full file
 * name to defaultExt reduces it to one of the keys txt, csv, jpg, bmp, gif or tif, and filterlist
 * then returns the filters with that type's group first, so a dialog opens on the last used kind
 * of file.
 */
using System;

namespace smask
{
	/// <summary>
	/// cFileFilter の クラス 
	/// </summary>
	public class cFileFilter
	{
        /// <summary>
        /// Always one of the six short keys; it starts as txt and changes only through the setter.
        /// </summary>
        private string strDefaultExt;				//!< デフォルトのファイルの拡張子
        private string textFile;				//!< テキストファイルのフィルター（タブ区切り）
        private string csvFile;					//!< テキストファイルのフィルター（コンマ区切り
        private string imageFile;					//!< 画像ファイルのフィルター
        private string otherFile;					//!< すべてのファイルのフィルター
        //! デフォルトのコンストラクタ
        /*!
            各フィルターとデフォルトのファイルの拡張子を決める。
        */
        public cFileFilter() 
    		{
			    textFile = "Screen Files(タブ区切り)(*.txt)|*.txt";		//テキストファイル（タブ区切り）
			    csvFile = "Screen Files(コンマ区切り)(*.csv)|*.csv";		//テキストファイル（コンマ区切り）
			    imageFile = "Image Files(*.bmp;*.jpg;*.gif;*.tif)|*.bmp;*.jpg;*.gif;*.tif";	//画像ファイル
			    otherFile = "All files (*.*)|*.*";		//すべてのファイル
				strDefaultExt = "txt";					//拡張子は上記の中から

			}
    	
        
        //! strDefaultExt の プロパティ
		/*!
          strDefaultExt の入力デフォルトのファイルの拡張子
          出力 デフォルトのファイルの拡張子
          @param value デフォルトのファイルの拡張子をユーザーが決める
          @return デフォルトのファイルの拡張子
        */
		public string defaultExt
		{ 
            get
            { 
                return strDefaultExt; 
            }
            set
            {
                // Names shorter than four characters and unrecognised extensions leave the key
                // unchanged; e.g. "a.jpeg" and "b.JPG" both give jpg, while "c.png" keeps the
                // previous key.
                if(value.Length >= 4)
                {
                    if(value.Substring(value.Length - 4, 4).ToUpper() == ".CSV"){strDefaultExt = "csv";}
                    else if(value.Substring(value.Length - 4, 4).ToUpper() == ".TXT"){strDefaultExt = "txt";}
                    else if(value.Substring(value.Length - 4, 4).ToUpper() == ".JPG"){strDefaultExt = "jpg";}
                    else if(value.Length >= 5 && value.Substring(value.Length - 5, 5).ToUpper() == ".JPEG"){strDefaultExt = "jpg";}
                    else if(value.Substring(value.Length - 4, 4).ToUpper() == ".BMP"){strDefaultExt = "bmp";}
                    else if(value.Substring(value.Length - 4, 4).ToUpper() == ".GIF"){strDefaultExt = "gif";}
                    else if(value.Substring(value.Length - 4, 4).ToUpper() == ".TIF"){strDefaultExt = "tif";}
                    else if(value.Length >= 5 && value.Substring(value.Length - 5, 5).ToUpper() == ".TIFF"){strDefaultExt = "tif";}
                }
            }
		}
        
		//! filterlist の プロパティ
		/*!
          出力 filterlist
          @return デフォルトの拡張子を先頭にしたフィルターリスト
        */
		public string filterlist
		{ 
			get
			{
                // All four image keys share one filter entry, so any of them puts that entry
                // first.
                if(strDefaultExt == "bmp" || strDefaultExt == "jpg" || strDefaultExt == "gif" || strDefaultExt == "tif")
                {
    				return imageFile + "|" + textFile + "|" + csvFile + "|" + otherFile;
                }
                else if(strDefaultExt == "txt")
                {
                    return textFile + "|" + csvFile + "|" + imageFile + "|" + otherFile;
                }
                else if(strDefaultExt == "csv")
                {
                    return csvFile + "|" + textFile + "|" + imageFile + "|" + otherFile;
                }
                else
                {
                    return textFile + "|" + csvFile + "|" + imageFile + "|" + otherFile;
                }
			}
			// Assignments are ignored; the list is always rebuilt from the current key.
			set
			{}
		}
	}
}
