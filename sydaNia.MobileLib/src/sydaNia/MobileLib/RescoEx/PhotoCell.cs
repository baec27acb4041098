using System.Drawing;
using Resco.Controls.AdvancedList;

namespace sydaNia.MobileLib.RescoEx
{
    /// <summary>
    /// Image cell whose value is a media ID: the owner (IThumbnail) supplies the picture for it in
    /// the cell's size, a placeholder until the thumbnail is ready.
    /// </summary>
    public class PhotoCell : ImageCell
    {
        private readonly IThumbnail m_owner;

        public PhotoCell(IThumbnail owner, ImageCell imgCell)
            : base(imgCell)
        {
            m_owner = owner;
        }

        public PhotoCell(PhotoCell cell)
            : base(cell)
        {
            m_owner = cell.m_owner;
        }

        public override Cell Clone()
        {
            return new PhotoCell(this);
        }

        /// <summary>
        /// A non-text value, or no owner, shows no picture.
        /// </summary>
        protected override Image GetImage(object data)
        {
            string photoID = data as string;
            if (m_owner == null || string.IsNullOrEmpty(photoID))
                return null;
            return m_owner.I_GetThumbnail(photoID, Size);
        }
    }
}
