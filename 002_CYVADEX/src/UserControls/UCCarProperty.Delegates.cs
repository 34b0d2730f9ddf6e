/*
 * Declares, inside the partial UCCarProperty control, a delegate that takes a car record and a
 * list of found-car entries.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using CYVADEX.Core.Interfaces;

namespace CYVADEX.UserControls
{
    public partial class UCCarProperty : UserControl, IProperty
    {

        public delegate void AsyncRefreshHistoryCaller(cyvadex.core.Data.Car _stCar,List<cyvadex.core.Data._ST_FindCar> _listFindCar);        
    }
}
