/*
 * Tests report generation. A report with no patient is refused; then patient, lab and result
 * values are saved, and the report must write a per-specimen XML file and a stylesheet and show
 * every value in its browser page. NewPatient saves the patient form through lhSavePatientDetails
 * without ever showing it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace TalneDex.Tests
{
	public class ReportTests
	{
		static void NewPatient(LhFrmMainWindow main, string specimen, string name)
		{
			LhPatientDetails patient = new LhPatientDetails(main);
			LhTestUi.Get<TextBox>(patient, "txtSpecimen").Text = specimen;
			LhTestUi.Get<TextBox>(patient, "txtName").Text = name;
			LhTestUi.Get<TextBox>(patient, "txtDob").Text = "1980-02-03";
			LhTestUi.Get<TextBox>(patient, "txtSex").Text = "F";
			LhTestUi.Get<TextBox>(patient, "txtDate").Text = "2026-12-14";
			LhTestUi.Get<TextBox>(patient, "txtMLT").Text = "R. Perera";
			Assert.True(patient.lhSavePatientDetails());
		}

		[Fact]
		public void GenerateReportWritesTheDataFileAndTheStylesheetAndShowsEveryValue()
		{
			LhTestUi.NewWorkFolder();
			LhFrmMainWindow main = LhTestUi.ShowMainWindow();
			LhReport refused = new LhReport(main);
			// With no patient saved, showing a report raises three modal windows titled "", "" and
			// "Meltarel Report", and the report form ends up disposed.
			Assert.Equal(new[] {"", "", "Meltarel Report"}, LhTestUi.Answering(refused.Show));
			Assert.True(refused.IsDisposed);
			NewPatient(main, "S-1", "Ann Lee");
			string[] labValues = {"City Lab", "1 Main St", "Kandy", "081 222", "lab@example.org"};
			LhTestUi.SaveLabDetails(labValues);
			string[] labels = {"lblRBCVal", "lblWBCVal", "lblPLTVal", "lblNEUVal", "lblEOSVal", "lblBASOVal", "lblLYMVal", "lblMONOVal"};
			for(int i = 0; i < labels.Length; i++)
				LhTestUi.Get<Label>(main, labels[i]).Text = (1000 + i) + " uL";

			LhReport report = new LhReport(main);
			report.Show();
			Assert.True(File.Exists(report.xslFile));
			Assert.Equal("C:\\data\\S-1.xml", report.xmlFileName);
			string data = File.ReadAllText(report.xmlFileName);
			Assert.Contains("<specimen>S-1</specimen>", data);
			Assert.Contains("<MONO>1007 uL</MONO>", data);
			// The page text is read from the browser control's first child control.
			string page = LhTestUi.Get<Control>(report, "axWebBrowser1").Controls[0].Text;
			Assert.Contains("<html>", page);
			foreach(string value in new[] {"S-1", "Ann Lee", "1980-02-03", "F", "2026-12-14", "R. Perera"})
				Assert.Contains("<td>" + value + "</td>", page);
			foreach(string value in labValues)
				Assert.Contains(value, page);
			for(int i = 0; i < labels.Length; i++)
				Assert.Contains("<td>" + (1000 + i) + " uL</td>", page);
			report.Close();

			// This marker shows whether the next report keeps the existing stylesheet rather than
			// rewriting it; data files are named per specimen, so S-1.xml must survive.
			File.AppendAllText(report.xslFile, "<!-- kept -->");
			NewPatient(main, "S-2", "Bo Silva");
			LhReport second = new LhReport(main);
			second.Show();
			Assert.Equal("C:\\data\\S-2.xml", second.xmlFileName);
			Assert.True(File.Exists("C:\\data\\S-1.xml"));
			Assert.EndsWith("<!-- kept -->", File.ReadAllText(second.xslFile));
			Assert.Contains("<td>Bo Silva</td>", LhTestUi.Get<Control>(second, "axWebBrowser1").Controls[0].Text);
			second.Close();
			main.Close();
		}
	}
}
