/*
 * Holds the map state of one driver's vehicle. This covers identity text, driver and PDA status,
 * current order details and an optional photo, on top of the position handling it inherits from
 * CGPSObject. Raw status codes arrive through SetStatusDriver and order data through
 * SetStatusOrder. SetPosition then uses the PDA connection state stored by SetStatusDriver to pick
 * the marker colour, so the status should be refreshed before the position. GetPriorityStatus,
 * GetStatusImage and GetCaptionForDrawing all work from the same driver status, order status, call
 * counts and area fields, and IsChangeData compares two instances over a subset of them.
 */
using System;
using System.IO;
using System.Drawing;
using SelneRio;
using SelneRio.CoordinateScale;
using NewMapViewer.Abstract;
using SelneRio.GraphicImplementation;
using SysaZa.Orders;
using SysaZa.Properties;
using SelneRio.ObjectImplementation;

namespace SelneRio.ObjectImplementation
{
    /// <summary>
    /// Drivers are ordered by the inherited iID through CompareTo(CGPSDriver), which takes a typed
    /// argument.
    /// </summary>
    public class CGPSDriver : CGPSObject, IComparable
    {
        #region Fields (26) 

        private string sOfficeName = "";
        private string sCallsignName = "";
        private string sFIODriver = "";
        private Image pCurIconDriver = null;
        /// <summary>
        /// Set from the text codes in SetStatusDriver or through StatusDriver. Dinner, Repair and
        /// Wheel take precedence over the order status in both priority and icon.
        /// </summary>
        private _e_StatusDriver eStatusDriver;
        private _e_OrderStatus eOrderStatus;
        private string sOrganizationSellerID = "";
        private string sOrganizationBuyerID = "";
        /// <summary>
        /// Starts true, so a seller organization ID alone does not count toward the "buy" priority
        /// or icon until SetStatusOrder passes false.
        /// </summary>
        private bool bReadOnly = true;
        private string sArea = "";
        private DateTime dtTimeBeginParking = DateTime.MinValue;
        private DateTime dtTimeNoAreaTime = DateTime.MinValue;
        private string sDriveCaption = "";
        private _e_TypePDAId eTypePDAId;
        /// <summary>
        /// Chooses the marker state in SetPosition: Connected gives Actual, Disconnect gives
        /// NoActual, and any other value keeps the previous GPS status.
        /// </summary>
        private _e_PDAStatusId ePDAStatusId;
        private int iCallCountSuccess;
        private int iCallCountUnsuccess;
        private bool bExpandCard = false;
        private string sOrderAdressFrom = "";
        private string sOrderAdressTo = "";
        /// <summary>
        /// Has no property. It is written only by SetStatusOrder and read as the caption fallback
        /// and in IsChangeData.
        /// </summary>
        private string sLastAdress = "";
        private Image pPhotoImage = null;
        private COrder pOrder = null;
        private CGeoCoordinate pPointFrom = null;
        private CGeoCoordinate pPointTo = null;
        /// <summary>
        /// Written both by the Azimuth setter and by SetAzimuth; both store the same field.
        /// </summary>
        private double? azimuth = null;

        #endregion Fields 

        #region Delegates and Events (1) 


        // Delegates (1) 

        public delegate void OnChangeLocationHandle(CLocalCoordinate _pPosition);
        // Events (1) 

        public event OnChangeLocationHandle OnChangeLocation;

        #endregion Delegates and Events 

        #region Properties (24) 

