/*
 * Tests the main window and its parts through LhTestUi. Covered are the toolbar state at start and
 * after a new count, opening, showing, saving and deleting images in the thumbnail strip,
 * resetting a count, saving count parameters and lab details, and the About and Exit menu items.
 * Each test starts in a fresh work folder, so files saved by one test cannot feed another, and
 * most tests create and close their own main window. Toolbar buttons are addressed by index, so
 * reordering the toolbar breaks these tests.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace TalneDex.Tests
{
	public class MainWindowTests
	{
		/// <summary>
		/// Buttons that must be disabled before any count exists; the new-count test later expects
		/// all of them except 12, 13 and 14 to become enabled.
		/// </summary>
		static readonly int[] CountButtons = {1, 3, 4, 5, 6, 8, 9, 10, 12, 13, 14, 16, 18};

		[Fact]
		public void StartShowsTheWindowWithOnlyNewCountAndHelpEnabled()
		{
			LhTestUi.NewWorkFolder();
			LhFrmMainWindow main = LhTestUi.ShowMainWindow();
			ToolBar toolBar = LhTestUi.Get<ToolBar>(main, "lhToolBar");
			foreach(int button in CountButtons)
				Assert.False(toolBar.Buttons[button].Enabled);
			Assert.True(toolBar.Buttons[0].Enabled);
			// Button 0 starts a new count and button 20 opens help, which is how the other tests
			// press them.
			Assert.True(toolBar.Buttons[20].Enabled);
			Assert.Equal(5, main.Menu.MenuItems.Count);
			LhImagePanel strip = LhTestUi.Get<LhImagePanel>(main, "lhImagePanel");
			Assert.Same(main, strip.Parent);
			Assert.Equal(DockStyle.Bottom, strip.Dock);
			main.Close();
		}

		[Fact]
		public void NewCountWritesThePatientAndEnablesTheButtonsAndRefusesAnEmptySpecimen()
		{
			LhTestUi.NewWorkFolder();
			LhFrmMainWindow main = LhTestUi.ShowMainWindow();
			ToolBar toolBar = LhTestUi.Get<ToolBar>(main, "lhToolBar");
			LhTestUi.Press(main, 0);
			// Pressing button 0 opens the patient form without blocking, so the test fetches it
			// from Application.OpenForms by name.
			LhPatientDetails patient = (LhPatientDetails)Application.OpenForms["LhPatientDetails"];
			Button ok = LhTestUi.Get<Button>(patient, "btnOK");

			// Clicking OK with an empty specimen must raise exactly one modal window titled
			// "Meltarel New Count", write no patient file and leave the count buttons disabled.
			Assert.Equal(new[] {"Meltarel New Count"}, LhTestUi.Answering(ok.PerformClick));
			Assert.False(File.Exists(patient.patientFile));
			Assert.False(toolBar.Buttons[3].Enabled);

			LhTestUi.Get<TextBox>(patient, "txtSpecimen").Text = "S-17";
			LhTestUi.Get<TextBox>(patient, "txtName").Text = "Ann Lee";
			ok.PerformClick();
			// A valid OK closes and disposes the form.
			Assert.True(patient.IsDisposed);
			LhReport report = new LhReport(main);
			// The report is handed an empty list first; getPatientData then yields the specimen,
			// the name and four empty strings for the fields left blank.
			report.patientData = new ArrayList();
			Assert.Equal(new object[] {"S-17", "Ann Lee", "", "", "", ""}, report.getPatientData().ToArray());
			Assert.Equal("S-17", report.getSpecimenID());
			foreach(int button in new[] {1, 3, 4, 5, 6, 8, 9, 10, 16, 18})
				Assert.True(toolBar.Buttons[button].Enabled);
			main.Close();
		}

		[Fact]
		public void OpenImageAddsASelectedThumbnailAndClickingOneShowsIt()
		{
			LhTestUi.NewWorkFolder();
			LhFrmMainWindow main = LhTestUi.ShowMainWindow();
			string[] files = {LhTestUi.DrawCells("a.bmp", 60, 40, 5, new Point(20, 20)), LhTestUi.DrawCells("b.bmp", 60, 40, 5, new Point(40, 20)), LhTestUi.DrawCells("c.bmp", 60, 40, 5)};
			LhTestUi.OpenImages(main, files);
			LhImagePanel strip = LhTestUi.Get<LhImagePanel>(main, "lhImagePanel");
			PictureBox picture = LhTestUi.Get<PictureBox>(main, "lhPicBoxMainImageHolder");
			Assert.Equal(3, strip.lhGetThumbernailCount());
			// The strip shows the image opened last, so the main picture's Tag holds that image's
			// index as a string and fileName holds its path.
			Assert.Equal("2", picture.Tag);
			Assert.Equal(files[2], main.fileName);

			LhImageThumbernailControl first = (LhImageThumbernailControl)strip.Controls[0];
			LhTestUi.Click(first, "lhPicBoxImageThumbernail_Click");
			Assert.Equal("0", picture.Tag);
			Assert.True(first.Selected);
			Assert.False(((LhImageThumbernailControl)strip.Controls[2]).Selected);
			Assert.Equal(SystemColors.Info, LhTestUi.Get<Panel>(first, "lhPnlImageHolder").BackColor);
			// a.bmp has its cell at (20, 20) and c.bmp has none, so this pixel proves the main
			// picture now shows the first image.
			Assert.Equal(Color.FromArgb(90, 60, 70).ToArgb(), ((Bitmap)picture.Image).GetPixel(20, 20).ToArgb());
			// Thumbnails are laid out left to right without overlapping.
			Assert.True(strip.Controls[0].Right <= strip.Controls[1].Left);
			main.Close();
		}

		[Fact]
		public void SaveImageWritesTheShownImageInTheChosenFormat()
		{
			string folder = LhTestUi.NewWorkFolder();
			LhFrmMainWindow main = LhTestUi.ShowMainWindow();
			LhTestUi.OpenImages(main, LhTestUi.DrawCells("a.bmp", 60, 40, 5, new Point(30, 20)));
			string saved = Path.Combine(folder, "saved.gif");
			System.Collections.Generic.List<string> titles = LhTestUi.Answering(delegate { LhTestUi.Click(main, "mnuItemSave_Click"); }, delegate(Form dialog)
			{
				// This handler sees every modal window; a window without the "jpeg Image" filter
				// box is not the save dialog and is simply answered OK.
				ComboBox filter = LhTestUi.Find<ComboBox>(dialog, c => c.Text == "jpeg Image");
				if(filter == null)
				{
					dialog.DialogResult = DialogResult.OK;
					return;
				}
				// Filter index 2 is expected to save as GIF, which is checked below through the
				// saved file's raw format.
				filter.SelectedIndex = 2;
				LhTestUi.FileNameBox(dialog).Text = saved;
				LhTestUi.Find<Button>(dialog, b => b.Text == "Save").PerformClick();
			});
			// The last modal window opened during the save must be titled "Meltarel Save Image".
			Assert.Equal("Meltarel Save Image", titles[titles.Count - 1]);
			using(Image image = Image.FromFile(saved))
			{
				Assert.Equal(System.Drawing.Imaging.ImageFormat.Gif.Guid, image.RawFormat.Guid);
				Assert.Equal(new Size(60, 40), image.Size);
			}
			main.Close();
		}

		[Fact]
		public void DeleteImageRemovesTheShownThumbnailAndShowsItsNeighbour()
		{
			LhTestUi.NewWorkFolder();
			LhFrmMainWindow main = LhTestUi.ShowMainWindow();
			LhImagePanel strip = LhTestUi.Get<LhImagePanel>(main, "lhImagePanel");
			PictureBox picture = LhTestUi.Get<PictureBox>(main, "lhPicBoxMainImageHolder");
			LhTestUi.Click(main, "menuItemDelete_Click");
			// Deleting with no image open must leave Tag at "-1".
			Assert.Equal("-1", picture.Tag);

			LhTestUi.OpenImages(main, LhTestUi.DrawCells("a.bmp", 60, 40, 5), LhTestUi.DrawCells("b.bmp", 60, 40, 5), LhTestUi.DrawCells("c.bmp", 60, 40, 5));
			((LhImageThumbernailControl)strip.Controls[1]).lhSelectThumbernail(false);
			Image deleted = picture.Image;
			LhTestUi.Click(main, "menuItemDelete_Click");
			// System.Drawing throws ArgumentException when a disposed Image is read, so this
			// checks that the deleted image was disposed.
			Assert.Throws<ArgumentException>(() => deleted.Width);
			Assert.Equal(2, strip.lhGetThumbernailCount());
			// c.bmp moves from index 2 to index 1, takes that as its new Index, and becomes the
			// shown, selected tile.
			Assert.Equal("1", picture.Tag);
			LhImageThumbernailControl shown = (LhImageThumbernailControl)strip.Controls[1];
			Assert.EndsWith("c.bmp", shown.ImagePath);
			Assert.Equal(1, shown.Index);
			Assert.True(shown.Selected);
			main.Close();
		}

		[Fact]
		public void DeletingKeepsTheTagOnTheShownTileAndClearsThePictureWhenNoneIsLeft()
		{
			LhTestUi.NewWorkFolder();
			PictureBox picture = new PictureBox();
			// The strip keeps the shown index in the PictureBox's Tag, where "-1" means nothing is
			// shown.
			picture.Tag = "-1";
			LhImagePanel strip = new LhImagePanel(picture);
			for(int i = 0; i < 3; i++)
				strip.lhAddImageThumbernail(LhTestUi.DrawCells(i + ".bmp", 30, 20, 3));

			// After three adds, the last tile (index 2) is shown; deleting tile 0 shifts it to
			// index 1, and Tag follows it.
			strip.lhDeleteImageThumbernail(0);
			Assert.Equal("1", picture.Tag);
			Assert.True(((LhImageThumbernailControl)strip.Controls[1]).Selected);

			// Deleting the shown tile moves the display to the one remaining tile, at index 0.
			strip.lhDeleteImageThumbernail(1);
			Assert.Equal("0", picture.Tag);
			Assert.Same(((LhImageThumbernailControl)strip.Controls[0]).lhGetImageFilePath(), ((LhImageThumbernailControl)strip.Controls[0]).ImagePath);
			Assert.NotNull(picture.Image);

			// Removing the last tile clears the picture and resets Tag to "-1".
			strip.lhDeleteImageThumbernail(0);
			Assert.Equal(0, strip.lhGetThumbernailCount());
			Assert.Equal("-1", picture.Tag);
			Assert.Null(picture.Image);
		}

		[Fact]
		public void ResetCountRemovesEveryThumbnailAndClearsTheResults()
		{
			LhTestUi.NewWorkFolder();
			LhFrmMainWindow main = LhTestUi.ShowMainWindow();
			LhTestUi.OpenImages(main, LhTestUi.DrawCells("a.bmp", 60, 40, 5), LhTestUi.DrawCells("b.bmp", 60, 40, 5));
			LhTestUi.Get<Label>(main, "lblRBCVal").Text = "5 uL";
			LhTestUi.Get<Label>(main, "lblNEUDifVal").Text = "3";
			Image shown = LhTestUi.Get<PictureBox>(main, "lhPicBoxMainImageHolder").Image;
			LhTestUi.Click(main, "menuItemResetCount_Click");
			// Reset must dispose the shown image, empty the strip, set Tag back to "-1" and clear
			// every final result to "".
			Assert.Throws<ArgumentException>(() => shown.Width);
			Assert.Equal(0, LhTestUi.Get<LhImagePanel>(main, "lhImagePanel").lhGetThumbernailCount());
			Assert.Equal("-1", LhTestUi.Get<PictureBox>(main, "lhPicBoxMainImageHolder").Tag);
			foreach(object value in main.getFinalResult())
				Assert.Equal("", value);
			main.Close();
		}

		[Fact]
		public void CountParametersAndLabDetailsAreSavedShownAgainAndReadBack()
		{
			LhTestUi.NewWorkFolder();
			LhTestUi.SaveParameters("200", "5", "0.004");
			// A fresh LhParameters shows the saved volume again, so the saved values persist
			// across instances.
			Assert.Equal("0.004", LhTestUi.Get<TextBox>(new LhParameters(), "txtVolume").Text);
			LhStandardCount count = new LhStandardCount(100);
			Assert.Equal(7, count.cellDimension);
			// 100 cells × 200 ÷ (5 × 0.004) = 1,000,000, checked to 6 decimals; the cellDimension
			// of 7 comes from SaveParameters.
			Assert.Equal(1000000, count.performCalculation(), 6);

			// A fractional square count, a cell dimension of 40000 and a non-numeric dilution must
			// each be refused.
			foreach(string[] bad in new[] {new[] {"txtSquares", "2.5"}, new[] {"txtCellDimension", "40000"}, new[] {"txtDilution", "x"}})
			{
				LhParameters refused = new LhParameters();
				LhTestUi.Get<TextBox>(refused, bad[0]).Text = bad[1];
				Assert.False(refused.lhSaveParameters());
			}
			// The refused saves must not overwrite the earlier saved square count of 5.
			Assert.Equal(5, new LhStandardCount(1).countedSquares);

			string[] values = {"City Lab", "1 Main St", "Kandy", "081 222", "lab@example.org"};
			LhTestUi.SaveLabDetails(values);
			Assert.Equal("lab@example.org", LhTestUi.Get<TextBox>(new LhLabDetails(), "txtEmail").Text);
			LhReport report = new LhReport(new LhFrmMainWindow());
			report.labData = new ArrayList();
			// The lab details come back from the report in the order they were saved.
			Assert.Equal(values, report.getLabData().ToArray());
		}

		[Fact]
		public void AboutShowsTheAssemblyNameAndVersionAndExitClosesTheWindows()
		{
			LhTestUi.NewWorkFolder();
			LhFrmMainWindow main = LhTestUi.ShowMainWindow();
			LhTestUi.Click(main, "menuItemAbout_Click");
			LhAbout about = (LhAbout)Application.OpenForms["LhAbout"];
			Assert.Equal("TalneDex", LhTestUi.Get<Label>(about, "lblProduct").Text);
			// The version label shows the assembly's version after the word "Version ".
			Assert.Equal("Version " + typeof(LhAbout).Assembly.GetName().Version, LhTestUi.Get<Label>(about, "lblVersion").Text);
			LhTestUi.Get<Button>(about, "btnOK").PerformClick();
			Assert.True(about.IsDisposed);

			LhTestUi.Click(main, "mnuItemExit_Click");
			Application.DoEvents();
			// After Exit and one pass of the message pump, the window is either disposed or
			// hidden.
			Assert.True(main.IsDisposed || !main.Visible);
		}
	}
}
