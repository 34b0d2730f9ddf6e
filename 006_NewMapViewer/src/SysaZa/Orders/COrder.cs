/*
 * Models one order: its ID, assigned driver, service and picture type, status, info text, and
 * pickup and destination buildings. When SetAdresses is called, the buildings are looked up by ID
 * on the map passed to the first constructor, and PointFrom and PointTo return their centres.
 * IsChangeData compares this order with another copy field by field, CompareTo sorts orders by ID,
 * and two lookup methods turn the picture type into a resource image and the status into Russian
 * display text.
 */
using System;


using System.Drawing;
using System.Windows.Forms;

using SelneRio;
using SelneRio.AddressList;
using SelneRio.CoordinateScale;
using SelneRio.MathLibrary;
using SelneRio.ObjectImplementation;

using SysaZa.Properties;

namespace SysaZa.Orders
{
    // один заказ
    public class COrder : IComparable
    {
        private _e_OrderStatus eStatus = _e_OrderStatus.Unknown;
        /// <summary>
        /// Backs OrderStatus; both constructors set it and IsChangeData compares it.
        /// </summary>
        private _e_OrderStatus eOrderStatus = _e_OrderStatus.Unknown;

        /// <summary>
        /// Set only by the constructors, since ID has no setter; CompareTo sorts by this value.
        /// </summary>
        string sID;

        // данные водителя
        private CGPSDriver pDriverForOrder;

        // инфострока о заказе
        public string sInfoString = "";

        // является ли объект найденным в течение последней загрузки заказов
        public bool bIsFoundInList = false;

        /// <summary>
        /// A plain flag that takes no part in IsChangeData.
        /// </summary>
        private bool bExpandCard;
        private _e_ServiceType eServiceType;
        private _e_ServiceImageType eServiceImageType;
        

        private CAdressBuilding pBuildingFrom;
        private CAdressBuilding pBuildingTo;

        /// <summary>
        /// Needed by SetAdresses; the six-argument constructor leaves it null, and then addresses
        /// are never resolved.
        /// </summary>
        private CMap pCurMap;

        #region PROPERTY
        public string ID
        {
            get
            {
                return sID;
            }
        }
        public CGPSDriver DriverForOrder
        {
            get { return pDriverForOrder; }
            set { pDriverForOrder = value; }
        }

        public bool ExpandCard
        {
            get
            {
                return bExpandCard;
            }
            set
            {
                bExpandCard = value;
            }
        }
        public _e_ServiceType ServiceType
        {
            get
            {
                return eServiceType;
            }
            set
            {
                eServiceType = value;
            }
        }
        public _e_ServiceImageType ServiceImageType
        {
            get
            {
                return eServiceImageType;
            }
            set
            {
                eServiceImageType = value;
            }
        }
        public _e_OrderStatus OrderStatus 
        {
            get
            {
                return eOrderStatus;
            }
            set
            {
                eOrderStatus = value;
            }
        }
        /// <summary>
        /// Null when no pickup building is set or it has no building geometry; otherwise the centre
        /// returned by GetCenter.
        /// </summary>
        public CLocalCoordinate PointFrom
        {
            get
            {
                if (pBuildingFrom == null)
                {
                    return null;
                }

                if (pBuildingFrom.Building == null)
                {
                    return null;
                }

                return pBuildingFrom.Building.GetCenter();
            }
        }
        /// <summary>
        /// Same rules as PointFrom, applied to the destination.
        /// </summary>
        public CLocalCoordinate PointTo
        {
            get
            {
                if (pBuildingTo == null)
                {
                    return null;
                }

                if (pBuildingTo.Building == null)
                {
                    return null;
                }

                return pBuildingTo.Building.GetCenter();
            }
        }

        public CAdressBuilding BuildingFrom
        {
            get { return pBuildingFrom; }
        }
        public CAdressBuilding BuildingTo
        {
            get { return pBuildingTo; }
        }
        #endregion

        /// <summary>
        /// Null info text is stored as empty, so IsChangeData compares empty against empty instead
        /// of against null.
        /// </summary>
        public COrder
        (string _sID,
         CGPSDriver _pDriverForOrder,
         _e_ServiceType _eServiceType,
         _e_ServiceImageType _eServiceImageType,
         _e_OrderStatus _eOrderStatus,
         string _sInfoString,
         CMap _pCurMap)
        {
            // задаем данные
            sID = _sID;

            eServiceType = _eServiceType;
            eServiceImageType = _eServiceImageType;
            eOrderStatus = _eOrderStatus;


            // задаем данные водителя
            pDriverForOrder = _pDriverForOrder;

            // задаем инфо-строку
            sInfoString = _sInfoString;
            if (sInfoString == null)
            {
                sInfoString = "";
            }

            pCurMap = _pCurMap;
        }
        
