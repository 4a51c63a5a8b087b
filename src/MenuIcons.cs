using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace syviLia.MiscFormComponents
{
	/// <summary>
	/// Draws owner-drawn menu items with an icon from an ImageList beside their text.
	/// </summary>
	public class MenuIcons : Component
	{
		private const int gap = 5;

		/// <summary>
		/// The image index of each menu item given to SetMenuIcons.
		/// </summary>
		private Hashtable imageIndices = new Hashtable();

		public MenuIcons(IContainer container)
		{
			container.Add(this);
		}

		public ImageList ImageList { get; set; }

		/// <summary>
		/// Draws item with the image at imageIndex. The item must have OwnerDraw set.
		/// </summary>
		public void SetMenuIcons(MenuItem item, string imageIndex)
		{
			imageIndices[item] = int.Parse(imageIndex);
			item.MeasureItem += new MeasureItemEventHandler(item_MeasureItem);
			item.DrawItem += new DrawItemEventHandler(item_DrawItem);
		}

		private void item_MeasureItem(object sender, MeasureItemEventArgs e)
		{
			SizeF text = e.Graphics.MeasureString(((MenuItem)sender).Text, SystemInformation.MenuFont);
			e.ItemWidth = ImageList.ImageSize.Width + gap + (int)Math.Ceiling(text.Width);
			e.ItemHeight = Math.Max(ImageList.ImageSize.Height, (int)Math.Ceiling(text.Height)) + 2;
		}

		private void item_DrawItem(object sender, DrawItemEventArgs e)
		{
			// The background is drawn in the highlight colour while the item is selected.
			e.DrawBackground();

			Image icon = ImageList.Images[(int)imageIndices[sender]];
			e.Graphics.DrawImage(icon, e.Bounds.X, e.Bounds.Y + 1);

			using(Brush textBrush = new SolidBrush(e.ForeColor))
			{
				e.Graphics.DrawString(((MenuItem)sender).Text, e.Font, textBrush, e.Bounds.X + icon.Width + gap, e.Bounds.Y + 2);
			}
		}
	}
}