        public _e_TypePDAId TypePDAId
        {
            get { return eTypePDAId; }
            set { eTypePDAId = value; }
        }
        public _e_PDAStatusId PDAStatusId
        {
            get { return ePDAStatusId; }
            set { ePDAStatusId = value; }
        }
        public int CallCountSuccess
        {
            get { return iCallCountSuccess; }
            set { iCallCountSuccess = value; }
        }
        public int CallCountUnsuccess
        {
            get { return iCallCountUnsuccess; }
            set { iCallCountUnsuccess = value; }
        }
        public string OfficeName
        {
            get { return sOfficeName; }
            // Null is stored as an empty string, like in the constructor, so this field is not
            // null after either path.
            set
            {
                if (value == null)
                    sOfficeName = "";
                else
                    sOfficeName = value;
            }
        }
        public string CallsignName
        {
            get { return sCallsignName; }
            set
            {
                if (value == null)
                    sCallsignName = "";
                else
                    sCallsignName = value;
            }
        }
        public string FIODriver
        {
            get { return sFIODriver; }
            set
            {
                if (value == null)
                    sFIODriver = "";
                else
                    sFIODriver = value;
            }
        }
        public Image CurIconDriver
        {
            get { return pCurIconDriver; }
            set { pCurIconDriver = value; }
        }
        public _e_StatusDriver StatusDriver
        {
            get { return eStatusDriver; }
            set { eStatusDriver = value; }
        }
        public _e_OrderStatus OrderStatus
        {
            get { return eOrderStatus; }
            set { eOrderStatus = value; }
        }
        /// <summary>
        /// Stores the value as given, with no null-to-empty step. GetPriorityStatus, GetStatusImage
        /// and GetCaptionForDrawing read its Length.
        /// </summary>
        public string Area
        {
            get { return sArea; }
            set { sArea = value; }
        }
        public DateTime TimeBeginParking
        {
            get { return dtTimeBeginParking; }
            set { dtTimeBeginParking = value; }
        }
        public DateTime TimeNoAreaTime
        {
            get { return dtTimeNoAreaTime; }
            set { dtTimeNoAreaTime = value; }
        }
        public string DriveCaption
        {
            get { return sDriveCaption; }
            set { sDriveCaption = value; }
        }
        public bool ExpandCard
        {
            get { return bExpandCard; }
            set { bExpandCard = value; }
        }
        public string OrganizationSellerID
        {
            get { return sOrganizationSellerID; }
            set { sOrganizationSellerID = value; }
        }
        public bool ReadOnly
        {
            get { return bReadOnly; }
            set { bReadOnly = value; }
        }
        public Image PhotoImage
        {
            get { return pPhotoImage; }
            set { pPhotoImage = value; }
        }
        public string OrderAdressFrom
        {
            get { return sOrderAdressFrom; }
            set { sOrderAdressFrom = value; }
        }
        public string OrderAdressTo
        {
            get { return sOrderAdressTo; }
            set { sOrderAdressTo = value; }
        }
        public COrder Order
        {
            get { return pOrder; }
            set { pOrder = value; }
        }
        /// <summary>
        /// Read-only here; SetStatusOrder is the only place in this class that assigns PointFrom
        /// and PointTo.
        /// </summary>
        public CGeoCoordinate PointFrom
        {
            get { return pPointFrom; }
        }
        public CGeoCoordinate PointTo
        {
            get { return pPointTo; }
        }
        public double? Azimuth
        {
            get { return azimuth; }
            set { azimuth = value; }
        }  
        #endregion Properties 

        #region Constructors (2) 

        /// <summary>
        /// Leaves the name fields at their empty defaults and starts with the orange car icon.
        /// </summary>
        public CGPSDriver(long _lID, bool _bScalable)
            : base(_lID, _bScalable)
        {
            // The base constructor registered the object as GPSObject; this overwrites the type
            // after it runs so the map sees a driver.
            eTypeObject = _e_TypesObjectsMap.GPSDriver;
            pCurIconDriver = Resources.car_orange;
        }

        /// <summary>
        /// Each of the four text arguments is normalised from null to an empty string before it is
        /// stored.
        /// </summary>
        public CGPSDriver(string _sOfficeName, string _sCallsignName, string _sFIODriver,string _sDriveCaption, long _lID, bool _bScalable)
            : base(_lID, _bScalable)
        {
            eTypeObject = _e_TypesObjectsMap.GPSDriver;
            if (_sOfficeName == null)
                sOfficeName = "";
            else
                sOfficeName = _sOfficeName;

            if (_sFIODriver == null)
                sFIODriver = "";
            else
                sFIODriver = _sFIODriver;

            if (_sCallsignName == null)
                sCallsignName = "";
            else
                sCallsignName = _sCallsignName;

            if (_sDriveCaption == null)
                sDriveCaption = "";
            else
                sDriveCaption = _sDriveCaption;

            pCurIconDriver = Resources.car_orange;
        }

        #endregion Constructors 

        #region Methods (13) 
        // Public Methods (13) 
        public override string GetBalloonText()
        {
            // Builds three lines. For example, office "A", callsign "12", name "N" and caption "C"
            // give "A-12", then "N", then "C".
            return OfficeName + "-" + CallsignName + "\n" + FIODriver + "\n" + DriveCaption;
        }

