/*
 * Stores a form's location and size in a small XML file in the Data folder under the application's
 * startup path, named after windowName, and reads them back as a Rectangle. Save(Form, ...)
 * settles the window state and hands the bounds to Save(Point, Size, ...), which writes a
 * configuration element holding position and size. Load picks out any x, y, width and height
 * elements it finds and moves an off-screen position to (0,0). Every I/O or parse error is
 * swallowed, so a missing or broken file gives zeros for the values not read.
 */
using System;
using System.Xml;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace BRADERA.DOC
{
	/// <summary>
	/// Formの位置とサイズを保存するクラス。
	/// </summary>
	internal class WindowPositionSetting
	{
		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public WindowPositionSetting()
		{
		}
		#endregion

		#region 保存・読み込み

		/// <summary>
		/// 保存（最大化していなければ通常の状態に戻してから保存）
		/// メインFormがロードされる直前に呼ぶこと
		/// Form サイズを保存するFormインスタンス
		/// </summary>
		public static void Save(Form form, string windowName)
		{		
			// A minimized form is restored before its Location and Size are read; a maximized form
			// is left as it is, so its maximized bounds are what get stored.
			if (form.WindowState != FormWindowState.Maximized )
			{
				form.WindowState = FormWindowState.Normal;
			}
		
			Save(form.Location, form.Size, windowName);
		}

		/// <summary>
		/// 位置とサイズを保存する
		/// </summary>
		public static void Save(Point position, Size size, string windowName)
		{
			try
			{
				// FileMode.Create overwrites any earlier file. If the Data folder is missing, the
				// constructor throws and the outer catch drops the save without notice. Load
				// builds the same path with the same spelling, so the two must change together.
				using(FileStream fs = new FileStream(System.Windows.Forms.Application.StartupPath +"\\Data\\"+ windowName +"PositonConfig.xml",FileMode.Create,FileAccess.Write))
				{
					// XmlのWriterを作る
					XmlTextWriter textWriter = new XmlTextWriter(fs,System.Text.Encoding.UTF8);
			
					//フォーマット指定
					textWriter.Formatting = Formatting.Indented; 
					textWriter.Indentation = 2;

					// ドキュメント開始
					textWriter.WriteStartElement("configuration");
			
			
					//位置情報
					try
					{
						// A negative coordinate throws before the position element is opened, so
						// only size is written. For example, (-8, 100) gives a file with no
						// position, and Load then keeps x = y = 0.
						if (position.X < 0 || position.Y < 0) throw (new ApplicationException());

						textWriter.WriteStartElement("position");

						//X座標
						textWriter.WriteStartElement("x");
						textWriter.WriteString(position.X.ToString());
						textWriter.WriteEndElement();
					
						//Y座標
						textWriter.WriteStartElement("y");
						textWriter.WriteString(position.Y.ToString());
						textWriter.WriteEndElement();

						textWriter.WriteEndElement();		
					}
					catch (Exception)
					{
						//--
					}

					//サイズ情報
					textWriter.WriteStartElement("size");
			
					//幅
					textWriter.WriteStartElement("width");
					textWriter.WriteString(size.Width.ToString());
					textWriter.WriteEndElement();

					//高さ
					textWriter.WriteStartElement("height");
					textWriter.WriteString(size.Height.ToString());
					textWriter.WriteEndElement();
					
					// This closes size; the next WriteEndElement closes the configuration root.
					textWriter.WriteEndElement();
			
			
					// 構成タグの閉じ
					textWriter.WriteEndElement();
			
					//クローズ
					textWriter.Close();
				}
			}
			catch (Exception)
			{
				//--
			}
		}

		/// <summary>
		/// 復元する。点の位置情報はデスクトップに対する位置、サイズはWindowのサイズデータを返す。
		/// メインFormインスタンスを生成する直前に呼ぶ
		/// 画面外の場合は位置を(0,0)にして返す
		/// </summary>
		public static Rectangle Load(string windowName)
		{
			// These zeros are the result for any value that is not found. A missing file therefore
			// yields an empty Rectangle, and the caller must treat width 0 and height 0 as "no
			// saved size".
			int x = 0;
			int y = 0;
			int width = 0;
			int height = 0;

			try
			{
				using(FileStream fs = new FileStream(System.Windows.Forms.Application.StartupPath +"\\Data\\"+ windowName +"PositonConfig.xml",FileMode.Open,FileAccess.Read))
				{
					XmlTextReader textReader = new XmlTextReader(fs);
					textReader.DtdProcessing = DtdProcessing.Prohibit;
					textReader.XmlResolver = null;

					while(textReader.Read())
					{
						if (textReader.NodeType == XmlNodeType.Element)
						{
							switch (textReader.Name)
							{
								case "x":
									// This steps from the start tag to its text node, whose Value
									// holds the number. A non-numeric value throws and ends the
									// whole read, but values parsed before it are kept.
									textReader.Read();
									x = Convert.ToInt32(textReader.Value);
									break;

								case "y":
									textReader.Read();
									y = Convert.ToInt32(textReader.Value);
									break;

								case "width":
									textReader.Read();
									width = Convert.ToInt32(textReader.Value);
									break;

								case "height":
									textReader.Read();
									height = Convert.ToInt32(textReader.Value);
									break;							
							}
						}
					}
				}
			}
			catch (Exception)
			{
				//--
			}

			//画面内かどうかを取得する
			bool outSide = false;//はみ出しているかどうか

			//仮想デスクトップの幅(すべてのモニタの幅の総和)
			int sumWorkingAreaWidth = 0;
			//いちばん高いモニタの高さ
			int maxWorkingAreaHeight = 0;
			// The screens are treated as lying side by side. For two 1920x1040 working areas, the
			// sum is 3840 and the maximum height is 1040, so x = 4000 is off screen and is reset
			// to (0,0).
			foreach (Screen screen in Screen.AllScreens)
			{
				sumWorkingAreaWidth += screen.WorkingArea.Width ;
				maxWorkingAreaHeight = Math.Max(maxWorkingAreaHeight, screen.WorkingArea.Height);
			}

			// Only the top-left corner is tested, and only against these totals. A window starting
			// at x = 3800 passes even though most of it lies past the edge.
			if (x > sumWorkingAreaWidth)
				outSide = true;
			if (y > maxWorkingAreaHeight)
				outSide = true;
			if (x < 0 || y < 0)
				outSide = true;

			//画面外ならとりあえず(0,0)に持ってくる
			if(outSide)
				x = y = 0;

			// Width and height are returned as read, without any check against the screen size.
			return new Rectangle(new Point(x,y), new Size(width,height));
		}
	
		#endregion
	}
}
