/*
 * Orders drivers by Area, then by parking start time, then by no-area time, then by office name
 * and callsign. Null drivers sort first. A time equal to DateTime.MinValue counts as unset, and an
 * unset time sorts before a set one. Each name is compared by its length before its text, so digit
 * names such as "9" and "10" fall in numeric order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SelneRio.ObjectImplementation;



namespace SysaZa.Controls.Containers
{
    /// <summary>
    /// Компоратор смен для сортировки списка по зоне.
    /// </summary>
    public class CDriverShiftComparerByArea : IComparer<CGPSDriver>
    {

        /// <summary>
        /// Returns a negative, zero or positive value as _p1 sorts before, with or after _p2, and
        /// the first step that gives a nonzero result decides.
        /// </summary>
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


                r = _p1.Area.CompareTo(_p2.Area);

                if (r != 0)
                    return r;
                else
                {
                    // When both parking times are set and equal, the no-area times are skipped and
                    // the comparison goes straight to the office name.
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
                        if (_p2.TimeBeginParking != DateTime.MinValue)
                            return -1;

                        // This step is reached only when neither driver has a parking time; if
                        // both no-area times are set, the earlier one comes first.
                        if (_p1.TimeNoAreaTime != DateTime.MinValue)
                        {
                            if (_p2.TimeNoAreaTime != DateTime.MinValue)
                            {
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



                    // Length is compared first: for "12" against "3" the lengths are 2 and 1, so
                    // "3" sorts first, although text order alone would put "12" first.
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
