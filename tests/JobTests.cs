/*
 * Drives each user job of the mask program through a live Form1 and checks the resulting mask
 * bitmap pixel by pixel. Every test gets a fresh temporary directory from the constructor, and
 * Dispose removes it. Inside each Run callback, controls are found by name with Get, and their
 * text, radio buttons or tabs are set before a click. The outcome is then read back through
 * Mask(form).bitmap (and backbitmap) with Grey. File jobs go through Dialog, which answers the
 * open or save dialog with a path or Cancel.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static smask.Tests.FormDriver;

namespace smask.Tests
{
	/// <summary>
	/// One test for each job of the program, through Form1 as Main starts it.
	/// </summary>
	public class JobTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for every test, so each test gets its own GUID-named
		/// directory and tests cannot see each other's files.
		/// </summary>
		readonly string dir = Path.Combine(Path.GetTempPath(), "smask-" + Guid.NewGuid().ToString("N"));

		public JobTests()
		{
			Directory.CreateDirectory(dir);
		}

		public void Dispose()
		{
			// Deletes recursively, because tests leave saved masks and screen files behind.
			Directory.Delete(dir, true);
		}

		/// <summary>
		/// This helper is named File, which hides the System.IO.File class inside this class; that
		/// is why the body and later tests spell out System.IO.File.
		/// </summary>
		string File(string name, string content)
		{
			string path = Path.Combine(dir, name);
			System.IO.File.WriteAllText(path, content);
			return path;
		}

		[Fact]
		public void Start_ShowsAWhiteDiscOnBlackInLayer0()
		{
			Run(form =>
			{
				// The default mask is 129 pixels square, so its centre is (64,64): white there and
				// black in the corner.
				Bitmap bmp = Mask(form).bitmap;
				Assert.Equal(129, bmp.Width);
				Assert.Equal(129, bmp.Height);
				Assert.Equal(255, Grey(bmp, 64, 64));
				Assert.Equal(0, Grey(bmp, 0, 0));
				Assert.Same(bmp, Get<PictureBox>(form, "pictureBox1").Image);
				Assert.Same(Get<TabPage>(form, "tabPage1"), Get<TabControl>(form, "tabControl1").SelectedTab);
			});
		}

		[Fact]
		public void Draw_ButtonInsideItsPageDrawsTheCrossAndTheCentralHole()
		{
			Run(form =>
			{
				// Checks that the OK button and groupBox3 lie inside their tab pages, so they are
				// reachable there.
				Assert.True(Get<TabPage>(form, "tabPage2").ClientRectangle.Contains(Get<Button>(form, "buttOK").Bounds));
				Assert.True(Get<TabPage>(form, "tabPage1").ClientRectangle.Contains(Get<GroupBox>(form, "groupBox3").Bounds));
				Get<TabControl>(form, "tabControl1").SelectedIndex = 2;
				// txt副鏡径 = 40 gives the central black hole that makes (64,64) zero, and the cross
				// arms blacken (64,30) and (100,64), while the diagonal point (40,40) stays white.
				Get<TextBox>(form, "txt副鏡径").Text = "40";
				Get<RadioButton>(form, "rdoCross").Checked = true;
				Get<Button>(form, "buttOK").PerformClick();
				Bitmap bmp = Mask(form).bitmap;
				Assert.Equal(0, Grey(bmp, 64, 64));
				Assert.Equal(0, Grey(bmp, 64, 30));
				Assert.Equal(0, Grey(bmp, 100, 64));
				Assert.True(Grey(bmp, 40, 40) > 250);
				Assert.Equal(0, Grey(bmp, 2, 2));
				Assert.Same(bmp, Get<PictureBox>(form, "pictureBox1").Image);
				// With txt有効径 empty, the next draw leaves the corner (2,2) white, where the
				// earlier draw had made it black.
				Get<TextBox>(form, "txt有効径").Text = "";
				Get<Button>(form, "buttOK").PerformClick();
				Assert.True(Grey(Mask(form).bitmap, 2, 2) > 250);
			});
		}

		[Fact]
		public void Clear_MakesAWhiteSquareAndTheNextTabChangeDrawsAgain()
		{
			Run(form =>
			{
				// The txt有効径 value of 32 is set before Clear, so the later tab change has a value
				// to draw with; Clear alone ignores it.
				Get<TextBox>(form, "txt有効径").Text = "32";
				Get<TabControl>(form, "tabControl1").SelectedIndex = 1;
				Get<TextBox>(form, "txtマスクサイズ").Text = "64";
				// button5 (Clear) makes both layers a white 64-pixel square.
				Get<Button>(form, "button5").PerformClick();
				Bitmap bmp = Mask(form).bitmap;
				Assert.Equal(64, bmp.Width);
				Assert.Equal(255, Grey(bmp, 0, 0));
				Assert.Equal(255, Grey(Mask(form).backbitmap, 0, 0));
				// An empty size is ignored: the mask keeps its 64-pixel width instead of failing.
				Get<TextBox>(form, "txtマスクサイズ").Text = "";
				Get<Button>(form, "button5").PerformClick();
				Assert.Equal(64, Mask(form).bitmap.Width);
				// Leaving tab 1 for tab 2 triggers a redraw, so the corner turns black again and
				// the centre (32,32) stays white.
				Get<TabControl>(form, "tabControl1").SelectedIndex = 2;
				Assert.Equal(0, Grey(Mask(form).bitmap, 0, 0));
				Assert.True(Grey(Mask(form).bitmap, 32, 32) > 250);
			});
		}

		[Fact]
		public void Resize_ScalesBothLayersAndDrawsAgain()
		{
			Run(form =>
			{
				Get<TextBox>(form, "txt有効径").Text = "40";
				Get<TabControl>(form, "tabControl1").SelectedIndex = 1;
				// An odd size, 65, is used so the centre falls on pixel 32; button1 resizes both
				// layers and then redraws with txt有効径 = 40.
				Get<TextBox>(form, "txtマスクサイズ").Text = "65";
				Get<Button>(form, "button1").PerformClick();
				Assert.Equal(65, Mask(form).bitmap.Width);
				Assert.Equal(65, Mask(form).backbitmap.Height);
				Assert.Equal(0, Grey(Mask(form).bitmap, 0, 0));
				Assert.True(Grey(Mask(form).bitmap, 32, 32) > 250);
				Get<TextBox>(form, "txtマスクサイズ").Text = "";
				Get<Button>(form, "button1").PerformClick();
				Assert.Equal(65, Mask(form).bitmap.Width);
			});
		}

		[Fact]
		public void OpenScreenFile_ReadsTheGridAndSwitchesTheSettingsOff()
		{
			// A 3 by 3 comma grid, so each number maps straight to the grey of pixel (column,row).
			string path = File("grid.csv", "0,128,255\n10,20,30\n40,50,60\n");
			Run(form =>
			{
				Dialog(form, "menuItem2_Click", path, "Open");
				Bitmap bmp = Mask(form).bitmap;
				Assert.Equal(3, bmp.Width);
				Assert.Equal(3, bmp.Height);
				Assert.Equal(128, Grey(bmp, 1, 0));
				Assert.Equal(10, Grey(bmp, 0, 1));
				Assert.Equal(60, Grey(bmp, 2, 2));
				// Opening a screen file unchecks chk設定有効, which keeps a redraw from overwriting
				// the loaded grid, and copies the grid size into txtマスクサイズ.
				Assert.False(Get<CheckBox>(form, "chk設定有効").Checked);
				Assert.Equal("3", Get<TextBox>(form, "txtマスクサイズ").Text);
				Assert.True(Get<PictureBox>(form, "pictureBox1").Visible);
			});
		}

		[Fact]
		public void OpenImage_TakesTheTopLeftSquareGreyFromGreen()
		{
			string path = Path.Combine(dir, "photo.bmp");
			// A 5×3 image: the loaded square should be 3×3 from its top-left corner, so the white
			// pixel at x=4 falls outside it.
			using(Bitmap source = new Bitmap(5, 3))
			{
				source.SetPixel(2, 1, Color.FromArgb(10, 200, 30));
				source.SetPixel(4, 0, Color.White);
				source.Save(path, ImageFormat.Bmp);
			}
			Run(form =>
			{
				Dialog(form, "menuItem2_Click", path, "Open");
				Bitmap bmp = Mask(form).bitmap;
				Assert.Equal(3, bmp.Width);
				Assert.Equal(3, bmp.Height);
				// Grey is taken from the green channel: (10,200,30) becomes (200,200,200).
				Assert.Equal(Color.FromArgb(200, 200, 200).ToArgb(), bmp.GetPixel(2, 1).ToArgb());
				// An untouched pixel of a new Bitmap has zero colour channels, so it reads as 0.
				Assert.Equal(0, Grey(bmp, 0, 0));
			});
		}

		[Fact]
		public void SaveImage_WritesTheFormatOfTheExtension()
		{
			Run(form =>
			{
				string[] extensions = {"bmp", "jpg", "gif", "tif"};
				ImageFormat[] formats = {ImageFormat.Bmp, ImageFormat.Jpeg, ImageFormat.Gif, ImageFormat.Tiff};
				for(int i = 0; i < formats.Length; i++)
				{
					ImageFormat format = formats[i];
					string path = Path.Combine(dir, "mask." + extensions[i]);
					Dialog(form, "menuItem3_Click", path, "Save");
					using(Bitmap saved = new Bitmap(path))
					{
						Assert.Equal(format.Guid, saved.RawFormat.Guid);
						Assert.Equal(129, saved.Width);
						// Pixel values are compared only for BMP, since JPEG compression changes
						// them and the other formats are checked only for type and size.
						if(format == ImageFormat.Bmp)
						{
							Assert.Equal(255, Grey(saved, 64, 64));
							Assert.Equal(0, Grey(saved, 0, 0));
						}
					}
				}
			});
		}

		[Fact]
		public void SaveScreenFile_WritesOneRowALineWithCommasOrTabs()
		{
			Run(form =>
			{
				foreach(string name in new string[] {"mask.csv", "mask.txt"})
				{
					string path = Path.Combine(dir, name);
					Dialog(form, "menuItem3_Click", path, "Save");
					Bitmap bmp = Mask(form).bitmap;
					string[] lines = System.IO.File.ReadAllLines(path);
					Assert.Equal(129, lines.Length);
					string[] middle = lines[64].Split(name == "mask.csv" ? ',' : '\t');
					Assert.Equal(129, middle.Length);
					// The first two characters are trimmed of a separator, so a one-digit value
					// followed by ',' or a tab still compares as "0".
					Assert.Equal("0", lines[0].Substring(0, 2).Trim(',', '\t'));
					// Samples every 16th column of the middle row, x = 0, 16, …, 128, against the
					// bitmap.
					for(int x = 0; x < 129; x += 16)
					{
						Assert.Equal(Grey(bmp, x, 64).ToString(), middle[x]);
					}
				}
			});
		}

		[Fact]
		public void Dialogs_FollowTheLastTypeAndCancelDoesNothing()
		{
			string path = File("grid.csv", "1,2\n3,4\n");
			Run(form =>
			{
				Dialog(form, "menuItem2_Click", path, "Open");
				// After a .csv was opened, the save dialog offers the comma screen type, and a
				// name without an extension is saved as next.csv.
				string[] shown = Dialog(form, "menuItem3_Click", Path.Combine(dir, "next"), "Save");
				Assert.Contains("Screen Files(コンマ区切り)(*.csv)", shown);
				Assert.Equal("1,2", System.IO.File.ReadAllLines(Path.Combine(dir, "next.csv"))[0]);

				Bitmap before = Mask(form).bitmap;
				Dialog(form, "menuItem2_Click", "", "Cancel");
				Assert.Same(before, Mask(form).bitmap);
				Dialog(form, "menuItem3_Click", "", "Cancel");
				// Only grid.csv and next.csv exist, so the cancelled save wrote nothing.
				Assert.Equal(2, Directory.GetFiles(dir).Length);
			});
		}

		[Fact]
		public void View_StretchesOrCentresAndKeepsThePreviewSquare()
		{
			Run(form =>
			{
				PictureBox box = Get<PictureBox>(form, "pictureBox1");
				Get<RadioButton>(form, "rdoStretchView").Checked = true;
				Assert.Equal(PictureBoxSizeMode.StretchImage, box.SizeMode);
				Get<RadioButton>(form, "rdoNormalView").Checked = true;
				Assert.Equal(PictureBoxSizeMode.CenterImage, box.SizeMode);

				Get<TabControl>(form, "tabControl1").SelectedIndex = 1;
				TextBox size = Get<TextBox>(form, "txtマスクサイズ");
				// A 500-pixel mask switches the view to stretch by itself and checks
				// rdoStretchView; going back to 64 returns to centred.
				size.Text = "500";
				Get<Button>(form, "button5").PerformClick();
				Assert.Equal(PictureBoxSizeMode.StretchImage, box.SizeMode);
				Assert.True(Get<RadioButton>(form, "rdoStretchView").Checked);
				size.Text = "64";
				Get<Button>(form, "button1").PerformClick();
				Assert.Equal(PictureBoxSizeMode.CenterImage, box.SizeMode);

				// The window grows by 120 wide and 40 high, and DoEvents lets layout run; the
				// preview must stay square and grow past 270.
				form.ClientSize = new Size(form.ClientSize.Width + 120, form.ClientSize.Height + 40);
				Application.DoEvents();
				Assert.Equal(box.Width, box.Height);
				Assert.True(box.Width > 270);
			});
		}

		[Fact]
		public void Close_EndsTheProgram()
		{
			Run(form =>
			{
				Get<Button>(form, "buttExit").PerformClick();
				Assert.True(form.IsDisposed);
			});
		}
	}
}
