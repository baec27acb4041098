/*
 * Image cell that draws a checked or unchecked box for bool data, using two bitmaps loaded from
 * resources once and shared by every instance.
 */
namespace sydaNia.MobileLib.RescoEx
{
    using System.Drawing;
    using System.Resources;

    using Resco.Controls.AdvancedList;


	/// <summary>
	/// Zusammengefasst für CheckBoxCell.
	/// </summary>
	public class CheckBoxCell : ImageCell
	{
		public CheckBoxCell()
		{
			InitChkBoxCell();
		}

		public CheckBoxCell(ImageCell imgCell) : base(imgCell)
		{
			InitChkBoxCell();
		}

		public CheckBoxCell(CheckBoxCell chkCell) : base(chkCell)
		{
			InitChkBoxCell();
		}

		public override Cell Clone()
		{
			return new CheckBoxCell(this);
		}

		private void InitChkBoxCell()
		{
			try
			{
				// Loading happens on the first construction; if it throws, the error is swallowed
				// and the images stay null.
				if (CheckBoxImageOff == null)
				{
					ResourceManager resMgr = Utils.GetResources(typeof (CheckBoxCell));
					
					CheckBoxImageOff = (Bitmap) resMgr.GetObject("check_off");
					CheckBoxImageOn  = (Bitmap) resMgr.GetObject("check_on");
				}
			}
			catch{}
		}

		private static Image CheckBoxImageOff;
		private static Image CheckBoxImageOn;

		protected override Image GetImage(object data)
		{
			if (data is bool)
			{
				if ((bool) data)
				{
					return CheckBoxImageOn;
				}
				else
				{
					return CheckBoxImageOff;
				}
			}
			// Non-bool data draws no image.
			return null;
		}
	}
}
