/*
 * Orders drivers by office name and then by callsign, comparing each name's length before its
 * text, so "9" sorts before "10". Null drivers sort before any driver, and two nulls count as
 * equal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SelneRio.ObjectImplementation;



namespace SysaZa.Controls.Containers
{
    /// <summary>
    /// Компоратор смен для сортировки списка по номеру машины.
    /// </summary>
    public class CDriverShiftComparerByCallsign : IComparer<CGPSDriver>
    {

        public int Compare(CGPSDriver _p1, CGPSDriver _p2)
        {
            if (_p1 == null)
            {
                if (_p2 == null)
                    return 0;
                else
                    return -1;
            }
            else
            {

                if (_p2 == null)
                    return 1;


                int r;


                // A difference in length decides on its own, whatever the characters are; only
                // names of equal length fall through to the text comparison.
                r = _p1.OfficeName.Length.CompareTo(_p2.OfficeName.Length);

                if (r != 0)
                    return r;
                else
                {
                    r = _p1.OfficeName.CompareTo(_p2.OfficeName);

                    if (r != 0)
                        return r;
                    else
                    {
                        r = _p1.CallsignName.Length.CompareTo(_p2.CallsignName.Length);

                        if (r != 0)
                            return r;
                        else
                        {
                            r = _p1.CallsignName.CompareTo(_p2.CallsignName);

                            // Zero here means both drivers have the same office and callsign, so
                            // an unstable sort such as List.Sort may leave them in either order.
                            return r;                       
                        };
                    };
                };

            };

        }
    }
}
