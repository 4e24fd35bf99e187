/*
 * Edits the lab's address block, which is kept in one flat XML settings file. The constructor
 * fills the five boxes from LhConfigXml.lhReadValues after InitializeComponent has created them.
 * OK writes the boxes back through lhWriteValues in the same order. Cancel leaves the file
 * untouched.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TalneDex
{
	/// <summary>
	/// Edit > Lab Details: shows and saves C:\config\configLab.xml, whose elements LhReport.getLabData
	/// reads by position: lab, street, city, tel, email.
	/// </summary>
	public class LhLabDetails : System.Windows.Forms.Form
	{
		public string labFile = "C:\\config\\configLab.xml";
		/// <summary>
		/// Element names in the order used by the values array and the text boxes, so reordering
		/// them changes which box each position fills.
		/// </summary>
		private static string[] labNames = {"lab", "street", "city", "tel", "email"};
		private System.Windows.Forms.Label lblLab;
		private System.Windows.Forms.Label lblStreet;
		private System.Windows.Forms.Label lblCity;
		private System.Windows.Forms.Label lblTel;
		private System.Windows.Forms.Label lblEmail;
		private System.Windows.Forms.TextBox txtLab;
		private System.Windows.Forms.TextBox txtStreet;
		private System.Windows.Forms.TextBox txtCity;
		private System.Windows.Forms.TextBox txtTel;
		private System.Windows.Forms.TextBox txtEmail;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		public LhLabDetails()
		{
			InitializeComponent();
			// A missing file or element yields "", so a first run opens with empty boxes.
			string[] values = LhConfigXml.lhReadValues(labFile, labNames);
			this.txtLab.Text = values[0];
			this.txtStreet.Text = values[1];
			this.txtCity.Text = values[2];
			this.txtTel.Text = values[3];
			this.txtEmail.Text = values[4];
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
			this.lblLab = new System.Windows.Forms.Label();
			this.lblStreet = new System.Windows.Forms.Label();
			this.lblCity = new System.Windows.Forms.Label();
			this.lblTel = new System.Windows.Forms.Label();
			this.lblEmail = new System.Windows.Forms.Label();
			this.txtLab = new System.Windows.Forms.TextBox();
			this.txtStreet = new System.Windows.Forms.TextBox();
			this.txtCity = new System.Windows.Forms.TextBox();
			this.txtTel = new System.Windows.Forms.TextBox();
			this.txtEmail = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblLab
			// 
			this.lblLab.Location = new System.Drawing.Point(16, 20);
			this.lblLab.Name = "lblLab";
			this.lblLab.Size = new System.Drawing.Size(80, 16);
			this.lblLab.Text = "Laboratory";
			// 
			// lblStreet
			// 
			this.lblStreet.Location = new System.Drawing.Point(16, 52);
			this.lblStreet.Name = "lblStreet";
			this.lblStreet.Size = new System.Drawing.Size(80, 16);
			this.lblStreet.Text = "Street";
			// 
			// lblCity
			// 
			this.lblCity.Location = new System.Drawing.Point(16, 84);
			this.lblCity.Name = "lblCity";
			this.lblCity.Size = new System.Drawing.Size(80, 16);
			this.lblCity.Text = "City";
			// 
			// lblTel
			// 
			this.lblTel.Location = new System.Drawing.Point(16, 116);
			this.lblTel.Name = "lblTel";
			this.lblTel.Size = new System.Drawing.Size(80, 16);
			this.lblTel.Text = "Telephone";
			// 
			// lblEmail
			// 
			this.lblEmail.Location = new System.Drawing.Point(16, 148);
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Size = new System.Drawing.Size(80, 16);
			this.lblEmail.Text = "E-mail";
			// 
			// txtLab
			// 
			this.txtLab.Location = new System.Drawing.Point(104, 16);
			this.txtLab.Name = "txtLab";
			this.txtLab.Size = new System.Drawing.Size(232, 20);
			this.txtLab.TabIndex = 0;
			// 
			// txtStreet
			// 
			this.txtStreet.Location = new System.Drawing.Point(104, 48);
			this.txtStreet.Name = "txtStreet";
			this.txtStreet.Size = new System.Drawing.Size(232, 20);
			this.txtStreet.TabIndex = 1;
			// 
			// txtCity
			// 
			this.txtCity.Location = new System.Drawing.Point(104, 80);
			this.txtCity.Name = "txtCity";
			this.txtCity.Size = new System.Drawing.Size(232, 20);
			this.txtCity.TabIndex = 2;
			// 
			// txtTel
			// 
			this.txtTel.Location = new System.Drawing.Point(104, 112);
			this.txtTel.Name = "txtTel";
			this.txtTel.Size = new System.Drawing.Size(232, 20);
			this.txtTel.TabIndex = 3;
			// 
			// txtEmail
			// 
			this.txtEmail.Location = new System.Drawing.Point(104, 144);
			this.txtEmail.Name = "txtEmail";
			this.txtEmail.Size = new System.Drawing.Size(232, 20);
			this.txtEmail.TabIndex = 4;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(184, 184);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(72, 24);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(264, 184);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// LhLabDetails
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(352, 224);
			this.Controls.Add(this.lblLab);
			this.Controls.Add(this.lblStreet);
			this.Controls.Add(this.lblCity);
			this.Controls.Add(this.lblTel);
			this.Controls.Add(this.lblEmail);
			this.Controls.Add(this.txtLab);
			this.Controls.Add(this.txtStreet);
			this.Controls.Add(this.txtCity);
			this.Controls.Add(this.txtTel);
			this.Controls.Add(this.txtEmail);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LhLabDetails";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Lab Details";
			this.ResumeLayout(false);
		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Nothing is checked, so any text, blanks included, is saved under the root
			// "labDetails", and C:\config is created if it is absent.
			LhConfigXml.lhWriteValues(labFile, "labDetails", labNames, new string[] {this.txtLab.Text, this.txtStreet.Text, this.txtCity.Text, this.txtTel.Text, this.txtEmail.Text});
			this.Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
