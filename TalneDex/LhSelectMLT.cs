using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TalneDex
{
	/// <summary>
	/// Empty dialog titled Select MLT; it has no controls, and its only resources are the
	/// components container and the icon.
	/// </summary>
	public class LhSelectMLT : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;

		public LhSelectMLT()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LhSelectMLT));
			// 
			// LhSelectMLT
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "LhSelectMLT";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Select MLT";

		}
		#endregion
	}
}