        /// <summary>
        /// Leaves pCurMap null, so SetAdresses on such an order clears both buildings and stops.
        /// </summary>
        public COrder
        (string _sID,
         CGPSDriver _pDriverForOrder,
         _e_ServiceType _eServiceType,
         _e_ServiceImageType _eServiceImageType,
         _e_OrderStatus _eOrderStatus,
         string _sInfoString)
        {
            // задаем данные
            sID = _sID;

            // задаем данные водителя
            this.pDriverForOrder = _pDriverForOrder;

            eServiceType = _eServiceType;
            eServiceImageType = _eServiceImageType;
            eOrderStatus = _eOrderStatus;

            // задаем инфо-строку
            this.sInfoString = _sInfoString;
            if (this.sInfoString == null)
            {
                this.sInfoString = "";
            }
        }

        /// <summary>
        /// Проверяет, изменились ли данные при переносе информации из pOrder
        /// </summary>
        /// <param name="_pOrder"></param>
        /// <returns></returns>
        public bool IsChangeData(COrder _pOrder)
        {
            // ChangeDriver

            if (pDriverForOrder == null)
            {
                // _pOrder must not be null, because its members are read without a check. A driver
                // on only one side counts as a change; when both sides have one, the details are
                // compared further down.
                if (_pOrder.DriverForOrder != null)
                {
                    return true;
                }
            }
            else
            {
                if (_pOrder.DriverForOrder == null)
                {
                    return true;
                }
            }

            // Status, picture type and service type are compared as enum values.
            if (eOrderStatus != _pOrder.eOrderStatus)
            {
                return true;
            }
            if (eServiceImageType != _pOrder.eServiceImageType)
            {
                return true;
            }
            if (eServiceType != _pOrder.eServiceType)
            {
                return true;
            }

            // At this point a non-null own driver means the other driver is non-null too, because
            // the checks above would have returned otherwise.
            if (pDriverForOrder != null && pDriverForOrder.IsChangeData(_pOrder.pDriverForOrder))
            {
                return true;
            }
            // string != compares contents, not references.
            if (sInfoString != _pOrder.sInfoString)
            {
                return true;
            }

            if (pBuildingFrom == null)
            {
                if (_pOrder.pBuildingFrom != null)
                {
                    return true;
                }
            }
            else
            {
                // Building equality is decided by CAdressBuilding.CompareTo returning 0.
                if (pBuildingFrom.CompareTo(_pOrder.pBuildingFrom) != 0)
                {
                    return true;
                }
            }

            if (pBuildingTo == null)
            {
                if (_pOrder.pBuildingTo != null)
                {
                    return true;
                }
            }
            else
            {
                if (pBuildingTo.CompareTo(_pOrder.pBuildingTo) != 0)
                {
                    return true;
                }
            }



            // Nothing differs. ID, ExpandCard, bIsFoundInList and pCurMap are never compared, so
            // two orders with different IDs can still count as unchanged.
            return false;
        }

        /// <summary>
        /// Picks the picture for eServiceImageType. Taxi_PlusTime reuses the plain taxi image, and
        /// any value not listed falls through to a null return, so callers have to handle a missing
        /// image.
        /// </summary>
        public Image GetImageServiceType()
        {
            switch (eServiceImageType)
            {
                case _e_ServiceImageType.Taxi:
                    return Resources.service_taxi;
                case _e_ServiceImageType.Taxi_Preliminary:
                    return Resources.service_taxi_time;
                case _e_ServiceImageType.Taxi_PlusTime:
                    return Resources.service_taxi;
                case _e_ServiceImageType.Evacuater:
                    return Resources.service_evac;
                case _e_ServiceImageType.Evacuater_Advance:
                    return Resources.service_evac_time;
                case _e_ServiceImageType.Cargo:
                    return Resources.service_cargo;
                case _e_ServiceImageType.Cargo_Advance:
                    return Resources.service_cargo_time;
                case _e_ServiceImageType.Passanger:
                    return Resources.service_passanger;
                case _e_ServiceImageType.Passanger_Advance:
                    return Resources.service_passanger_time;
                case _e_ServiceImageType.tmp_Office:
                    return Resources.service_t_office;
                case _e_ServiceImageType.tmp_Premises:
                    return Resources.service_t_premises;
                case _e_ServiceImageType.tmp_Turizm:
                    return Resources.service_t_turizm;
                case _e_ServiceImageType.Taxi_Econom:
                    return Resources.service_econom;
                case _e_ServiceImageType.Taxi_Econom_Advance:
                    return Resources.service_econom_time;
                case _e_ServiceImageType.Taxi_Vip:
                    return Resources.service_VIP;
                case _e_ServiceImageType.Taxi_Vip_Advance:
                    return Resources.service_VIP_time;
                case _e_ServiceImageType.AdvertAction:
                    return Resources.service_AdvertAction;
                case _e_ServiceImageType.AdvertAction_Advance:
                    return Resources.service_AdvertAction_time;
                case _e_ServiceImageType.Bucket:
                    return Resources.service_bucket;
                case _e_ServiceImageType.Bucket_Advance:
                    return Resources.service_bucket_time;
                case _e_ServiceImageType.Three:
                    return Resources.service_three;
                case _e_ServiceImageType.Three_Advance:
                    return Resources.service_three_time;
                case _e_ServiceImageType.Two:
                    return Resources.service_two1;
                case _e_ServiceImageType.Two_Advance:
                    return Resources.service_two_time1;
                case _e_ServiceImageType.Deshevoe:
                    return Resources.service_deshevoe;
                case _e_ServiceImageType.Deshevoe_Advance:
                    return Resources.service_deshevoe_time;
                default:
                    break;
            }

            return null;
        }

