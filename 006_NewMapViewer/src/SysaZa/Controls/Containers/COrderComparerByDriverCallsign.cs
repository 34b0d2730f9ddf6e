/*
 * Sorts orders by the assigned driver's office name and then by the driver's callsign, comparing
 * each name first by length and then by culture-sensitive text so that "A9" sorts before "A10". A
 * null order goes before any non-null one. An order without a driver is treated as having empty
 * names, so it lands ahead of orders whose driver has non-empty ones.
 */
using System;
using System.Collections.Generic;

using SysaZa.Orders;


namespace SysaZa.Controls.Containers
{
    public class COrderComparerByDriverCallsign : IComparer<SysaZa.Orders.COrder>
    {
        public int Compare(COrder _p1, COrder _p2)
        {
            // Two nulls are equal, and a null on either side sorts first, which keeps the result
            // antisymmetric.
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

                    // Trace: comparing office "7" with "12" gives lengths 1 and 2, so the method
                    // returns a negative value before the text is checked; only names of equal
                    // length reach the text comparison.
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

                    // This is the final tie-breaker; a zero here means this comparer cannot tell
                    // the two orders apart.
                    nResult = sP1_CallsignName.CompareTo(sP2_CallsignName);
                    return nResult;
                }
            }
        }
    }
}