        /// <summary>
        /// Orders ascending by iID: a lower ID returns a negative value.
        /// </summary>
        public int CompareTo(CGPSDriver _pCompObject)
        {
            return this.iID.CompareTo(_pCompObject.iID);
        }

        public void SetAzimuth(double? azimuth)
        {
            this.azimuth = azimuth;
        }

        /// <summary>
        /// Unlike the base version, the GPS status here comes from the PDA connection state rather
        /// than from the age of the fix.
        /// </summary>
        public override _e_StatusGPSCoords SetPosition(GeoPoint _pPosition, DateTime? _dtTime, DateTime _DBTimeNow)
        {
            // A null point always gives None. Otherwise Connected means Actual and Disconnect
            // means NoActual, and an Unknown PDA status leaves eStatusGPSCoords as it was before
            // this call.
            if (_pPosition == null)
                eStatusGPSCoords = _e_StatusGPSCoords.None;
            else if (_pPosition == null)
                eStatusGPSCoords = _e_StatusGPSCoords.None;
            else if (ePDAStatusId == _e_PDAStatusId.Connected)
                eStatusGPSCoords = _e_StatusGPSCoords.Actual;
            else if (ePDAStatusId == _e_PDAStatusId.Disconnect)
                eStatusGPSCoords = _e_StatusGPSCoords.NoActual;

            // The marker rectangle at index 0 was created by the CGPSObject constructor. It is
            // moved only when the point differs, and it is recoloured on every call.
            switch (eStatusGPSCoords)
            {
                case _e_StatusGPSCoords.NoActual:
                    // Compares with Equals here, while the Actual branch below uses the !=
                    // operator.
                    if (!_pPosition.Equals(pPosition))
                    {
                        pPosition = _pPosition;
                        (pDrawImplementation.ListObjectsDrawImpl[0] as CObjectDrawPrimitiveRectangle).SetCenter(pPosition);
                    }
                    (pDrawImplementation.ListObjectsDrawImpl[0].BrushDefault as SolidBrush).Color = Color.Gray;
                    break;
                case _e_StatusGPSCoords.Actual:
                    if (pPosition != _pPosition)
                    {
                        pPosition = _pPosition;
                        (pDrawImplementation.ListObjectsDrawImpl[0] as CObjectDrawPrimitiveRectangle).SetCenter(pPosition);
                    }
                    (pDrawImplementation.ListObjectsDrawImpl[0].BrushDefault as SolidBrush).Color = Color.Red;
                    break;
                // Reached for None, or for a kept status that is neither Actual nor NoActual. It
                // drops the stored point.
                default:
                    pPosition = null;
                    dtTimeLastCoord = DateTime.MinValue;
                    break;
            }

            // Runs after the switch, so the timestamp always ends as the given time, or MinValue
            // when none is given, even in the None branch.
            if (_dtTime != null)
                this.dtTimeLastCoord = _dtTime.Value;
            else this.dtTimeLastCoord = DateTime.MinValue;

            return eStatusGPSCoords;
        }

        /// <summary>
        /// Turns the text codes from the data source into enums. "2", "3" and "4" map to Dinner,
        /// Repair and Wheel, and any other code, including null, maps to Unknown.
        /// </summary>
        public void SetStatusDriver(string _sStatusDriver, string _sArea, DateTime _dtTimeBeginParking, DateTime _dtTimeNoAreaTime, string _sTypePDAId, string _sPDAStatusId)
        {
            if (_sStatusDriver != null)
                switch (_sStatusDriver)
                {
                    case "2": eStatusDriver = _e_StatusDriver.Dinner;
                        break;
                    case "3": eStatusDriver = _e_StatusDriver.Repair;
                        break;
                    case "4": eStatusDriver = _e_StatusDriver.Wheel;
                        break;
                    default:
                        eStatusDriver = _e_StatusDriver.Unknown;
                        break;
                }
            else
                eStatusDriver = _e_StatusDriver.Unknown;

            // Type "1" is PDA and "2" is Phone. Anything else, including null, is None.
            if (_sTypePDAId != null)
                switch (_sTypePDAId)
                {
                    case "1": eTypePDAId = _e_TypePDAId.PDA;
                        break;
                    case "2": eTypePDAId = _e_TypePDAId.Phone;
                        break;
                    default:
                        eTypePDAId = _e_TypePDAId.None;
                        break;
                }
            else
                eTypePDAId = _e_TypePDAId.None;


            // Null and any non-empty code other than "0" both count as Connected. Only "" gives
            // Unknown, and "0" gives Disconnect.
            if (_sPDAStatusId != null)
                switch (_sPDAStatusId)
                {
                    case "": ePDAStatusId = _e_PDAStatusId.Unknown;
                        break;
                    case "0": ePDAStatusId = _e_PDAStatusId.Disconnect;
                        break;
                    default:
                        ePDAStatusId = _e_PDAStatusId.Connected;
                        break;
                }
            else
                ePDAStatusId = _e_PDAStatusId.Connected;



            // Area and the two times are stored as given, with no null handling.
            sArea = _sArea;
            dtTimeBeginParking = _dtTimeBeginParking;
            dtTimeNoAreaTime = _dtTimeNoAreaTime;
        }