        /// <summary>
        /// Static lookup from status to Russian display text; a value outside the listed cases
        /// gives an empty string, not null.
        /// </summary>
        public static string GetStringStatusOrder(_e_OrderStatus _eOrderStatus)
        {
            switch (_eOrderStatus)
            {
                case _e_OrderStatus.Unknown:
                    return "Не определено";
                case _e_OrderStatus.None:
                    return "Нулевое состояние заказа";
                case _e_OrderStatus.Accepted:
                    return "Заказ принят";
                case _e_OrderStatus.SetDriver:
                    return "Водитель назначен";
                case _e_OrderStatus.DriverArrive:
                    return "Водитель на месте";
                case _e_OrderStatus.Notice_SetDriver:
                    return "Уведомление. Водитель назначен";
                case _e_OrderStatus.SetCallsign:
                    return "Позывной назначен";
                case _e_OrderStatus.Waiting:
                    return "Успешно отзвонились. Водитель ожидает клиентов";
                case _e_OrderStatus.Execute:
                    return "Заказ выполняется";
                case _e_OrderStatus.Sold:
                    return "Заказ продан";
                case _e_OrderStatus.Accepted_ToBuy:
                    return "Пришел для покупки";
                case _e_OrderStatus.Accepted_ToSale:
                    return "Ушел в продажу";
                case _e_OrderStatus.Accepted_Advance:
                    return "Предварительный заказ принят";
                case _e_OrderStatus.SoldCancel:
                    return "Проданный заказ отменен";
                case _e_OrderStatus.Cancel:
                    return "Заказ отменен";
                case _e_OrderStatus.Close:
                    return "Закрыт";
                default:
                    break;
            }

            return "";
        }

        public void SetAdresses(string _sIDFrom, string _sIDTo)
        {
            // Cleared first, so with no map the order ends up with no buildings instead of keeping
            // ones from an earlier call.
            pBuildingFrom = null;
            pBuildingTo = null;

            if (pCurMap == null)
            {
                return;
            }

            // Each ID is looked up separately on the map given at construction.
            pBuildingFrom = pCurMap.FindAdressByID(_sIDFrom);
            pBuildingTo = pCurMap.FindAdressByID(_sIDTo);
        }

        #region IComparable Members

        /// <summary>
        /// Nulls sort first: any order compares greater than null, and an order with a null ID
        /// compares less than one that has an ID and equal to another order with a null ID.
        /// </summary>
        public int CompareTo(COrder _pOrder)
        {
            if (_pOrder == null)
            {
                return 1;
            }

            if (sID == null)
            {
                if (_pOrder.sID == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            if (_pOrder.sID == null)
            {
                return 1;
            }

            // Shorter IDs sort first, so numeric IDs come out in numeric order: "9" against "10"
            // compares lengths 1 and 2 and gives -1, while plain string order would put "10"
            // first.
            int iCMPRes = sID.Length.CompareTo(_pOrder.sID.Length);

            if (iCMPRes != 0)
            {
                return iCMPRes;
            }

            // IDs of equal length fall back to string.CompareTo, which is culture-sensitive; "12"
            // against "15" gives a negative result.
            return sID.CompareTo(_pOrder.sID);
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// An object that is not a COrder fails the cast and is treated like null, so it compares
        /// as 1; a null obj also gives 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            COrder pOrder = null;
            try
            {
                pOrder = (COrder)obj;
            }
            catch
            {
                pOrder = null;
            }

            return this.CompareTo(pOrder);
        }

        #endregion
    }
}
