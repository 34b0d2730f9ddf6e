/*
 * Holds, for one numbered interval, counts of calls, SMS messages and mixed reactions, serialized
 * under "interval-number", "call-cnt", "sms-cnt" and "mix-cnt". A static comparison method gives
 * an ordering of rows that matches the Comparison delegate shape, so it can be passed to a list
 * sort.
 */
using System;

using Newtonsoft.Json;

using cyvadex.core.Data;

namespace CYVADEX.Reports
{
    [JsonObject(Id = "sms-reaction", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_SMSReaction : BaseObject
    {
        [JsonProperty("interval-number")]
        public int IntervalNumber
        {
            get { return iIntervalNumber; }
            set { iIntervalNumber = value; }
        }

        [JsonProperty("call-cnt")]
        public int QuantityCall
        {
            get { return iQuantityCall; }
            set { iQuantityCall = value; }
        }

        [JsonProperty("sms-cnt")]
        public int QuantitySMS
        {
            get { return iQuantitySMS; }
            set { iQuantitySMS = value; }
        }

        [JsonProperty("mix-cnt")]
        public int QuantityMix
        {
            get { return iQuantityMix; }
            set { iQuantityMix = value; }
        }

        private int iIntervalNumber;
        private int iQuantityCall;
        private int iQuantitySMS;
        private int iQuantityMix;

        public _ST_SMSReaction()
        {
        }

        public _ST_SMSReaction(string json) : base(json)
        {
        }

        /// <summary>
        /// Orders null before non-null, with two nulls equal, then compares interval number, then
        /// call count, then mix count and only last SMS count, so the key order differs from the
        /// declaration order. Example: intervals 3 and 3 with calls 5 and 7 give a negative result;
        /// with equal calls, mix 2 against 1 gives a positive result whatever the SMS counts are.
        /// </summary>
        public static int CompareByIntervalNumber(_ST_SMSReaction stObj1, _ST_SMSReaction stObj2)
        {
            if (stObj1 == null)
            {
                return (stObj2 == null) ? 0 : -1;
            }
            else
            {
                try
                {
                    // Only a non-null first argument reaches this point, so a null second argument
                    // sorts after it.
                    if (stObj2 == null)                     return 1;
                    if (stObj1.IntervalNumber != stObj2.IntervalNumber)
                                                            return stObj1.IntervalNumber.CompareTo(stObj2.IntervalNumber);
                    if (stObj1.QuantityCall != stObj2.QuantityCall)
                                                            return stObj1.QuantityCall.CompareTo(stObj2.QuantityCall);
                    if (stObj1.QuantityMix != stObj2.QuantityMix)
                                                            return stObj1.QuantityMix.CompareTo(stObj2.QuantityMix);
                    if (stObj1.QuantitySMS != stObj2.QuantitySMS)
                                                            return stObj1.QuantitySMS.CompareTo(stObj2.QuantitySMS);
                    else                                    return 0;
                }
                catch { return 0; }
            }
        }
		
    } // class _ST_SMSReaction
}