        /// <summary>
        /// Stores the order snapshot in one call. The three address strings are normalised from
        /// null to "", but the organization IDs are stored as given and later read by Length.
        /// </summary>
        public void SetStatusOrder(_e_OrderStatus _eOrderStatus, int _iCallCountSuccess, int _iCallCountUnsuccess, string _sOrganizationSellerID, string _sOrganizationBuyerID, bool _bReadOnly, string _sOrderAdressFrom, string _sOrderAdressTo, string _sLastAdress, CGeoCoordinate _pPointFrom, CGeoCoordinate _pPointTo)
        {
            eOrderStatus = _eOrderStatus;
            iCallCountSuccess = _iCallCountSuccess;
            iCallCountUnsuccess = _iCallCountUnsuccess;
            sOrganizationSellerID = _sOrganizationSellerID;
            sOrganizationBuyerID = _sOrganizationBuyerID;
            bReadOnly = _bReadOnly;
            pPointFrom = _pPointFrom;
            pPointTo = _pPointTo;


            if (_sOrderAdressFrom == null)
                sOrderAdressFrom = "";
            else
                sOrderAdressFrom = _sOrderAdressFrom;

            if (_sOrderAdressTo == null)
                sOrderAdressTo = "";
            else
                sOrderAdressTo = _sOrderAdressTo;

            if (_sLastAdress == null)
                sLastAdress = "";
            else
                sLastAdress = _sLastAdress;
        }

        /// <summary>
        /// Decodes the bytes only while no photo is held. Null bytes, or a call made while a photo
        /// already exists, clear the photo instead of replacing it, so a second call with data
        /// leaves PhotoImage null.
        /// </summary>
        public void SetPhoto(byte[] _bPhoto)
        {
            if (_bPhoto != null && pPhotoImage == null)
            {
                try
                {
                    MemoryStream PhotoStream = new MemoryStream(_bPhoto);
                    // Image.FromStream needs its stream to stay open for the image's lifetime.
                    // Copying into a new Bitmap gives an image that no longer depends on the
                    // stream.
                    using (Image pDecoded = Image.FromStream(PhotoStream))
                        pPhotoImage = new Bitmap(pDecoded);
                    PhotoStream.Close();
                }
                catch
                {
                    // Bytes that do not decode leave no photo and raise no exception.
                    pPhotoImage = null;
                }
            }
            else
                pPhotoImage = null;
        }

        /// <summary>
        /// A larger number means a higher priority. Driver states 1001 to 1003 rank above every
        /// order value, which stay at or below 400.
        /// </summary>
        public int GetPriorityStatus()
        {
            switch (eStatusDriver)
            {
                case _e_StatusDriver.Dinner: 
                    return 1001;
                case _e_StatusDriver.Repair: 
                    return 1002;
                case _e_StatusDriver.Wheel: 
                    return 1003;
                default:
                    // A driver who is idle, closed or cancelled and standing in an area gets 1,
                    // the lowest value this method returns. The same condition selects the parking
                    // icon in GetStatusImage.
                    if (eOrderStatus == _e_OrderStatus.NoOrders || eOrderStatus == _e_OrderStatus.Close || eOrderStatus == _e_OrderStatus.Cancel)
                        if (sArea.Length != 0)
                            return 1;
                    return GetPriorityOrderStatus();
            }
        }

