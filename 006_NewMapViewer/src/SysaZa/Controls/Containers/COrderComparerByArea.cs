/*
 * Sorts orders by their info string first, then by the assigned driver's office name, and finally
 * by the driver's callsign, so orders with the same info string end up grouped together. Each name
 * is compared by length before text, which keeps numeric-looking names in numeric order. A null
 * order sorts before any non-null one. An order with no driver is treated as having empty office
 * and callsign names.
 */
using System;
using System.Collections.Generic;

using SysaZa.Orders;


namespace SysaZa.Controls.Containers
{
    public class COrderComparerByArea : IComparer<SysaZa.Orders.COrder>
    {
        public int Compare(COrder _p1, COrder _p2)
        {
            // Two nulls are equal, and a null on either side sorts first, so swapping the
            // arguments flips the sign of the result.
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

                    string sP1_sInfoString = "";
                    // A null info string becomes empty, so CompareTo is never called on null and
                    // two orders that both lack it tie here and fall through to the driver keys.
                    if (_p1.sInfoString != null)
                    {
                        sP1_sInfoString = _p1.sInfoString;
                    }

                    string sP2_sInfoString = "";
                    if (_p2.sInfoString != null)
                    {
                        sP2_sInfoString = _p2.sInfoString;
                    }

                    nResult = sP1_sInfoString.CompareTo(sP2_sInfoString);
                    if (nResult != 0)
                    {
                        return nResult;
                    }

                    string sP1_OfficeName = "";
                    // With no driver the office name stays empty, and its zero length puts such
                    // orders before those whose driver has a non-empty office name.
                    if (_p1.DriverForOrder != null)
                    {
                        sP1_OfficeName = _p1.DriverForOrder.OfficeName;
                    }
                    string sP2_OfficeName = "";
                    if (_p2.DriverForOrder != null)
                    {
                        sP2_OfficeName = _p2.DriverForOrder.OfficeName;
                    }
                    
                    // Length is compared before text: for example "9" (length 1) sorts before "10"
                    // (length 2), whereas a plain text comparison would put "10" first.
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

                    // This is the last key, so its result is returned even when it is zero,
                    // meaning orders that match on every key compare as equal.
                    nResult = sP1_CallsignName.CompareTo(sP2_CallsignName);
                    return nResult;
                }
            }
        }
    }
}
