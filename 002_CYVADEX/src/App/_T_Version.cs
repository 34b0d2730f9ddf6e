/*
 * Parses dotted numeric version strings such as "1.2.3" into an array of integer parts and
 * compares versions part by part. The string constructor makes two passes over the trimmed text:
 * the first checks every part and counts them into iDimension, and the second sizes iVersion and
 * fills it. FromVMM builds a three-part version directly. Equality, hashing and the ordering
 * operators read only iDimension and iVersion, so two versions are equal only when they have the
 * same number of parts with the same values, and 1.2 differs from 1.2.0.
 */
using System;

namespace CYVADEX.App {

public class _T_Version {
      /*******************************************************************************
      * Variables
      *******************************************************************************/
      private int      iDimension;
      /// <summary>
      /// Holds the numeric parts in written order, one per dot-separated segment, and its length
      /// matches iDimension after construction.
      /// </summary>
      private int[]    iVersion;
      private bool     bDisposed;

      /*******************************************************************************
      * Konstruktor
      *******************************************************************************/
      public _T_Version(string _sVersion) {
        if(_sVersion == null || _sVersion.Trim().Length == 0) throw new System.Exception("_T_Version(string)[Incorrect format version (blank)]");
        string sData = _sVersion.Trim(), sPart = ""; int iSeparator = 0;
        // Spocitame dimenzi verze
        while(true) {
          // Each pass takes the text before the first dot and removes it together with the dot, so
          // "1.2.3" leaves "2.3" and then "3"; a part with no dot is the last one and ends the
          // loop.
          iSeparator = sData.IndexOf('.');
          if(iSeparator < 0) {
            try {
              // Convert.ToInt32 rejects an empty remainder, so a trailing dot as in "1." fails
              // here. It accepts a sign and surrounding whitespace, and a part too large for an
              // int is reported as illegal characters as well.
              Convert.ToInt32(sData);
            } catch {
              throw new System.Exception("_T_Version(string)[Incorrect format version (illegal characters)]");
            }
            iDimension++; break;
          }
          sPart = sData.Substring(0,iSeparator);
          try {
            // An empty middle part, as in "1..2", fails here because the text before the dot is
            // empty.
            Convert.ToInt32(sPart);
          } catch {
            throw new System.Exception("_T_Version(string)[Incorrect format version (illegal characters)]");
          }
          sData = sData.Remove(0,sPart.Length+1);
          iDimension++;
        }
        if(iDimension == 0) throw new System.Exception("_T_Version(string)[Incorrect format version (dimension is equal to zero)]");
        iVersion = new int[iDimension];
        // Jednotlive casti verze
        sData = _sVersion.Trim();
        try {
          for(int i=0; i<iDimension; i++) {
            iSeparator = sData.IndexOf('.');
            // The last part has no dot after it, so the whole remainder is taken.
            if(iSeparator < 0) sPart = sData; else {
              sPart = sData.Substring(0,iSeparator);
              sData = sData.Remove(0,sPart.Length+1);
            }
            iVersion[i] = Convert.ToInt32(sPart);
          }
        } catch(System.Exception ex) {
          throw new System.Exception("_T_Version(string)[Internal error ("+ex.Message+")]");
        }
      }
      /*******************************************************************************
      * Konstruktor
      *******************************************************************************/
      private _T_Version(int _iVersion, int _iMajor, int _iMinor) {
        iDimension = 3;
        // Parts are stored as given, with no range check.
        iVersion = new int[iDimension]; iVersion[0] = _iVersion; iVersion[1] = _iMajor; iVersion[2] = _iMinor;
      }
      /*******************************************************************************
      * Konstruktor
      *******************************************************************************/
      public static _T_Version FromVMM(int _iVersion, int _iMajor, int _iMinor) {
        return new _T_Version(_iVersion,_iMajor,_iMinor);
      }
      /*******************************************************************************
      * Evaluate object equals
      * @return true - equals, false - not equals
      *******************************************************************************/
      public override bool Equals(Object obj) {
        if((object)this == obj) return true; if(obj == null) return false;
        // Different part counts are never equal, so 1.2 and 1.2.0 compare unequal even though the
        // extra part is zero.
        if(iDimension == ((_T_Version)obj).iDimension) {
          for(int i=0; i<iDimension; i++) {
            if(iVersion[i] != ((_T_Version)obj).iVersion[i]) return false;
          }
          return true;
        } else return false;
      }
      /*******************************************************************************
      * Operator ==
      *******************************************************************************/
      public static bool operator == (_T_Version _obj1, _T_Version _obj2) {
        // The casts to object make these checks compare references, so they do not call this
        // operator again. Two nulls are equal, and null never equals a version.
        if((object)_obj1 == (object)_obj2) return true;
        if((object)_obj1 == null || (object)_obj2 == null) return false;
        return _obj1.Equals(_obj2);
      }
      /*******************************************************************************
      * Operator !=
      *******************************************************************************/
      public static bool operator != (_T_Version _obj1, _T_Version _obj2) {
        return !(_obj1 == _obj2);
      }
      /*******************************************************************************
      * Operator >
      *******************************************************************************/
      public static bool operator > (_T_Version _obj1, _T_Version _obj2) {
        // Unlike ==, ordering against null throws instead of returning false.
        if((object)_obj1 == null || (object)_obj2 == null) throw new System.Exception("_T_Version(string)[Comparison is not possible]");
        int iMinDim = Math.Min(_obj1.iDimension,_obj2.iDimension);
        for(int i=0; i<iMinDim; i++) {
          if(_obj1.iVersion[i] > _obj2.iVersion[i]) return true; else {
            if(_obj1.iVersion[i] < _obj2.iVersion[i]) return false;
          }
        }
        // With the shared parts equal, the version with more parts is the greater, as Equals
        // tells them apart: 1.2.5 > 1.2, and 3.7.9.0 > 3.7.9.
        return _obj1.iDimension > _obj2.iDimension; // obj1[3, 7, 9] obj2[3, 7, 9, 0]
      }
      /*******************************************************************************
      * Operator <
      *******************************************************************************/
      public static bool operator < (_T_Version _obj1, _T_Version _obj2) {
        // Swapping the operands reuses the > rules, including the throw on null.
        return (_obj2 > _obj1);
      }
      /*******************************************************************************
      * Operator >=
      *******************************************************************************/
      public static bool operator >= (_T_Version _obj1, _T_Version _obj2) {
        // Two nulls give true through ==. With a single null, == gives false and then > throws.
        if(_obj1 == _obj2 || _obj1 > _obj2) return true; else return false;
      }
      /*******************************************************************************
      * Operator <=
      *******************************************************************************/
      public static bool operator <= (_T_Version _obj1, _T_Version _obj2) {
        if(_obj1 == _obj2 || _obj1 < _obj2) return true; else return false;
      }
      /*******************************************************************************
      * Vrati Hash kod instance
      * @return Hash kod
      *******************************************************************************/
      public override int GetHashCode() {
        int iHash = iDimension;
        // The hash starts from the part count and folds in each part, for example [1,2] gives
        // 2*31+1=63, then 63*31+2=1955. Unchecked arithmetic lets large values wrap instead of
        // throwing.
        for(int i=0; i<iDimension; i++) iHash = unchecked(iHash*31 + iVersion[i]);
        return iHash;
      }
      /*******************************************************************************
      * Textova reprezentace
      * @return Verze
      *******************************************************************************/
      public override string ToString() {
        string sData = "";
        // Parts are joined with dots, so leading zeros from the input are lost ("01.2" prints as
        // "1.2"). If the array is missing or its length differs from iDimension, the result is an
        // empty string.
        if(iVersion != null && iVersion.Length == iDimension) {
          for(int i=0; i<iDimension; i++) {
            sData += (sData.Length == 0 ? "" : ".") + iVersion[i].ToString();
          }
        }
        return sData;
      }
   }
}
