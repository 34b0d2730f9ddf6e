/*
 * Orders pairs lexicographically: Elem1 decides unless it ties, then Elem2 decides, and results
 * are normalised to -1, 0 or 1. The comparison operators all call par1.CompareTo, so par1 must be
 * non-null. A null par2 makes par1 the greater. Equals and GetHashCode keep the reference identity
 * inherited from object, while == and != go through CompareTo.
 */
using System;

namespace SelneRio.TransportNet
{
    public class COrdererPair<TypeElem> : IComparable where TypeElem : IComparable
    {
        private TypeElem tElem1;
        private TypeElem tElem2;

        public TypeElem Elem1 { get { return tElem1; } }
        public TypeElem Elem2 { get { return tElem2; } }
        public COrdererPair(TypeElem _tElem1, TypeElem _tElem2)
        {
            tElem1 = _tElem1;
            tElem2 = _tElem2;
        }
        /// <summary>
        /// Example: (1, 5) against (1, 7) ties on Elem1 and returns -1 from Elem2; (2, 0) against
        /// (1, 9) returns 1 without looking at Elem2.
        /// </summary>
        public int CompareTo(object _oCompare)
        {
            if (_oCompare == null)
            {
                return 1;
            }
            // Any exception inside, such as a failed cast when the argument is not a pair of the
            // same type, makes this pair rank greater.
            try
            {
                COrdererPair<TypeElem> pPairElems = (COrdererPair<TypeElem>)_oCompare;
                int iResCompare1 = tElem1.CompareTo(pPairElems.tElem1);
                if (iResCompare1 < 0)
                {
                    return -1;
                }
                if (iResCompare1 > 0)
                {
                    return 1;
                }
                int iResCompare2 = tElem2.CompareTo(pPairElems.tElem2);
                if (iResCompare2 < 0)
                {
                    return -1;
                }
                if (iResCompare2 > 0)
                {
                    return 1;
                }
                return 0;
            }
            catch
            {
                return 1;
            }
        }
        /// <summary>
        /// Reference equality, so two distinct pairs with equal elements are == but not Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public static bool operator <(COrdererPair<TypeElem> par1, COrdererPair<TypeElem> par2)
        {
            if (par1.CompareTo(par2) < 0)
            {
                return true;
            }
            return false;
        }
        public static bool operator >(COrdererPair<TypeElem> par1, COrdererPair<TypeElem> par2)
        {
            if (par1.CompareTo(par2) > 0)
            {
                return true;
            }
            return false;
        }
        public static bool operator ==(COrdererPair<TypeElem> par1, COrdererPair<TypeElem> par2)
        {
            if (par1.CompareTo(par2) == 0)
            {
                return true;
            }
            return false;
        }
        public static bool operator !=(COrdererPair<TypeElem> par1, COrdererPair<TypeElem> par2)
        {
            if (par1.CompareTo(par2) == 0)
            {
                return false;
            }
            return true;
        }
        public static bool operator <=(COrdererPair<TypeElem> par1, COrdererPair<TypeElem> par2)
        {
            if (par1.CompareTo(par2) <= 0)
            {
                return true;
            }
            return false;
        }
        public static bool operator >=(COrdererPair<TypeElem> par1, COrdererPair<TypeElem> par2)
        {
            if (par1.CompareTo(par2) >= 0)
            {
                return true;
            }
            return false;
        }
    }
}