        /// <summary>
        /// Each order state has its own band. For example, SetDriver with iCallCountUnsuccess 2
        /// gives 112, and Waiting with no failed calls and iCallCountSuccess 3 gives 163.
        /// Failed-call counts above the listed cases fall into the last slot of their band.
        /// </summary>
        public int GetPriorityOrderStatus()
        {
            switch (eOrderStatus)
            {
                case _e_OrderStatus.SetDriver:
                    if (iCallCountUnsuccess > 0)
                    {
                        switch (iCallCountUnsuccess)
                        {
                            case 1: return 111;
                            case 2: return 112;
                            default: return 113;
                        }
                    }
                    // Parsed as (seller set and not read-only) or buyer set. For example, seller
                    // "5" with ReadOnly true and an empty buyer gives 121, not 120.
                    if (sOrganizationSellerID.Length != 0 && !bReadOnly || sOrganizationBuyerID.Length != 0)
                        return 120;
                    return 121;
                case _e_OrderStatus.Notice_SetDriver: return 130;
                case _e_OrderStatus.DriverArrive:
                    if (iCallCountUnsuccess > 0)
                    {
                        switch (iCallCountUnsuccess)
                        {
                            case 1: return 141;
                            case 2: return 142;
                            case 3: return 143;
                            case 4: return 144;
                            default: return 145;
                        }
                    }
                    return 146;
                case _e_OrderStatus.Waiting:
                    if (iCallCountUnsuccess > 0)
                    {
                        switch (iCallCountUnsuccess)
                        {
                            case 1: return 151;
                            case 2: return 152;
                            case 3: return 153;
                            case 4: return 154;
                            default: return 155;
                        }
                    }
                    // The success counts 0 and 1 share 161. Any count of 5 or more, and any
                    // negative count, gives 165.
                    switch (iCallCountSuccess)
                    {
                        case 0:
                        case 1: return 161;
                        case 2: return 162;
                        case 3: return 163;
                        case 4: return 164;
                        default: return 165;
                    }
                case _e_OrderStatus.Execute: return 200;
                case _e_OrderStatus.Cancel: return 300;
                case _e_OrderStatus.Accepted: return 400;
                case _e_OrderStatus.Close: return 100;
            }
            // Reached for order states that have no case above, such as NoOrders.
            return 10;
        }

        /// <summary>
        /// Follows the same decision order as GetPriorityStatus, so the icon and the priority
        /// always come from the same branch.
        /// </summary>
        public Image GetStatusImage()
        {
            switch (eStatusDriver)
            {
                case _e_StatusDriver.Dinner: return Resources.staff_status_dinner;
                case _e_StatusDriver.Repair: return Resources.staff_status_repair;
                case _e_StatusDriver.Wheel: return Resources.staff_status_wheel;
                default:
                    if (eOrderStatus == _e_OrderStatus.NoOrders || eOrderStatus == _e_OrderStatus.Close || eOrderStatus == _e_OrderStatus.Cancel)
                        if (sArea.Length != 0)
                            return Resources.parking_stand;
                    return get_OrderStatusImage();
            }
        }

