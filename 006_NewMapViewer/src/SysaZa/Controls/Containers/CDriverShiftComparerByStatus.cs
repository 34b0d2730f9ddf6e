/*
 * Orders drivers by the value from GetPriorityStatus, then by the same tie-breakers as the area
 * comparer: parking start time, no-area time, office name and callsign. Nulls sort first, and a
 * time equal to DateTime.MinValue counts as unset and sorts before any set time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SelneRio.ObjectImplementation;



namespace SysaZa.Controls.Containers
{
    /// <summary>
    /// Компоратор смен для сортировки списка по статусу.
    /// </summary>
    public class CDriverShiftComparerByStatus : IComparer<CGPSDriver>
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



                // Only this step differs from the area comparer; a lower priority value places the
                // driver earlier.
                r = _p1.GetPriorityStatus().CompareTo(_p2.GetPriorityStatus());

                if (r != 0)
                    return r;
                else
                {
                    // Example: if A has a set parking time and B has MinValue, this branch returns
                    // 1, so B comes before A.
                    if (_p1.TimeBeginParking != DateTime.MinValue)
                    {
                        if (_p2.TimeBeginParking != DateTime.MinValue)
                        {
                            r = _p1.TimeBeginParking.CompareTo(_p2.TimeBeginParking);

                            if (r != 0)
                                return r;
                        }
                        else
                            return 1;
                    }
                    else
                    {
                        // This mirrors the case above: the driver whose parking time is unset goes
                        // first.
                        if (_p2.TimeBeginParking != DateTime.MinValue)
                            return -1;

                        if (_p1.TimeNoAreaTime != DateTime.MinValue)
                        {
                            if (_p2.TimeNoAreaTime != DateTime.MinValue)
                            {
                                // These times are compared only when neither driver has a parking
                                // time and both no-area times are set; equal values fall through
                                // to the names.
                                r = _p1.TimeNoAreaTime.CompareTo(_p2.TimeNoAreaTime);

                                if (r != 0)
                                    return r;
                            }
                            else
                                return 1;
                        }
                        else
                            if (_p2.TimeNoAreaTime != DateTime.MinValue)
                            return -1;
                    };



                    // Names are ranked by length before text, so office "7" precedes office "11";
                    // callsigns follow the same rule once the offices match.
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

                                return r;
                            };
                        };
                    };
                };

            };

        }
    }
}
