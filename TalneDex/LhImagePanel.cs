using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalneDex
{
	/// <summary>
	/// The strip of image thumbnails under the main picture. Its Controls hold only the tiles, in
	/// order, each tile's Index being its place; the main picture box's Tag names the shown tile.
	/// </summary>
	public class LhImagePanel : System.Windows.Forms.Panel
	{
		private PictureBox mainPicBox;

		public LhImagePanel(PictureBox mainPictureBox)
		{
			this.mainPicBox = mainPictureBox;
			this.AutoScroll = true;
			this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.Location = new System.Drawing.Point(0, 450);
			this.Name = "lhImagePanel";
			this.Size = new System.Drawing.Size(1030, 183);
		}

		public void lhAddImageThumbernail(string file)
		{
			LhImageThumbernailControl thumbernail = new LhImageThumbernailControl(file, this.mainPicBox, this.Controls);
			thumbernail.Index = this.Controls.Count;
			thumbernail.Location = lhGetThumbernailLocation(thumbernail);
			this.Controls.Add(thumbernail);
			thumbernail.lhSelectThumbernail(false);
		}

		public int lhGetThumbernailCount()
		{
			return this.Controls.Count;
		}

		public void lhDeleteImageThumbernail(int index)
		{
			if(index < 0)
				return;
			int shownIndex = Convert.ToInt32(this.mainPicBox.Tag.ToString());
			Control removed = this.Controls[index];
			this.Controls.RemoveAt(index);
			for(int i = index; i < this.Controls.Count; i++)
			{
				LhImageThumbernailControl thumbernail = (LhImageThumbernailControl)this.Controls[i];
				thumbernail.Index = i;
				thumbernail.Location = lhGetThumbernailLocation(thumbernail);
			}
			if(index == shownIndex)
			{
				if(this.Controls.Count == 0)
				{
					this.mainPicBox.Image = null;
					this.mainPicBox.Tag = "-1";
				}
				else
					((LhImageThumbernailControl)this.Controls[Math.Min(index, this.Controls.Count - 1)]).lhSelectThumbernail(true);
			}
			else if(index < shownIndex)
				this.mainPicBox.Tag = (shownIndex - 1).ToString();
			// Once the picture box shows another tile's image, the removed tile and its image go.
			removed.Dispose();
		}

		private Point lhGetThumbernailLocation(LhImageThumbernailControl thumbernail)
		{
			return new Point(thumbernail.Index * thumbernail.Width + this.AutoScrollPosition.X, this.AutoScrollPosition.Y);
		}
	}
}
