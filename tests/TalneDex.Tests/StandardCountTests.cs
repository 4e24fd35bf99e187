/*
 * Tests the standard cell count. The automatic and interactive counts are driven through the main
 * window's toolbar, click handler and labels, and the count engine wrapper is also called
 * directly. The direct tests check that the engine leaves out small pieces, lays its 25 squares
 * over the image, and answers correctly once its image is gone. Images are light backgrounds with
 * dark round cells drawn by DrawCells, and the count parameters saved first set the per-uL values
 * the labels show.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace TalneDex.Tests
{
	public class StandardCountTests
	{
		const int BTN_STD_COUNT = 9, BTN_STD_ITR_COUNT = 10, BTN_WBC_COUNT = 13, BTN_START_COUNT = 16;
		static readonly Color Cell = Color.FromArgb(90, 60, 70);

		[Fact]
		public void AutomaticCountShowsTheCountPerUlAndTheMarkedImageOfAnOddWidth()
		{
			LhTestUi.NewWorkFolder();
			LhTestUi.SaveParameters("200", "5", "0.004");
			// Seven cells spread over a 301 by 181 image; the odd size checks that the marked
			// image keeps its exact width and height.
			Point[] cells = {new Point(20, 20), new Point(90, 30), new Point(160, 25), new Point(280, 40), new Point(60, 120), new Point(150, 140), new Point(270, 150)};
			LhFrmMainWindow main = LhTestUi.ShowMainWindow();
			LhTestUi.OpenImages(main, LhTestUi.DrawCells("odd.bmp", 301, 181, 7, cells));
			LhTestUi.Press(main, BTN_STD_COUNT);
			Assert.Equal(new[] {"Meltarel Standard Count"}, LhTestUi.Answering(delegate { LhTestUi.Press(main, BTN_START_COUNT); }));
			Assert.Equal("7", LhTestUi.Get<Label>(main, "lblRBCStdVal").Text);
			// Seven cells give 70000 uL, that is 10000 per cell, which equals 200 ÷ (5 × 0.004)
			// from the saved parameters.
			Assert.Equal(70000.0.ToString() + " uL", LhTestUi.Get<Label>(main, "lblRBCVal").Text);
			Assert.Equal("Automated Count", LhTestUi.Get<Label>(main, "lblStdCountTypeStdVal").Text);

			Bitmap shown = (Bitmap)LhTestUi.Get<PictureBox>(main, "lhPicBoxMainImageHolder").Image;
			Assert.Equal(new Size(301, 181), shown.Size);
			foreach(Point cell in cells)
			{
				Assert.Equal(Cell.ToArgb(), shown.GetPixel(cell.X, cell.Y).ToArgb());
				// The cell centre must keep its colour, while the point 8 px to its left, just
				// outside the radius-7 cell, must be Lime.
				Assert.Equal(Color.Lime.ToArgb(), shown.GetPixel(cell.X - 8, cell.Y).ToArgb());
			}
			// The bottom-right corner must keep the background colour, so the last odd row and
			// column come through unchanged.
			Assert.Equal(Color.FromArgb(235, 235, 235).ToArgb(), shown.GetPixel(300, 180).ToArgb());

			LhTestUi.OpenImages(main, LhTestUi.DrawCells("three.bmp", 120, 80, 7, new Point(20, 20), new Point(60, 40), new Point(100, 60)));
			LhTestUi.Press(main, BTN_WBC_COUNT);
			LhTestUi.Answering(delegate { LhTestUi.Press(main, BTN_START_COUNT); });
			Assert.Equal("3", LhTestUi.Get<Label>(main, "lblWBCStdVal").Text);
			Assert.Equal(30000.0.ToString() + " uL", LhTestUi.Get<Label>(main, "lblWBCVal").Text);
			// A WBC count on a second image must not change the RBC result.
			Assert.Equal("7", LhTestUi.Get<Label>(main, "lblRBCStdVal").Text);
			main.Close();
		}

		[Fact]
		public void InteractiveCountCountsTheCellsInTheChosenSquareFromClickedExamples()
		{
			LhTestUi.NewWorkFolder();
			LhTestUi.SaveParameters("10", "4", "0.1");
			LhFrmMainWindow main = LhTestUi.ShowMainWindow();
			LhTestUi.OpenImages(main, LhTestUi.DrawCells("cells.bmp", 300, 200, 6, new Point(15, 15), new Point(40, 25), new Point(90, 20), new Point(150, 100), new Point(250, 170)));
			ComboBox square = LhTestUi.Get<ComboBox>(main, "cmbNumSquaresVal");
			square.SelectedIndex = 2;
			LhTestUi.Press(main, BTN_STD_ITR_COUNT);
			PictureBox picture = LhTestUi.Get<PictureBox>(main, "lhPicBoxMainImageHolder");
			Label selected = LhTestUi.Get<Label>(main, "lblNumberOfSelectedCellsVal");

			// Starting the interactive mode raises one modal window titled "Meltarel Interactive
			// Count"; clicks on cells are then taken as examples and marked DeepSkyBlue.
			Assert.Equal(new[] {"Meltarel Interactive Count"}, LhTestUi.Answering(delegate { LhTestUi.Press(main, BTN_START_COUNT); }));
			LhTestUi.Call(main, "lhPicBoxMainImageHolder_MouseDown", picture, new MouseEventArgs(MouseButtons.Left, 1, 150, 100, 0));
			LhTestUi.Call(main, "lhPicBoxMainImageHolder_MouseDown", picture, new MouseEventArgs(MouseButtons.Left, 1, 250, 170, 0));
			Assert.Equal("2", selected.Text);
			Assert.Equal(Color.DeepSkyBlue.ToArgb(), ((Bitmap)picture.Image).GetPixel(150, 100).ToArgb());

			square.SelectedIndex = 1;
			// Changing the chosen square must leave DeepSkyBlue at (59, 30) on the redrawn image.
			Assert.Equal(Color.DeepSkyBlue.ToArgb(), ((Bitmap)picture.Image).GetPixel(59, 30).ToArgb());
			Assert.Equal(new[] {"Meltarel Standard Count"}, LhTestUi.Answering(delegate { LhTestUi.Click(main, "btnStartInteractiveStdCount_Click"); }));
			Assert.Equal("2", LhTestUi.Get<Label>(main, "lblRBCStdVal").Text);
			// Two selected cells give 200 uL with dilution 10, 4 squares and volume 0.1.
			Assert.Equal("200 uL", LhTestUi.Get<Label>(main, "lblRBCVal").Text);
			Assert.Equal("Interactive Count", LhTestUi.Get<Label>(main, "lblStdCountTypeStdVal").Text);

			LhTestUi.Click(main, "btnResetStdCountParams_Click");
			// Reset clears the selected-cell count, so starting again raises "Meltarel Interactive
			// Count" rather than "Meltarel Standard Count".
			Assert.Equal("", selected.Text);
			Assert.Equal(new[] {"Meltarel Interactive Count"}, LhTestUi.Answering(delegate { LhTestUi.Click(main, "btnStartInteractiveStdCount_Click"); }));

			// A click at the image's corner is marked; clicks past the 30 centres are not taken.
			for(int click = 0; click < 31; click++)
				LhTestUi.Call(main, "lhPicBoxMainImageHolder_MouseDown", picture, new MouseEventArgs(MouseButtons.Left, 1, click * 9, 0, 0));
			Assert.Equal("30", selected.Text);
			Assert.Equal(Color.DeepSkyBlue.ToArgb(), ((Bitmap)picture.Image).GetPixel(0, 0).ToArgb());
			// Toggling the mode off and on again discards the 30 examples, so the next click
			// counts as 1.
			LhTestUi.Press(main, BTN_STD_ITR_COUNT);
			LhTestUi.Press(main, BTN_STD_ITR_COUNT);
			LhTestUi.Call(main, "lhPicBoxMainImageHolder_MouseDown", picture, new MouseEventArgs(MouseButtons.Left, 1, 150, 100, 0));
			Assert.Equal("1", selected.Text);
			main.Close();
		}

		[Fact]
		public void TheEngineLeavesOutSpecksAndSmallPiecesAndFindsNoCellInABlankImage()
		{
			LhTestUi.NewWorkFolder();
			string file = LhTestUi.DrawCells("specks.bmp", 200, 120, 6, new Point(30, 30), new Point(100, 60), new Point(170, 90), new Point(60, 100));
			using(Bitmap bitmap = new Bitmap(file))
			{
				using(Graphics graphics = Graphics.FromImage(bitmap))
				{
					// Two specks of 2 and 3 px in the cell colour, which both counts must leave
					// out.
					graphics.FillRectangle(new SolidBrush(Cell), 150, 20, 2, 2);
					graphics.FillRectangle(new SolidBrush(Cell), 10, 80, 3, 3);
				}
				bitmap.Save(file = file.Replace("specks", "specks2"));
			}
			// The second argument picks the mode: 0 for the automatic count and 1 for the
			// interactive one, as the variable names here use them.
			LhStandardCountWrapper automatic = new LhStandardCountWrapper(file, 0);
			Assert.Equal(4, automatic.count());

			LhStandardCountWrapper interactive = new LhStandardCountWrapper(file, 1);
			// One example at (30, 30), the centre of a drawn cell; with square -1 the count still
			// finds all four cells.
			interactive.setCellCenters(new int[,] {{30, 30}}, 1);
			interactive.setSqrNo(-1);
			interactive.setCellDimension(7);
			Assert.Equal(4, interactive.count());
			// With a cell dimension of 24 against cells 12 px across, nothing is counted.
			interactive.setCellDimension(24);
			Assert.Equal(0, interactive.count());

			// Constructing the wrapper loads the blank image for the static lhStartAutomaticCount
			// call that follows.
			new LhStandardCountWrapper(LhTestUi.DrawCells("blank.bmp", 50, 40, 6), 0);
			Assert.Equal(0, LhStandardCountWrapper.lhStartAutomaticCount());
		}

		[Fact]
		public void TheSquaresLieInsideTheImageAndTheEngineRefusesWhatItHasNot()
		{
			LhTestUi.NewWorkFolder();
			LhStandardCountWrapper wrapper = new LhStandardCountWrapper(LhTestUi.DrawCells("grid.bmp", 103, 52, 3), 1);
			// The squares here are 20 by 10, that is 103 ÷ 5 and 52 ÷ 5 rounded down, five to a
			// row: square 1 starts at x 20 and square 5 at y 10.
			Assert.Equal(new[] {0, 0, 20, 10}, new[] {wrapper.getSquareX(0), wrapper.getSquareY(0), wrapper.getSquareWidth(0), wrapper.getSquareHeight(0)});
			Assert.Equal(new[] {20, 0}, new[] {wrapper.getSquareX(1), wrapper.getSquareY(1)});
			Assert.Equal(new[] {0, 10}, new[] {wrapper.getSquareX(5), wrapper.getSquareY(5)});
			// Square 24 ends at 100 and 50, inside the image, leaving the leftover 3 and 2 px
			// uncovered.
			Assert.True(wrapper.getSquareX(24) + wrapper.getSquareWidth(24) < 103);
			Assert.True(wrapper.getSquareY(24) + wrapper.getSquareHeight(24) < 52);
			// Indexes outside 0 to 24 give -1.
			Assert.Equal(-1, wrapper.getSquareX(25));
			Assert.Equal(-1, wrapper.getSquareHeight(-1));

			// Once the interactive count is finished, the wrapper has no squares or image left,
			// and initialising with a missing file fails with -1.
			LhStandardCountWrapper.lhFinishInteractiveCellCount();
			Assert.Equal(-1, wrapper.getSquareX(0));
			Assert.Equal(0, LhStandardCountWrapper.lhGetStandardCountImageWidth());
			Assert.Equal(-1, LhStandardCountWrapper.lhFillImageDataToByteArray(new byte[3]));
			Assert.Equal(-1, LhStandardCountWrapper.lhInitStandardCount("missing.bmp".ToCharArray(), 0));
		}
	}
}
