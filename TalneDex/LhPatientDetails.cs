/*
 * Collects one patient's details for a new count and stores them in a flat XML file. The dialog
 * holds the main window passed to its constructor. OK runs lhSavePatientDetails, which refuses a
 * blank specimen ID and otherwise writes all six fields in patientNames order under the root
 * "patient". Only after that write does it call back into the main window. Nothing is read back
 * from an earlier file, so each opening starts with empty boxes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TalneDex
{
	/// <summary>
	/// Count > New Count: takes the patient's details into C:\config\configPatient.xml, whose
	/// elements LhReport.getPatientData reads by position, and then enables the main window's
	/// count buttons.
	/// </summary>
	public class LhPatientDetails : System.Windows.Forms.Form
	{
		public string patientFile = "C:\\config\\configPatient.xml";
		/// <summary>
		/// The values array in lhSavePatientDetails is built in this same order.
		/// </summary>
		private static string[] patientNames = {"specimen", "name", "dob", "sex", "date", "mlt"};
		private LhFrmMainWindow parentForm;
		private System.Windows.Forms.Label lblSpecimen;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblDob;
		private System.Windows.Forms.Label lblSex;
		private System.Windows.Forms.Label lblDate;
		private System.Windows.Forms.Label lblMLT;
		private System.Windows.Forms.TextBox txtSpecimen;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.TextBox txtDob;
		private System.Windows.Forms.TextBox txtSex;
		private System.Windows.Forms.TextBox txtDate;
		private System.Windows.Forms.TextBox txtMLT;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		public LhPatientDetails(LhFrmMainWindow parent)
		{
			InitializeComponent();
			// Kept so lhSavePatientDetails can call enableButtonsAtInit, so it must not be null
			// when OK is pressed.
			parentForm = parent;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblSpecimen = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this.lblDob = new System.Windows.Forms.Label();
			this.lblSex = new System.Windows.Forms.Label();
			this.lblDate = new System.Windows.Forms.Label();
			this.lblMLT = new System.Windows.Forms.Label();
			this.txtSpecimen = new System.Windows.Forms.TextBox();
			this.txtName = new System.Windows.Forms.TextBox();
			this.txtDob = new System.Windows.Forms.TextBox();
			this.txtSex = new System.Windows.Forms.TextBox();
			this.txtDate = new System.Windows.Forms.TextBox();
			this.txtMLT = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblSpecimen
			// 
			this.lblSpecimen.Location = new System.Drawing.Point(16, 20);
			this.lblSpecimen.Name = "lblSpecimen";
			this.lblSpecimen.Size = new System.Drawing.Size(88, 16);
			this.lblSpecimen.Text = "Specimen ID";
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(16, 52);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(88, 16);
			this.lblName.Text = "Patient Name";
			// 
			// lblDob
			// 
			this.lblDob.Location = new System.Drawing.Point(16, 84);
			this.lblDob.Name = "lblDob";
			this.lblDob.Size = new System.Drawing.Size(88, 16);
			this.lblDob.Text = "Date of Birth";
			// 
			// lblSex
			// 
			this.lblSex.Location = new System.Drawing.Point(16, 116);
			this.lblSex.Name = "lblSex";
			this.lblSex.Size = new System.Drawing.Size(88, 16);
			this.lblSex.Text = "Sex";
			// 
			// lblDate
			// 
			this.lblDate.Location = new System.Drawing.Point(16, 148);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new System.Drawing.Size(88, 16);
			this.lblDate.Text = "Date";
			// 
			// lblMLT
			// 
			this.lblMLT.Location = new System.Drawing.Point(16, 180);
			this.lblMLT.Name = "lblMLT";
			this.lblMLT.Size = new System.Drawing.Size(88, 16);
			this.lblMLT.Text = "MLT";
			// 
			// txtSpecimen
			// 
			this.txtSpecimen.Location = new System.Drawing.Point(112, 16);
			this.txtSpecimen.Name = "txtSpecimen";
			this.txtSpecimen.Size = new System.Drawing.Size(224, 20);
			this.txtSpecimen.TabIndex = 0;
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(112, 48);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(224, 20);
			this.txtName.TabIndex = 1;
			// 
			// txtDob
			// 
			this.txtDob.Location = new System.Drawing.Point(112, 80);
			this.txtDob.Name = "txtDob";
			this.txtDob.Size = new System.Drawing.Size(224, 20);
			this.txtDob.TabIndex = 2;
			// 
			// txtSex
			// 
			this.txtSex.Location = new System.Drawing.Point(112, 112);
			this.txtSex.Name = "txtSex";
			this.txtSex.Size = new System.Drawing.Size(224, 20);
			this.txtSex.TabIndex = 3;
			// 
			// txtDate
			// 
			this.txtDate.Location = new System.Drawing.Point(112, 144);
			this.txtDate.Name = "txtDate";
			this.txtDate.Size = new System.Drawing.Size(224, 20);
			this.txtDate.TabIndex = 4;
			// 
			// txtMLT
			// 
			this.txtMLT.Location = new System.Drawing.Point(112, 176);
			this.txtMLT.Name = "txtMLT";
			this.txtMLT.Size = new System.Drawing.Size(224, 20);
			this.txtMLT.TabIndex = 5;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(184, 216);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(72, 24);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(264, 216);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// LhPatientDetails
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(352, 256);
			this.Controls.Add(this.lblSpecimen);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.lblDob);
			this.Controls.Add(this.lblSex);
			this.Controls.Add(this.lblDate);
			this.Controls.Add(this.lblMLT);
			this.Controls.Add(this.txtSpecimen);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.txtDob);
			this.Controls.Add(this.txtSex);
			this.Controls.Add(this.txtDate);
			this.Controls.Add(this.txtMLT);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LhPatientDetails";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Patient Details";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Writes the patient file and enables the main window's buttons; an empty specimen, which
		/// names the report's data file, is refused with false and nothing written.
		/// </summary>
		public bool lhSavePatientDetails()
		{
			// Because of Trim, a specimen made only of spaces also counts as empty.
			if(this.txtSpecimen.Text.Trim().Equals(""))
				return false;
			LhConfigXml.lhWriteValues(patientFile, "patient", patientNames, new string[] {this.txtSpecimen.Text, this.txtName.Text, this.txtDob.Text, this.txtSex.Text, this.txtDate.Text, this.txtMLT.Text});
			// Called after the write, so if writing throws, the main window's buttons stay as they
			// were.
			parentForm.enableButtonsAtInit();
			return true;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if(lhSavePatientDetails())
				this.Close();
			else
				MessageBox.Show(this, "Please enter the Specimen ID", "Meltarel New Count", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
