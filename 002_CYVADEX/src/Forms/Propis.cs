/*
 * Spells out a 64-bit integer in Russian words by splitting it into trillions, billions, millions,
 * thousands and a final group below a thousand. All working state lives in static fields shared by
 * every call: Value holds what is left to spell, ValueTemp holds the group being spelled, bMale
 * picks the gender of one and two, and sResult collects the words. ToString resets this state and
 * calls NumMult for each scale from largest to smallest, and Num00 spells each group through
 * Num100, Num10 and Num.
 */
using System;

namespace CYVADEX.Forms
{
    static class Propis
    {
        private static Int64 ValueTemp;
        private static Int64 Value;
        private static bool bMale = true;
        private static string sResult = "";

        /// <summary>
        /// Appends the word for 1 to 19 and nothing for any other value, so a zero units digit adds
        /// no word.
        /// </summary>
        static private void Num(Int64 _iNumber)
        {
            if ((_iNumber < 1) || (_iNumber > 19))
                return;
            switch (_iNumber)
            {
                case 1: { sResult += ((bMale) ? "один " : "одна "); break; }
                case 2: { sResult += ((bMale) ? "два " : "две "); break; }
                case 3: { sResult += "три "; break; }
                case 4: { sResult += "четыре "; break; }
                case 5: { sResult += "пять "; break; }
                case 6: { sResult += "шесть "; break; }
                case 7: { sResult += "семь "; break; }
                case 8: { sResult += "восемь "; break; }
                case 9: { sResult += "девять "; break; }
                case 10: { sResult += "десять "; break; }
                case 11: { sResult += "одиннадцать "; break; }
                case 12: { sResult += "двенадцать "; break; }
                case 13: { sResult += "тринадцать "; break; }
                case 14: { sResult += "четырнадцать "; break; }
                case 15: { sResult += "пятнадцать "; break; }
                case 16: { sResult += "шестнадцать "; break; }
                case 17: { sResult += "семнадцать "; break; }
                case 18: { sResult += "восемнадцать "; break; }
                case 19: { sResult += "девятнадцать "; break; }
            }
        }
        static private void Num10(Int64 _iNumber)
        {
            if ((_iNumber < 2) || (_iNumber > 9))
                return;
            switch (_iNumber)
            {
                case 2: { sResult += "двадцать "; break; }
                case 3: { sResult += "тридцать "; break; }
                case 4: { sResult += "сорок "; break; }
                case 5: { sResult += "пятьдесят "; break; }
                case 6: { sResult += "шестьдесят "; break; }
                case 7: { sResult += "семьдесят "; break; }
                case 8: { sResult += "восемьдесят "; break; }
                case 9: { sResult += "девяносто "; break; }
            }
        }

        static private void Num100(Int64 _iNumber)
        {
            if ((_iNumber < 1) || (_iNumber > 9))
                return;
            switch (_iNumber)
            {
                case 1: { sResult += "сто "; break; }
                case 2: { sResult += "двести "; break; }
                case 3: { sResult += "триста "; break; }
                case 4: { sResult += "четыреста "; break; }
                case 5: { sResult += "пятьсот "; break; }
                case 6: { sResult += "шестьсот "; break; }
                case 7: { sResult += "семьсот "; break; }
                case 8: { sResult += "восемьсот "; break; }
                case 9: { sResult += "девятьсот "; break; }
            }
        }
        /// <summary>
        /// Spells ValueTemp as hundreds, then tens and units. It leaves ValueTemp holding the value
        /// that decides the word ending: the last two digits when they are below 20, otherwise the
        /// last digit. For 345 it writes триста, сорок, пять and leaves 5; for 312 it writes
        /// триста, двенадцать and leaves 12.
        /// </summary>
        static private void Num00()
        {
            Num100((Int64)Math.Floor((double)((double)ValueTemp / 100)));
            Math.DivRem(ValueTemp, 100, out ValueTemp);

            if (ValueTemp < 20)
            {
                Num(ValueTemp); return;
            }
            Num10((Int64)Math.Floor((double)((double)ValueTemp / 10)));

            Math.DivRem(ValueTemp, 10, out ValueTemp);
            Num(ValueTemp);
        }
        private static void NumMult(Int64 _mult, string s1, string s2, string s3)
        {
            Int64 tmp;
            if (Value < _mult) return;
            ValueTemp = (Int64)Math.Floor((double)((double)Value / (double)_mult));
            // tmp keeps the group count because Num00 overwrites ValueTemp, and the count is still
            // needed to subtract the group from Value.
            tmp = ValueTemp;
            Num00();
            // The ending follows Russian counting: 1 takes the singular, 2 to 4 take the second
            // form, and every other value takes the plural, including the 11 to 14 that Num00 can
            // leave. For 21000 the group 21 is spelled двадцать одна, which leaves 1 and gives
            // тысяча.
            if (ValueTemp == 1)
            {
                sResult += s1;
            }
            else if ((ValueTemp > 1) && (ValueTemp < 5))
            {
                sResult += s2;
            }
            else
            { sResult += s3; }
            Value -= _mult * tmp;
        }
        public static string ToString(Int64 _iValue)
        {
            Value = _iValue;
            // Zero returns ноль with no trailing space; every other result ends with the space
            // after its last word.
            if (Value == 0)
            { sResult = "ноль"; return sResult; }
            sResult = "";
            bMale = true;
            NumMult(1000000000000, "триллион ", "триллиона ", "триллионов ");
            NumMult(1000000000, "миллиард ", "миллиарда ", "миллиардов ");
            NumMult(1000000, "миллион ", "миллиона ", "миллионов ");
            // Thousands are feminine, so one and two become одна and две for this group only, and
            // masculine is restored before the final group.
            bMale = false;
            NumMult(1000, "тысяча ", "тысячи ", "тысяч ");
            bMale = true;
            ValueTemp = Value;
            Num00();
            return sResult;
        }
    }
}
