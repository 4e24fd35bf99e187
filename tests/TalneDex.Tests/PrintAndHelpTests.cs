/*
 * Tests printing and help from the main window. Printing the shown image is sent to a preview
 * controller twice, and help is opened through a viewer script that records the arguments it
 * receives.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TalneDex.Tests
{
	public class PrintAndHelpTests
	{
		[Fact]
		public void PrintImageDrawsTheShownImageOnOnePageEachTime()
		{
			LhTestUi.NewWorkFolder();
			LhFrmMainWindow main = LhTestUi.ShowMainWindow();
			LhTestUi.OpenImages(main, LhTestUi.DrawCells("cells.bmp", 80, 60, 20, new Point(40, 30)));
			PrintDocument document = LhTestUi.Get<PrintDocument>(main, "docToPrint");
			// Printing runs twice so that handlers attached on each print would show up as a
			// second page or a second PrintPage delegate.
			for(int print = 0; print < 2; print++)
			{
				PreviewPrintController preview = new PreviewPrintController();
				document.PrintController = preview;
				int pagesDrawn = 0;
				PrintPageEventHandler counter = delegate { pagesDrawn++; };
				document.PrintPage += counter;
				Assert.Equal(new[] {"Print"}, LhTestUi.Answering(delegate { LhTestUi.Click(main, "menuItemPrint_Click"); }));
				document.PrintPage -= counter;
				Assert.Equal(1, pagesDrawn);
				Assert.Single(LhTestUi.Get<Delegate>(document, "PrintPage").GetInvocationList());
				PreviewPageInfo[] pages = preview.GetPreviewPageInfo();
				Assert.Single(pages);
				Bitmap page = (Bitmap)pages[0].Image;
				// Samples the page at the cell centre (40, 30) moved by 10 in each direction and
				// expects a dark pixel, since the drawn cell has a red value of 90.
				Color centre = page.GetPixel(10 + 40, 10 + 30);
				Assert.True(centre.R < 128, centre.ToString());
			}
			main.Close();
		}

		[Fact]
		public void HelpContentsOpensTheViewerOnTheHelpFile()
		{
			string work = LhTestUi.NewWorkFolder();
			string viewer = Path.Combine(work, "viewer.sh");
			string args = Path.Combine(work, "viewer.args");
			File.WriteAllText(viewer, "#!/bin/sh\necho \"$@\" > '" + args + "'\n");
			System.Diagnostics.Process.Start("chmod", "+x " + viewer).WaitForExit();
			Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
			// The program is expected to launch the viewer named in this variable; the script then
			// writes its arguments to viewer.args.
			Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
			LhFrmMainWindow main = LhTestUi.ShowMainWindow();
			LhTestUi.Press(main, 20);
			// Waits up to 100 × 100 ms for the viewer to run, because it starts as a separate
			// process.
			for(int wait = 0; wait < 100 && !File.Exists(args); wait++)
				Thread.Sleep(100);
			string file = File.ReadAllText(args).Trim();
			Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MELTAREL HELP.chm"), file);
			byte[] header = new byte[4];
			using(FileStream chm = File.OpenRead(file))
				chm.Read(header, 0, 4);
			// A compiled HTML Help file begins with the four bytes ITSF.
			Assert.Equal("ITSF", System.Text.Encoding.ASCII.GetString(header));
			main.Close();
		}
	}
}
