/*
 * Shows one image file as a clickable thumbnail tile and puts its image into a shared main picture
 * box when the tile is chosen. Tiles work together through two objects passed to the constructor.
 * The main picture box's Tag holds the index string of the selected tile, or "-1" for none, and
 * the control collection holds the tiles under that same number. Selecting a tile looks up the
 * previous one by that index and clears its highlight, so each tile's Index must match its
 * position in the collection before it is clicked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TalneDex
{
    public partial class LhImageThumbernailControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.Container components = null;
        private string imagePath;
        private PictureBox mainPicBox;
        private Control.ControlCollection thumbernailCollection;
        private int index;
        private bool selected;

        public LhImageThumbernailControl(string imgPath, PictureBox mainPictureBox, Control.ControlCollection thumCol)
        {
            InitializeComponent();
            this.imagePath = imgPath;
            this.mainPicBox = mainPictureBox;
            this.thumbernailCollection = thumCol;
            // Stays -1 until the owner assigns Index; a tile selected while still -1 writes "-1"
            // into the Tag, which then reads as no selection.
            this.index = -1;
            this.selected = false;
            lhPicBoxImageThumbernail.Image = Image.FromFile(imgPath);
        }

        public string ImagePath
        {
            get { return imagePath; }
        }
        public int Index
        {
            get { return this.index; }
            set { this.index = value; }
        }
        public Point ControlLocation
        {
            get { return this.lhPnlImageHolder.Location; }
            // Moves the inner panel within the tile, not the tile itself.
            set { this.lhPnlImageHolder.Location = value; }
        }
        public bool Selected
        {
            get { return this.selected; }
            set { this.selected = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // The loaded image goes with the tile, releasing its file.
                if (lhPicBoxImageThumbernail.Image != null)
                    lhPicBoxImageThumbernail.Image.Dispose();
            }
            base.Dispose(disposing);
        }

        private void lhPicBoxImageThumbernail_Click(object sender, System.EventArgs e)
        {
            this.lhSelectThumbernail(false);
        }
        public void lhSelectThumbernail(Boolean callFromDelete)
        {
            this.mainPicBox.Image = this.lhPicBoxImageThumbernail.Image;
            // The Tag is expected to hold a string. The old tile is cleared before this one marks
            // itself, so clicking the already selected tile leaves it highlighted. Example: with
            // Tag "2", clicking tile 5 clears tile 2 and sets Tag to "5". With callFromDelete the
            // old index is not looked up.
            if (!this.mainPicBox.Tag.ToString().Equals("-1") && !callFromDelete)
                this.lhDeSelectThumbernailAt(System.Convert.ToInt32((string)this.mainPicBox.Tag));
            this.mainPicBox.Tag = this.index.ToString();
            this.lhPnlImageHolder.BackColor = SystemColors.Info;
            this.selected = true;
        }
        public void lhSetMainImageToThumbernail()
        {
            // Assigns the same Image object back, so both boxes share one instance.
            this.lhPicBoxImageThumbernail.Image = this.mainPicBox.Image;
        }
        public string lhGetImageFilePath()
        {
            return imagePath;
        }
        private void lhDeSelectThumbernail()
        {
            this.selected = false;
            this.lhPnlImageHolder.BackColor = SystemColors.Control;
        }
        private void lhDeSelectThumbernailAt(int index)
        {
            // The cast expects the entry at this index to be a tile.
            LhImageThumbernailControl c = (LhImageThumbernailControl)this.thumbernailCollection[index];
            c.lhDeSelectThumbernail();
        }
        private void lhPicBoxImageThumbernail_DoubleClick(object sender, System.EventArgs e)
        {
            this.lhSelectThumbernail(false);
        }

        private void lhPicBoxImageThumbernail_MouseEnter(object sender, System.EventArgs e)
        {
            // The selected tile is left alone, so hovering never overwrites or clears its
            // selection colour.
            if (!this.selected)
                this.lhPnlImageHolder.BackColor = SystemColors.Info;
        }

        private void lhPicBoxImageThumbernail_MouseLeave(object sender, System.EventArgs e)
        {
            if (!this.selected)
                this.lhPnlImageHolder.BackColor = SystemColors.Control;
        }

        private void lhPnlImageHolder_MouseEnter(object sender, System.EventArgs e)
        {
            if (!this.selected)
                this.lhPnlImageHolder.BackColor = SystemColors.Info;
        }

        private void lhPnlImageHolder_MouseLeave(object sender, System.EventArgs e)
        {
            if (!this.selected)
                this.lhPnlImageHolder.BackColor = SystemColors.Control;
        }
    }
}
