using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TalneDex.Tests
{
	/// <summary>
	/// Drives the program's windows as a user does: private handlers and controls by name, and the
	/// modal windows that open on the way answered from a timer of the windows' own message loop.
	/// </summary>
	static class LhTestUi
	{
		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

		public static T Get<T>(object target, string field)
		{
			return (T)target.GetType().GetField(field, Members).GetValue(target);
		}

		public static object Call(object target, string method, params object[] args)
		{
			return target.GetType().GetMethod(method, Members).Invoke(target, args);
		}

		/// <summary>Calls a menu or button handler, as a click on it does.</summary>
		public static void Click(object form, string handler)
		{
			Call(form, handler, form, EventArgs.Empty);
		}

		/// <summary>Presses a toolbar button of the main window as a click does: toggles, then handles.</summary>
		public static void Press(LhFrmMainWindow main, int button)
		{
			ToolBar toolBar = Get<ToolBar>(main, "lhToolBar");
			if(toolBar.Buttons[button].Style == ToolBarButtonStyle.ToggleButton)
				toolBar.Buttons[button].Pushed = !toolBar.Buttons[button].Pushed;
			Call(main, "lhToolBar_ButtonClick", toolBar, new ToolBarButtonClickEventArgs(toolBar.Buttons[button]));
		}

		/// <summary>
		/// Runs action; each modal window that opens meanwhile is handed to answer (OK by default).
		/// Returns the titles of those windows, in order.
		/// </summary>
		public static List<string> Answering(Action action, Action<Form> answer = null)
		{
			List<string> titles = new List<string>();
			List<Form> seen = new List<Form>();
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				List<Form> forms = new List<Form>();
				foreach(Form form in Application.OpenForms)
					forms.Add(form);
				foreach(Form form in forms)
					if(form.Modal && form.Visible && !seen.Contains(form))
					{
						seen.Add(form);
						titles.Add(form.Text);
						if(answer != null)
							answer(form);
						else
							form.DialogResult = DialogResult.OK;
					}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
			}
			return titles;
		}

		public static T Find<T>(Control parent, Func<T, bool> match) where T : Control
		{
			foreach(Control child in parent.Controls)
			{
				if(child is T && match((T)child))
					return (T)child;
				T found = Find<T>(child, match);
				if(found != null)
					return found;
			}
			return null;
		}

		/// <summary>The file name box of Mono's file dialog: its one editable plain ComboBox.</summary>
		public static ComboBox FileNameBox(Form dialog)
		{
			return Find<ComboBox>(dialog, c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
		}

		/// <summary>A new, empty folder made the current one, where the program's C:\ files go.</summary>
		public static string NewWorkFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "talnedex-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			Environment.CurrentDirectory = folder;
			return folder;
		}

		/// <summary>A light image with a dark round cell of the radius at each centre, saved as BMP.</summary>
		public static string DrawCells(string name, int width, int height, int radius, params Point[] centres)
		{
			string file = Path.Combine(Environment.CurrentDirectory, name);
			using(Bitmap bitmap = new Bitmap(width, height))
			using(Graphics graphics = Graphics.FromImage(bitmap))
			{
				graphics.Clear(Color.FromArgb(235, 235, 235));
				foreach(Point centre in centres)
					graphics.FillEllipse(new SolidBrush(Color.FromArgb(90, 60, 70)), centre.X - radius, centre.Y - radius, 2 * radius, 2 * radius);
				bitmap.Save(file, ImageFormat.Bmp);
			}
			return file;
		}

		/// <summary>Saves the count parameters through Edit > Count Parameters, cell dimension 7.</summary>
		public static void SaveParameters(string dilution, string squares, string volume)
		{
			LhParameters parameters = new LhParameters();
			Get<TextBox>(parameters, "txtDilution").Text = dilution;
			Get<TextBox>(parameters, "txtSquares").Text = squares;
			Get<TextBox>(parameters, "txtVolume").Text = volume;
			Get<TextBox>(parameters, "txtCellDimension").Text = "7";
			Assert.True(parameters.lhSaveParameters());
		}

		/// <summary>Saves lab, street, city, tel and email through Edit > Lab Details and its OK.</summary>
		public static void SaveLabDetails(params string[] values)
		{
			LhLabDetails lab = new LhLabDetails();
			lab.Show();
			string[] fields = {"txtLab", "txtStreet", "txtCity", "txtTel", "txtEmail"};
			for(int i = 0; i < fields.Length; i++)
				Get<TextBox>(lab, fields[i]).Text = values[i];
			Get<Button>(lab, "btnOK").PerformClick();
		}

		public static LhFrmMainWindow ShowMainWindow()
		{
			LhFrmMainWindow main = new LhFrmMainWindow();
			main.Show();
			Application.DoEvents();
			return main;
		}

		/// <summary>Opens the images as File > Open Image does for each file chosen.</summary>
		public static void OpenImages(LhFrmMainWindow main, params string[] files)
		{
			foreach(string file in files)
			{
				Answering(delegate { Click(main, "mnuItemOpen_Click"); }, delegate(Form dialog)
				{
					FileNameBox(dialog).Text = file;
					Find<Button>(dialog, b => b.Text == "Open").PerformClick();
				});
			}
		}
	}
}
