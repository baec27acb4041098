using System.Drawing;
using Resco.Controls.AdvancedList;

namespace sydaNia.MobileLib.RescoEx
{
    /// <summary>
    /// Spalte, die ein Bild erstellt
    /// </summary>
    public class AddRemovePicCell : ImageCell
    {
        #region Bild
        /// <summary>
        /// Shared by all cells and loaded once, on first construction.
        /// </summary>
        private static Image AddImage;
        private static Image RemoveImage;
        #endregion

        /// <summary>
        /// Erstellt eine Neue Grid-Spalte
        /// </summary>
        public AddRemovePicCell()
        {
            InitCell();
        }

        /// <summary>
        /// Erstellt eine Neue Grid-Spalte
        /// </summary>
        /// <param name="imgCell"></param>
        public AddRemovePicCell(ImageCell imgCell): base(imgCell)
        {
            InitCell();
        }

        /// <summary>
        /// Erstellt eine Neue Grid-Spalte
        /// </summary>
        /// <param name="chkCell"></param>
        public AddRemovePicCell(AddRemovePicCell chkCell)
            : base(chkCell)
        {
            InitCell();
        }

        /// <summary>
        /// Erstellt eine Kopie der Spalte
        /// </summary>
        /// <returns></returns>
        public override Cell Clone()
        {
            // Returns the derived type so copies keep the add/remove picture.
            return new AddRemovePicCell(this);
        }

        private void InitCell()
        {
            // Any load failure is ignored; the cells then draw no picture, and the next
            // construction tries again while AddImage is still null.
            try
            {
                if (AddImage == null)
                {
                    System.Resources.ResourceManager Resource = Utils.GetResources(typeof(AddRemovePicCell));
                    AddImage = (Bitmap)Resource.GetObject("add");
                    RemoveImage = (Bitmap)Resource.GetObject("remove");
                }
            }
            catch { }
        }

        /// <summary>
        /// false shows the add picture, true the remove picture; any non-bool value, including
        /// null, shows none.
        /// </summary>
        protected override Image GetImage(object data)
        {
            if (data is bool)
            {
                if ((bool) data == false)
                    return AddImage;
                return RemoveImage;
            }
            return null;
        }
    }
}
