using SelneRio;
using SelneRio.MathLibrary;
using System.Drawing.Imaging;

namespace SysaZa.Map.Roads
{
    /// <summary>
    /// Участок дороги, описывающий прилегающие к нему здания
    /// (ограниченное множество)
    /// </summary>
    public class CSiteOfARoad
    {
        /// <summary>
        /// Stays -1, because no member of this class assigns it.
        /// </summary>
        int iID = -1;

        public int ID
        {
            get { return iID; }
        }

        public CSiteOfARoad()
        {

        }
    }
}
