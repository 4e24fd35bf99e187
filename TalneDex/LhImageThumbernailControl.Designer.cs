namespace TalneDex
{
    partial class LhImageThumbernailControl
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lhPnlImageHolder = new System.Windows.Forms.Panel();
            this.lhPicBoxImageThumbernail = new System.Windows.Forms.PictureBox();

            this.lhPnlImageHolder.SuspendLayout();
            this.SuspendLayout();

            // 
            // lhPnlImageHolder
            // 
            this.lhPnlImageHolder.Controls.Add(this.lhPicBoxImageThumbernail);
            this.lhPnlImageHolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lhPnlImageHolder.DockPadding.All = 10;
            this.lhPnlImageHolder.Location = new System.Drawing.Point(0, 0);
            this.lhPnlImageHolder.Name = "lhPnlImageHolder";
            this.lhPnlImageHolder.Size = new System.Drawing.Size(156, 130);
            this.lhPnlImageHolder.TabIndex = 0;
            this.lhPnlImageHolder.MouseEnter += new System.EventHandler(this.lhPnlImageHolder_MouseEnter);
            this.lhPnlImageHolder.MouseLeave += new System.EventHandler(this.lhPnlImageHolder_MouseLeave);
            // 
            // lhPicBoxImageThumbernail
            // 
            this.lhPicBoxImageThumbernail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lhPicBoxImageThumbernail.Location = new System.Drawing.Point(10, 10);
            this.lhPicBoxImageThumbernail.Name = "lhPicBoxImageThumbernail";
            this.lhPicBoxImageThumbernail.Size = new System.Drawing.Size(136, 110);
            this.lhPicBoxImageThumbernail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.lhPicBoxImageThumbernail.TabIndex = 0;
            this.lhPicBoxImageThumbernail.TabStop = false;
            this.lhPicBoxImageThumbernail.Click += new System.EventHandler(this.lhPicBoxImageThumbernail_Click);
            this.lhPicBoxImageThumbernail.MouseEnter += new System.EventHandler(this.lhPicBoxImageThumbernail_MouseEnter);
            this.lhPicBoxImageThumbernail.DoubleClick += new System.EventHandler(this.lhPicBoxImageThumbernail_DoubleClick);
            this.lhPicBoxImageThumbernail.MouseLeave += new System.EventHandler(this.lhPicBoxImageThumbernail_MouseLeave);

            // 
            // LhImageThumbernailControl
            // 
            this.Controls.Add(this.lhPnlImageHolder);
            this.Name = "LhImageThumbernailControl";
            this.Size = new System.Drawing.Size(156, 130);
            this.lhPnlImageHolder.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.Panel lhPnlImageHolder;
        private System.Windows.Forms.PictureBox lhPicBoxImageThumbernail;
    }
}
