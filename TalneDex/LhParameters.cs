/*
 * Edits the four numbers in the count settings file. The constructor shows whatever text the file
 * holds, without checking it. OK runs lhSaveParameters, which parses every box before writing
 * anything. If one fails, the dialog stays open and shows an error box, so only a complete set of
 * four that all parse is ever written, in paramNames order under the root "params".
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TalneDex
{
	/// <summary>
	/// Edit > Count Parameters: shows and saves the values that LhStandardCount.getParameters reads
	/// from C:\config\configParams.xml.
	/// </summary>
	public class LhParameters : System.Windows.Forms.Form
	{
		public string paramsFile = "C:\\config\\configParams.xml";
		/// <summary>
		/// The constructor and lhSaveParameters both index boxes and values in this order.
		/// </summary>
		private static string[] paramNames = {"dilution", "squares", "volume", "cellDimension"};
		private System.Windows.Forms.Label lblDilution;
		private System.Windows.Forms.Label lblSquares;
		private System.Windows.Forms.Label lblVolume;
		private System.Windows.Forms.Label lblCellDimension;
		private System.Windows.Forms.TextBox txtDilution;
		private System.Windows.Forms.TextBox txtSquares;
		private System.Windows.Forms.TextBox txtVolume;
		private System.Windows.Forms.TextBox txtCellDimension;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		public LhParameters()
		{
			InitializeComponent();
			string[] values = LhConfigXml.lhReadValues(paramsFile, paramNames);
			this.txtDilution.Text = values[0];
			this.txtSquares.Text = values[1];
			this.txtVolume.Text = values[2];
			this.txtCellDimension.Text = values[3];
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
			this.lblDilution = new System.Windows.Forms.Label();
			this.lblSquares = new System.Windows.Forms.Label();
			this.lblVolume = new System.Windows.Forms.Label();
			this.lblCellDimension = new System.Windows.Forms.Label();
			this.txtDilution = new System.Windows.Forms.TextBox();
			this.txtSquares = new System.Windows.Forms.TextBox();
			this.txtVolume = new System.Windows.Forms.TextBox();
			this.txtCellDimension = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblDilution
			// 
			this.lblDilution.Location = new System.Drawing.Point(16, 20);
			this.lblDilution.Name = "lblDilution";
			this.lblDilution.Size = new System.Drawing.Size(128, 16);
			this.lblDilution.Text = "Dilution Factor";
			// 
			// lblSquares
			// 
			this.lblSquares.Location = new System.Drawing.Point(16, 52);
			this.lblSquares.Name = "lblSquares";
			this.lblSquares.Size = new System.Drawing.Size(128, 16);
			this.lblSquares.Text = "Counted Squares";
			// 
			// lblVolume
			// 
			this.lblVolume.Location = new System.Drawing.Point(16, 84);
			this.lblVolume.Name = "lblVolume";
			this.lblVolume.Size = new System.Drawing.Size(128, 16);
			this.lblVolume.Text = "Volume of a Square (uL)";
			// 
			// lblCellDimension
			// 
			this.lblCellDimension.Location = new System.Drawing.Point(16, 116);
			this.lblCellDimension.Name = "lblCellDimension";
			this.lblCellDimension.Size = new System.Drawing.Size(128, 16);
			this.lblCellDimension.Text = "Cell Dimension (pixels)";
			// 
			// txtDilution
			// 
			this.txtDilution.Location = new System.Drawing.Point(152, 16);
			this.txtDilution.Name = "txtDilution";
			this.txtDilution.Size = new System.Drawing.Size(120, 20);
			this.txtDilution.TabIndex = 0;
			// 
			// txtSquares
			// 
			this.txtSquares.Location = new System.Drawing.Point(152, 48);
			this.txtSquares.Name = "txtSquares";
			this.txtSquares.Size = new System.Drawing.Size(120, 20);
			this.txtSquares.TabIndex = 1;
			// 
			// txtVolume
			// 
			this.txtVolume.Location = new System.Drawing.Point(152, 80);
			this.txtVolume.Name = "txtVolume";
			this.txtVolume.Size = new System.Drawing.Size(120, 20);
			this.txtVolume.TabIndex = 2;
			// 
			// txtCellDimension
			// 
			this.txtCellDimension.Location = new System.Drawing.Point(152, 112);
			this.txtCellDimension.Name = "txtCellDimension";
			this.txtCellDimension.Size = new System.Drawing.Size(120, 20);
			this.txtCellDimension.TabIndex = 3;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(120, 152);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(72, 24);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(200, 152);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// LhParameters
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(292, 192);
			this.Controls.Add(this.lblDilution);
			this.Controls.Add(this.lblSquares);
			this.Controls.Add(this.lblVolume);
			this.Controls.Add(this.lblCellDimension);
			this.Controls.Add(this.txtDilution);
			this.Controls.Add(this.txtSquares);
			this.Controls.Add(this.txtVolume);
			this.Controls.Add(this.txtCellDimension);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LhParameters";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Count Parameters";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Writes the four values when each converts as getParameters converts it (squares and
		/// cellDimension with Convert.ToInt16, dilution and volume with Convert.ToDouble); returns
		/// false and writes nothing otherwise.
		/// </summary>
		public bool lhSaveParameters()
		{
			// The results are discarded, because the calls only test that parsing succeeds; the
			// decimals are parsed in the current culture.
			try
			{
				Convert.ToDouble(this.txtDilution.Text);
				// "12.5" fails with a format error and "40000" overflows the Int16 limit of 32767,
				// so both land in the catch, as does an empty box.
				Convert.ToInt16(this.txtSquares.Text);
				Convert.ToDouble(this.txtVolume.Text);
				Convert.ToInt16(this.txtCellDimension.Text);
			}
			catch (Exception)
			{
				return false;
			}
			// The raw box text is written, not the parsed numbers.
			LhConfigXml.lhWriteValues(paramsFile, "params", paramNames, new string[] {this.txtDilution.Text, this.txtSquares.Text, this.txtVolume.Text, this.txtCellDimension.Text});
			return true;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// On failure the dialog stays open with its text kept, so the user can correct it.
			if(lhSaveParameters())
				this.Close();
			else
				MessageBox.Show(this, "Dilution and volume must be numbers, squares and cell dimension whole numbers", "Meltarel Count Parameters", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
