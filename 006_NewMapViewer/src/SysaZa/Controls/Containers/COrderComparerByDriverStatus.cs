/*
 * Sorts orders in ascending order of a priority number taken from each order's driver, then breaks
 * ties by the driver's office name and then by callsign, comparing each name by length and then by
 * text. An order without a driver gets the fixed fallback priority and empty names. A null order
 * sorts before any non-null one.
 */
using System;
using System.Collections.Generic;

using SysaZa.Orders;


namespace SysaZa.Controls.Containers
{
    public class COrderComparerByDriverStatus : IComparer<SysaZa.Orders.COrder>
    {
        /// <summary>
        /// This is the fallback priority for orders with no driver. With the ascending comparison,
        /// such orders go before drivers whose priority is above -100 and tie with drivers whose
        /// priority equals it.
        /// </summary>
        private const int _PRIORITY_ORDER_STATUS_OTHER = -100;

        public int Compare(COrder _p1, COrder _p2)
        {
            // Two nulls are equal, and a lone null on either side sorts first.
            if (_p1 == null)
            {
                if (_p2 == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if (_p2 == null)
                {
                    return 1;
                }
                else
                {
                    int nP1_Status = _PRIORITY_ORDER_STATUS_OTHER;
                    if (_p1.DriverForOrder != null)
                    {
                        nP1_Status = _p1.DriverForOrder.GetPriorityOrderStatus();
                    }
                    int nP2_Status = _PRIORITY_ORDER_STATUS_OTHER;
                    if (_p2.DriverForOrder != null)
                    {
                        nP2_Status = _p2.DriverForOrder.GetPriorityOrderStatus();
                    }

                    // The comparison is ascending: for example, priorities 2 and 5 give a negative
                    // result, so the order with 2 comes first. Equal priorities fall through to
                    // the name keys.
                    int nResult = nP1_Status.CompareTo(nP2_Status);
                    if (nResult != 0)
                    {
                        return nResult;
                    }

                    // The office name stays empty when there is no driver. Two orders that both
                    // lack a driver also share the fallback priority, so they compare as equal on
                    // every key.
                    string sP1_OfficeName = "";
                    if (_p1.DriverForOrder != null)
                    {
                        sP1_OfficeName = _p1.DriverForOrder.OfficeName;
                    }
                    string sP2_OfficeName = "";
                    if (_p2.DriverForOrder != null)
                    {
                        sP2_OfficeName = _p2.DriverForOrder.OfficeName;
                    }

                    nResult = sP1_OfficeName.Length.CompareTo(sP2_OfficeName.Length);
                    if (nResult != 0)
                    {
                        return nResult;
                    }
                    nResult = sP1_OfficeName.CompareTo(sP2_OfficeName);
                    if (nResult != 0)
                    {
                        return nResult;
                    }

                    string sP1_CallsignName = "";
                    if (_p1.DriverForOrder != null)
                    {
                        sP1_CallsignName = _p1.DriverForOrder.CallsignName;
                    }

                    string sP2_CallsignName = "";
                    if (_p2.DriverForOrder != null)
                    {
                        sP2_CallsignName = _p2.DriverForOrder.CallsignName;
                    }

                    // Length comes before text, so callsign "8" (length 1) precedes "15" (length
                    // 2) even though the text "15" would sort first.
                    nResult = sP1_CallsignName.Length.CompareTo(sP2_CallsignName.Length);
                    if (nResult != 0)
                    {
                        return nResult;
                    }

                    // This is the last key, and its value is returned as is, including zero for a
                    // full tie.
                    nResult = sP1_CallsignName.CompareTo(sP2_CallsignName);
                    return nResult;
                }
            }
        }
    }
}