        /// <summary>
        /// Returns null for order states with no case, such as NoOrders.
        /// </summary>
        public Image get_OrderStatusImage()
        {
            Image _iImage = null;

            switch (eOrderStatus)
            {
                case _e_OrderStatus.Accepted: _iImage = Resources.order_add_16x16;
                    break;
                case _e_OrderStatus.SetDriver:
                    if (iCallCountUnsuccess > 0)
                    {
                        switch (iCallCountUnsuccess)
                        {
                            // SetDriver has three failure icons; counts of 3 or more share the
                            // third.
                            case 1: _iImage = Resources.order_status_call_set_driver_neg1;
                                break;
                            case 2: _iImage = Resources.order_status_call_set_driver_neg2;
                                break;
                            default: _iImage = Resources.order_status_call_set_driver_neg3;
                                break;
                        }
                    }
                    else
                        if (sOrganizationSellerID.Length != 0 && !bReadOnly || sOrganizationBuyerID.Length != 0)
                            _iImage = Resources.order_status_set_driver_buy;
                        else _iImage = Resources.order_status_set_driver;
                    break;
                case _e_OrderStatus.Notice_SetDriver: _iImage = Resources.order_status_call_set_driver;
                    break;
                case _e_OrderStatus.DriverArrive:
                    if (iCallCountUnsuccess > 0)
                    {
                        switch (iCallCountUnsuccess)
                        {
                            case 1: _iImage = Resources.order_status_call_driver_arrive_neg1;
                                break;
                            case 2: _iImage = Resources.order_status_call_driver_arrive_neg2;
                                break;
                            case 3: _iImage = Resources.order_status_call_driver_arrive_neg3;
                                break;
                            case 4: _iImage = Resources.order_status_call_driver_arrive_neg4;
                                break;
                            default: _iImage = Resources.order_status_call_driver_arrive_neg5;
                                break;
                        }
                    }
                    else _iImage = Resources.order_status_driver_arrive;
                    break;
                // Waiting reuses the DriverArrive failure icons when calls failed. The break
                // inside the if leaves the switch before the success-count icons are chosen.
                case _e_OrderStatus.Waiting:
                    if (iCallCountUnsuccess > 0)
                    {
                        switch (iCallCountUnsuccess)
                        {
                            case 1: _iImage = Resources.order_status_call_driver_arrive_neg1;
                                break;
                            case 2: _iImage = Resources.order_status_call_driver_arrive_neg2;
                                break;
                            case 3: _iImage = Resources.order_status_call_driver_arrive_neg3;
                                break;
                            case 4: _iImage = Resources.order_status_call_driver_arrive_neg4;
                                break;
                            default: _iImage = Resources.order_status_call_driver_arrive_neg5;
                                break;
                        }
                        break;
                    }
                    switch (iCallCountSuccess)
                    {
                        // Success counts 0 and 1 share the first Waiting icon, just as they share
                        // priority 161.
                        case 0:
                        case 1: _iImage = Resources.order_status_call_driver_arrive;
                            break;
                        case 2: _iImage = Resources.order_status_call_driver_arrive2;
                            break;
                        case 3: _iImage = Resources.order_status_call_driver_arrive3;
                            break;
                        case 4: _iImage = Resources.order_status_call_driver_arrive4;
                            break;
                        default: _iImage = Resources.order_status_call_driver_arrive5;
                            break;
                    }
                    break;
                case _e_OrderStatus.Close: _iImage = Resources.order_status_close;
                    break;
                case _e_OrderStatus.Cancel: _iImage = Resources.order_status_cancel;
                    break;
                case _e_OrderStatus.Execute: _iImage = Resources.order_status_execute;
                    break;
            }
            return _iImage;
        }

        /// <summary>
        /// Compares only the fields that feed priority, icons and caption. Names, position, photo,
        /// order points and azimuth are not compared, so a change in those alone returns false.
        /// </summary>
        public bool IsChangeData(CGPSDriver _pCompDriver)
        {
            if (eStatusDriver != _pCompDriver.eStatusDriver)
                return true;

            if (eOrderStatus != _pCompDriver.eOrderStatus)
                return true;

            if (iCallCountSuccess != _pCompDriver.iCallCountSuccess)
                return true;

            if (iCallCountUnsuccess != _pCompDriver.iCallCountUnsuccess)
                return true;

            if (sArea != _pCompDriver.sArea)
                return true;

            if (eStatusGPSCoords != _pCompDriver.eStatusGPSCoords)
                return true;

            if (ePDAStatusId != _pCompDriver.ePDAStatusId)
                return true;

            if (sOrderAdressFrom != _pCompDriver.sOrderAdressFrom)
                return true;

            if (sOrderAdressTo != _pCompDriver.sOrderAdressTo)
                return true;

            if (sLastAdress != _pCompDriver.sLastAdress)
                return true;

            return false;
        }
        /// <summary>
        /// While the order is being assigned or awaited, the pickup address is shown. During
        /// Execute the destination is shown, and after Close the destination is shown only when no
        /// driver status (dinner, repair, wheel) applies.
        /// </summary>
        public string GetCaptionForDrawing()
        {
            switch (eOrderStatus)
            {
                case _e_OrderStatus.SetDriver:
                case _e_OrderStatus.DriverArrive:
                case _e_OrderStatus.Notice_SetDriver:
                case _e_OrderStatus.Waiting:
                    if (sOrderAdressFrom.Length > 0)
                        return sOrderAdressFrom;
                    break;
                case _e_OrderStatus.Execute:
                    if (sOrderAdressTo.Length > 0)
                        return sOrderAdressTo;
                    break;
                case _e_OrderStatus.Close:
                    if (sOrderAdressTo.Length > 0 && eStatusDriver == _e_StatusDriver.Unknown)
                        return sOrderAdressTo;
                    break;
            }
            // Fallback when the order branch gave no text: the area name, or the last address when
            // the area is empty.
            if (sArea.Length < 1)
                return sLastAdress;
            return sArea;
        }
        #endregion Methods 
    }
}
