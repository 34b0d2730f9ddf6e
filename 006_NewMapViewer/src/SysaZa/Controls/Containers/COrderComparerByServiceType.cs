/*
 * Sorts orders by their ServiceImageType value first, then by the assigned driver's office name
 * and callsign, comparing each name by length before text. The service type is read from the order
 * itself, so it is compared even when no driver is set. A null order sorts before any non-null
 * one.
 */
using System;
using System.Collections.Generic;

using SysaZa.Orders;


namespace SysaZa.Controls.Containers
{
    public class COrderComparerByServiceType : IComparer<SysaZa.Orders.COrder>
    {
        public int Compare(COrder _p1, COrder _p2)
        {
            // Two nulls are equal, and a null on either side sorts first.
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
                    int nResult = 0;

                    // This uses the type's own CompareTo. Any non-zero result decides the order,
                    // and the driver fields are then never read.
                    nResult = _p1.ServiceImageType.CompareTo(_p2.ServiceImageType);
                    if (nResult != 0)
                    {
                        return nResult;
                    }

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

                    // Length is compared first: office "5" (length 1) precedes "11" (length 2). A
                    // missing driver gives length 0, which sorts before any non-empty office name.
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

                    nResult = sP1_CallsignName.Length.CompareTo(sP2_CallsignName.Length);
                    if (nResult != 0)
                    {
                        return nResult;
                    }

                    // This is the final key; its result is returned even when it is zero, so
                    // orders matching on all keys compare as equal.
                    nResult = sP1_CallsignName.CompareTo(sP2_CallsignName);
                    return nResult;
                }
            }
        }
    }
}
