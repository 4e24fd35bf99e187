/*
 * Tests the differential white-cell count from start to finish. Smears drawn with GDI+ are opened
 * through the main window, the count is started from the toolbar, and the per-kind labels, totals,
 * percentages and marked image are checked. A second test calls the count engine's static entry
 * points directly, in the order init, load, start, count, dispose. Both tests depend on the fixed
 * colours and sizes that DrawSmear uses for each kind, so changing those changes what the engine
 * can find.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace TalneDex.Tests
{
	public class DifferentialCountTests
	{
		/// <summary>
		/// Toolbar button indexes as passed to LhTestUi.Press; pressing BTN_DIFF_COUNT a second
		/// time toggles the mode off again.
		/// </summary>
		const int BTN_DIFF_COUNT = 8, BTN_START_COUNT = 16;
		static readonly Color Nucleus = Color.FromArgb(95, 45, 150);

		static void Disc(Graphics graphics, Color colour, int x, int y, int radius)
		{
			graphics.FillEllipse(new SolidBrush(colour), x - radius, y - radius, 2 * radius, 2 * radius);
		}

		/// <summary>A smear: pink red cells, and white cells with purple nuclei, of the kinds asked.</summary>
		static string DrawSmear(string name, params string[] kinds)
		{
			string file = Path.Combine(Environment.CurrentDirectory, name);
			// The width grows by 90 per white cell, so each kind gets its own column at x = 80 +
			// 90·i; four kinds give a 460 by 200 image with cells at x 80, 170, 260 and 350.
			using(Bitmap bitmap = new Bitmap(100 + 90 * kinds.Length, 200))
			using(Graphics graphics = Graphics.FromImage(bitmap))
			{
				graphics.Clear(Color.FromArgb(245, 238, 240));
				// Pink red cells run in a top row at y 20 and a bottom row at y 180, the bottom
				// row shifted 25 to the right, so they stay clear of the white cells in the middle
				// row at y 100.
				for(int x = 20; x < bitmap.Width; x += 60)
				{
					Disc(graphics, Color.FromArgb(225, 130, 150), x, 20, 12);
					Disc(graphics, Color.FromArgb(225, 130, 150), x + 25, 180, 12);
				}
				for(int i = 0; i < kinds.Length; i++)
				{
					int x = 80 + 90 * i, y = 100;
					switch(kinds[i])
					{
						case "NEU":
							Disc(graphics, Color.FromArgb(230, 200, 215), x, y, 18);
							Disc(graphics, Nucleus, x - 7, y - 6, 5);
							Disc(graphics, Nucleus, x + 7, y - 6, 5);
							Disc(graphics, Nucleus, x, y + 7, 5);
							break;
						case "EOS":
							Disc(graphics, Color.FromArgb(235, 120, 50), x, y, 18);
							Disc(graphics, Nucleus, x, y, 8);
							break;
						case "BASO":
							Disc(graphics, Color.FromArgb(50, 35, 70), x, y, 16);
							Disc(graphics, Nucleus, x, y, 7);
							break;
						case "LYM":
							Disc(graphics, Color.FromArgb(170, 200, 230), x, y, 15);
							Disc(graphics, Nucleus, x, y, 11);
							break;
						case "MONO":
							Disc(graphics, Color.FromArgb(180, 190, 215), x, y, 24);
							Disc(graphics, Nucleus, x, y, 18);
							break;
					}
				}
				bitmap.Save(file, ImageFormat.Bmp);
			}
			return file;
		}

		[Fact]
		public void DifferentialCountIdentifiesTheKindsOverAllImagesAndMarksThem()
		{
			LhTestUi.NewWorkFolder();
			LhFrmMainWindow main = LhTestUi.ShowMainWindow();
			// one.bmp holds two NEU and two.bmp one more, so the expected counts below sum over
			// both images: NEU 3 and one each of the other kinds, 7 in all.
			LhTestUi.OpenImages(main, DrawSmear("one.bmp", "NEU", "EOS", "BASO", "NEU"), DrawSmear("two.bmp", "LYM", "MONO", "NEU"));
			LhTestUi.Press(main, BTN_DIFF_COUNT);
			// No modal window may open during the count; Answering returns the title of every one
			// it saw.
			Assert.Empty(LhTestUi.Answering(delegate { LhTestUi.Press(main, BTN_START_COUNT); }));

			string[] dif = {"lblNEUDifVal", "lblEOSDifVal", "lblBASODifVal", "lblLYMDifVal", "lblMONODifVal"};
			string[] full = {"lblNEUVal", "lblEOSVal", "lblBASOVal", "lblLYMVal", "lblMONOVal"};
			int[] expected = {3, 1, 1, 1, 1};
			for(int i = 0; i < 5; i++)
			{
				Assert.Equal(expected[i].ToString(), LhTestUi.Get<Label>(main, dif[i]).Text);
				// Percentages are taken of the 7 cells over both images; for example NEU is 3 ×
				// 100 ÷ 7 ≈ 42.857, printed with default double formatting followed by " %".
				Assert.Equal(((double)expected[i] * 100 / 7).ToString() + " %", LhTestUi.Get<Label>(main, full[i]).Text);
			}
			Assert.Equal("7", LhTestUi.Get<Label>(main, "lblTotCellsCountedDifVal").Text);
			Assert.Equal("7", LhTestUi.Get<Label>(main, "lblTotCellsCountedVal").Text);

			Bitmap shown = (Bitmap)LhTestUi.Get<PictureBox>(main, "lhPicBoxMainImageHolder").Image;
			HashSet<int> colours = new HashSet<int>();
			for(int y = 0; y < shown.Height; y++)
				for(int x = 0; x < shown.Width; x++)
					colours.Add(shown.GetPixel(x, y).ToArgb());
			// DrawSmear draws none of these colours, so the three that must be present come from
			// the program's marking of the shown image, and the fourth must not appear at all.
			Assert.Contains(Color.FromArgb(0, 0, 255).ToArgb(), colours);
			Assert.Contains(Color.FromArgb(0, 160, 0).ToArgb(), colours);
			Assert.Contains(Color.FromArgb(0, 200, 200).ToArgb(), colours);
			Assert.DoesNotContain(Color.FromArgb(255, 128, 0).ToArgb(), colours);
			// The main picture and the second thumbnail (two.bmp, the image opened last) must
			// share the same Bitmap object.
			Assert.Same(shown, LhTestUi.Get<PictureBox>(LhTestUi.Get<LhImagePanel>(main, "lhImagePanel").Controls[1], "lhPicBoxImageThumbernail").Image);

			LhTestUi.Press(main, BTN_DIFF_COUNT);
			// Once the mode is toggled off, the engine reports no image: a width of 0, and -1 when
			// asked to fill a buffer.
			Assert.Equal(0, LhDifferentialCountWrapper.lhGetImageWidth());
			Assert.Equal(-1, LhDifferentialCountWrapper.lhFillImageDataToByteArray(new byte[3]));
			main.Close();
		}

		[Fact]
		public void PurpleSpecksAndImagesThatCannotBeReadGiveNoWhiteCell()
		{
			LhTestUi.NewWorkFolder();
			string file = DrawSmear("platelets.bmp");
			using(Bitmap bitmap = new Bitmap(file))
			{
				using(Graphics graphics = Graphics.FromImage(bitmap))
					Disc(graphics, Nucleus, 50, 100, 3);
				bitmap.Save(file = file.Replace("platelets", "platelets2"));
			}
			// Prefilled with 1s so the test can see whether lhCountAndIdentifyWBC writes anything;
			// a result of 0 white cells must leave the array exactly as it was passed.
			int[] result = {1, 1, 1, 1, 1};
			// The engine calls come in this order: init, load, start, count, then dispose.
			Assert.Equal(0, LhDifferentialCountWrapper.lhInitDiffCount());
			Assert.Equal(0, LhDifferentialCountWrapper.lhLoadImage(file.ToCharArray()));
			LhDifferentialCountWrapper.lhStartDiffCount();
			Assert.Equal(0, LhDifferentialCountWrapper.lhCountAndIdentifyWBC(result));
			Assert.Equal(new[] {1, 1, 1, 1, 1}, result);
			// Loading a path that does not exist fails with -1.
			Assert.Equal(-1, LhDifferentialCountWrapper.lhLoadImage("missing.bmp".ToCharArray()));
			LhDifferentialCountWrapper.lhDisposeDiffCount();
		}
	}
}
