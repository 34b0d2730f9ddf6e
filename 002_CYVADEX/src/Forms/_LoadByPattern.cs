/*
 * Pulls every substring matching a phone pattern's regex out of a whole text stream and returns
 * them in order. It returns null when nothing matches or when any step fails. The state string
 * records the last step reached and is written into the logged error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using cyvadex.core.Data;


namespace CYVADEX.Forms
{
    public class _LoadByPattern
    {
        public List<string> LoadPhoneNumbers(Stream _stream, PhoneNumberPattern _pattern)
        {
            string state = "init";
            try
            {
                string regexstr = _pattern.RegexStr;
                int i;
                while ((i = regexstr.IndexOfAny(new[] {'^', '$'})) != -1)
                {
                    // Drops every ^ and $ so matches are found inside lines: ^\d{7}$ becomes
                    // \d{7}.
                    regexstr = regexstr.Remove(i, 1);
                }
                state = "pattern prepared";

                // loading data file
                _stream.Seek(0, SeekOrigin.Begin);
                // Reading restarts from the beginning even if the stream was read before. The
                // encoding is taken from a byte order mark when one is present.
                var r = new StreamReader(_stream, true);
                state = "reader created";

                string phonelist = r.ReadToEnd();
                state = "input readed";

                // sanitizing data file by pattern mask separator
                if (!string.IsNullOrEmpty(_pattern.MaskSeparator))
                {
                    for (int _x = 0; _x < _pattern.MaskSeparator.Length; _x++)
                    {
                        // Each separator character is removed from the whole text, so with
                        // separator "-" the text 555-1234 becomes 5551234 before matching.
                        phonelist = phonelist.Replace(_pattern.MaskSeparator[_x].ToString(), "");
                    }
                }
                state = "input prepared";

                // loading data
                var ret = new List<string>();
                MatchCollection matches = Regex.Matches(phonelist,
                    regexstr,
                    RegexOptions.Multiline);
                state = "regex matched";

                foreach (Match match in matches)
                {
                    ret.Add(match.Value);
                    state = "phone added " + ret.Count;
                }

                if (ret.Count == 0)
                {
                    // An empty result is reported as null, the same as a failure.
                    return null;
                }

                return ret;
            }
            catch (Exception exc)
            {
                App._T_Log._MessageError(string.Format("_LoadByPattern.LoadPhoneNumbers error <{0}> state <{1}>", exc.Message,state));
                return null;
            }
        }
    }
}
