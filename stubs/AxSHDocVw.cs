// Stand-in for the Internet Explorer ActiveX control AxSHDocVw.AxWebBrowser, which does not exist
// under Mono. It renders nothing: the page written into its document is shown as plain text, and
// the document's "Print" command prints that text through a PrintDocument. As in the real control,
// Navigate returns at once and the new document is there, and ReadyState complete, only once the
// message loop has run. SHDocVw.tagREADYSTATE stands in for that enumeration of the SHDocVw library.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;

namespace AxSHDocVw
{
	public class AxWebBrowser : Control, ISupportInitialize
	{
		private TextBox lhTxtPage;
		private WebDocument document;
		private SHDocVw.tagREADYSTATE readyState = SHDocVw.tagREADYSTATE.READYSTATE_UNINITIALIZED;

		public AxWebBrowser()
		{
			this.lhTxtPage = new TextBox();
			this.lhTxtPage.Multiline = true;
			this.lhTxtPage.ReadOnly = true;
			this.lhTxtPage.ScrollBars = ScrollBars.Both;
			this.lhTxtPage.Dock = DockStyle.Fill;
			this.Controls.Add(this.lhTxtPage);
		}

		public AxHost.State OcxState { get; set; }

		public object Document
		{
			get { return this.document; }
		}

		public SHDocVw.tagREADYSTATE ReadyState
		{
			get { return this.readyState; }
		}

		public void BeginInit() { }
		public void EndInit() { }

		/// <summary>
		/// Starts a new, empty document, whatever the address, once the message loop runs.
		/// </summary>
		public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
		{
			this.document = null;
			this.readyState = SHDocVw.tagREADYSTATE.READYSTATE_LOADING;
			this.BeginInvoke(new MethodInvoker(delegate
			{
				this.document = new WebDocument(this);
				this.lhTxtPage.Text = "";
				this.readyState = SHDocVw.tagREADYSTATE.READYSTATE_COMPLETE;
			}));
		}

		private class WebDocument : mshtml.IHTMLDocument2
		{
			private AxWebBrowser browser;
			private StringBuilder page = new StringBuilder();
			private string[] printLines;
			private int printLine;

			public WebDocument(AxWebBrowser owner)
			{
				this.browser = owner;
			}

			public void clear()
			{
				this.page.Length = 0;
			}

			public void writeln(params object[] psarray)
			{
				foreach (object part in psarray)
					this.page.Append(part);
				this.page.Append(Environment.NewLine);
			}

			public void close()
			{
				this.browser.lhTxtPage.Text = this.page.ToString();
			}

			public bool execCommand(string cmdID, bool showUI, object value)
			{
				if (cmdID != "Print")
					return false;
				PrintDocument printDoc = new PrintDocument();
				printDoc.PrintPage += new PrintPageEventHandler(this.printPage);
				if (showUI)
				{
					PrintDialog dialog = new PrintDialog();
					dialog.Document = printDoc;
					if (dialog.ShowDialog() != DialogResult.OK)
						return false;
				}
				this.printLines = this.page.ToString().Replace("\r", "").Split('\n');
				this.printLine = 0;
				printDoc.Print();
				return true;
			}

			private void printPage(object sender, PrintPageEventArgs e)
			{
				Font font = this.browser.Font;
				float y = e.MarginBounds.Top;
				while (this.printLine < this.printLines.Length && y + font.GetHeight(e.Graphics) <= e.MarginBounds.Bottom)
				{
					e.Graphics.DrawString(this.printLines[this.printLine++], font, Brushes.Black, e.MarginBounds.Left, y);
					y += font.GetHeight(e.Graphics);
				}
				e.HasMorePages = this.printLine < this.printLines.Length;
			}
		}
	}
}

namespace SHDocVw
{
	public enum tagREADYSTATE
	{
		READYSTATE_UNINITIALIZED = 0,
		READYSTATE_LOADING = 1,
		READYSTATE_COMPLETE = 4
	}
}
