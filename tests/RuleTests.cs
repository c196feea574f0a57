/*
 * Tests the rules that the jobs rely on, mostly through small direct calls on cFileFilter and
 * cMask. The Repaint tests instead pick a shape or profile on tab 2 and draw it with the OK button
 * (the Draw helper). The screen-file theory writes a grid to a unique temp file, opens it through
 * the dialog and compares every pixel against an expected grid.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static smask.Tests.FormDriver;

namespace smask.Tests
{
	/// <summary>
	/// The rules that the jobs rest on: the file filter, the layer modes, the drawing branches of
	/// Repaint and the screen-file reader.
	/// </summary>
	public class RuleTests
	{
		[Fact]
		public void FileFilter_DefaultExtTakesTheEndingOfAFileName()
		{
			cFileFilter filter = new cFileFilter();
			// A new filter defaults to "txt". Setting a name keeps the lower-cased ending after
			// the last dot, maps jpeg to jpg and tiff to tif, and leaves the value unchanged for
			// an unknown ending (png) or a string without a dot (bmp).
			Assert.Equal("txt", filter.defaultExt);
			filter.defaultExt = "/home/user/GRID.CSV";
			Assert.Equal("csv", filter.defaultExt);
			filter.defaultExt = "photo.jpeg";
			Assert.Equal("jpg", filter.defaultExt);
			filter.defaultExt = "scan.tiff";
			Assert.Equal("tif", filter.defaultExt);
			filter.defaultExt = "picture.png";
			Assert.Equal("tif", filter.defaultExt);
			filter.defaultExt = "bmp";
			Assert.Equal("tif", filter.defaultExt);
		}

		[Theory]
		[InlineData("a.txt", "Screen Files(タブ区切り)")]
		[InlineData("a.csv", "Screen Files(コンマ区切り)")]
		[InlineData("a.bmp", "Image Files")]
		[InlineData("a.jpg", "Image Files")]
		[InlineData("a.gif", "Image Files")]
		[InlineData("a.tif", "Image Files")]
		public void FileFilter_ListsTheDefaultTypeFirst(string fileName, string first)
		{
			cFileFilter filter = new cFileFilter();
			filter.defaultExt = fileName;
			Assert.StartsWith(first, filter.filterlist);
			Assert.EndsWith("All files (*.*)|*.*", filter.filterlist);
		}

		[Fact]
		public void LayerAdd_NoneAddOrMultiply()
		{
			cMask mask = new cMask();
			// Mode 0 returns the second value unchanged. Mode 1 averages with truncation:
			// (255+100)/2 = 177, and (255+300)/2 = 277 capped at 255. Mode 2 multiplies, giving
			// 127 for 255 and 128, which fits a product divided by 256.
			Assert.Equal(100, mask.layerAdd(0, 255, 100));
			Assert.Equal(177, mask.layerAdd(1, 255, 100));
			Assert.Equal(255, mask.layerAdd(1, 255, 300));
			Assert.Equal(127, mask.layerAdd(2, 255, 128));
			Assert.Equal(0, mask.layerAdd(2, 0, 255));
		}

		/// <summary>
		/// Picks the radio, clicks OK and returns the redrawn bitmap, so each call below shows only
		/// that shape.
		/// </summary>
		static Bitmap Draw(Form1 form, string radio)
		{
			Get<RadioButton>(form, radio).Checked = true;
			Get<Button>(form, "buttOK").PerformClick();
			return Mask(form).bitmap;
		}

		[Fact]
		public void Repaint_DrawsEachArmShape()
		{
			Run(form =>
			{
				Get<TabControl>(form, "tabControl1").SelectedIndex = 2;
				Get<TextBox>(form, "txtArmWidth").Text = "3";
				// With arm width 3, one arm runs left of centre; the L pair covers left and up,
				// and the three arms go up, lower right and lower left.
				Bitmap bmp = Draw(form, "rdo1arm");
				Assert.Equal(0, Grey(bmp, 30, 64));
				Assert.True(Grey(bmp, 100, 64) > 250);
				Assert.True(Grey(bmp, 64, 30) > 250);
				bmp = Draw(form, "rdoL2arms");
				Assert.Equal(0, Grey(bmp, 30, 63));
				Assert.Equal(0, Grey(bmp, 65, 30));
				Assert.True(Grey(bmp, 64, 100) > 250);
				bmp = Draw(form, "rdo3arms");
				Assert.Equal(0, Grey(bmp, 64, 30));
				Assert.Equal(0, Grey(bmp, 84, 74));
				Assert.Equal(0, Grey(bmp, 44, 74));
				Assert.True(Grey(bmp, 30, 64) > 250);
				bmp = Draw(form, "rdoNone");
				Assert.True(Grey(bmp, 64, 30) > 250);
				Assert.True(Grey(bmp, 30, 64) > 250);
				// The foil arms (disabled in the window) show only in a ring of the aperture around the image centre.
				cMask mask = Mask(form);
				mask.circleMasking(40);
				mask.triArmUnderHaku(3, 10);
				Assert.NotEqual(Color.BlueViolet.ToArgb(), mask.bitmap.GetPixel(68, 66).ToArgb());
				Assert.Equal(Color.BlueViolet.ToArgb(), mask.bitmap.GetPixel(124, 94).ToArgb());
			});
		}

		[Fact]
		public void Repaint_DrawsEachApodizationProfile()
		{
			Run(form =>
			{
				Get<TabControl>(form, "tabControl1").SelectedIndex = 2;
				// rdoLayerNo keeps the second layer out, so the pixels show the profile alone.
				Get<RadioButton>(form, "rdoLayerNo").Checked = true;
				Bitmap bmp = Draw(form, "rdoCos");
				Assert.Equal(254, Grey(bmp, 64, 64));
				Assert.Equal(179, Grey(bmp, 64 + 32, 64));
				Assert.Equal(0, Grey(bmp, 0, 0));
				bmp = Draw(form, "rdoHalf");
				Assert.Equal(255, Grey(bmp, 64, 64));
				// The half profile's percentages are scaled to 256: 64% gives 163, 40% gives 102
				// and 26% gives 66 at radii 30, 45 and 60.
				Assert.Equal(64 * 256 / 100, Grey(bmp, 64 + 30, 64));
				Assert.Equal(40 * 256 / 100, Grey(bmp, 64 + 45, 64));
				Assert.Equal(26 * 256 / 100, Grey(bmp, 64 + 60, 64));
				bmp = Draw(form, "rdoJ1");
				Assert.Equal(255, Grey(bmp, 64, 64));
				int middle = Grey(bmp, 64 + 32, 64);
				Assert.InRange(middle, 1, 254);
				// A larger nudJ1 value must darken the same point at radius 32.
				Get<NumericUpDown>(form, "nudJ1").Value = 50;
				Get<Button>(form, "buttOK").PerformClick();
				Assert.True(Grey(Mask(form).bitmap, 64 + 32, 64) < middle);
			});
		}

		[Fact]
		public void Repaint_WithTheSettingsOffShowsLayer0AndRunsOnlyAfterAChange()
		{
			Run(form =>
			{
				TabControl tabs = Get<TabControl>(form, "tabControl1");
				Get<CheckBox>(form, "chk設定有効").Checked = false;
				tabs.SelectedIndex = 2;
				Bitmap bmp = Mask(form).bitmap;
				Assert.Equal(255, Grey(bmp, 0, 0));
				// With the settings off, tab 2 shows layer 0 and disables panel1.
				Assert.False(Get<Panel>(form, "panel1").Enabled);
				tabs.SelectedIndex = 0;
				// Returning to tab 0 without a change must not redraw, so the bitmap is the same
				// object.
				Assert.Same(bmp, Mask(form).bitmap);
				Get<CheckBox>(form, "chk設定有効").Checked = true;
				tabs.SelectedIndex = 2;
				Assert.Equal(0, Grey(Mask(form).bitmap, 0, 0));
			});
		}

		[Theory]
		[InlineData("over.csv", "0,300\n256,7\n", "0,255;255,7")]
		[InlineData("binary.csv", "0,1\n1,0\n", "0,255;255,0")]
		[InlineData("tabs.txt", "10\t20\n30\t40\n", "10,20;30,40")]
		[InlineData("longrow.csv", "1,2\n3,4,5,6\n", "1,2;3,4")]
		[InlineData("manyrows.csv", "1,2\n3,4\n5,6\n7,8\n", "1,2;3,4")]
		[InlineData("onecolumn.csv", "5\n6\n", "5")]
		[InlineData("emptyfield.csv", "1,,2\n3,4,5\n6,7,8\n", "1,0,2;3,4,5;6,7,8")]
		public void OpenScreenFile_ClampsMarksBinaryAndStopsAtTheGrid(string name, string content, string expected)
		{
			// The path is unique per case and deleted in finally, because this class has no shared
			// temp directory.
			string path = Path.Combine(Path.GetTempPath(), "smask-" + Guid.NewGuid().ToString("N") + "-" + name);
			File.WriteAllText(path, content);
			try
			{
				Run(form =>
				{
					Dialog(form, "menuItem2_Click", path, "Open");
					Bitmap bmp = Mask(form).bitmap;
					string[] rows = expected.Split(';');
					Assert.Equal(rows.Length, bmp.Width);
					Assert.Equal(rows.Length, bmp.Height);
					for(int y = 0; y < rows.Length; y++)
					{
						string[] values = rows[y].Split(',');
						for(int x = 0; x < values.Length; x++)
						{
							Assert.Equal(int.Parse(values[x]), Grey(bmp, x, y));
						}
					}
					Assert.True(Get<PictureBox>(form, "pictureBox1").Visible);
				});
			}
			finally
			{
				File.Delete(path);
			}
		}
	}
}
