using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "car-regnum-mask", MemberSerialization = MemberSerialization.OptIn)]
    public class CarRegnumMask : EST_BASE
    {
        [JsonProperty("car-regnum-mask-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("country-id")]
        public string CountryId { get; set; } = "";

        [JsonProperty("filter")]
        public string Filter { get; set; } = "";

        [JsonProperty("mask")]
        public string Mask { get; set; } = "";

        [JsonProperty("name")]
        public string Name { get; set; } = "";

        [JsonProperty("priority")]
        public int Priority { get; set; }

        public System.Text.RegularExpressions.Regex Regex => new System.Text.RegularExpressions.Regex(string.IsNullOrEmpty(Filter) ? ".*" : Filter);

        public Country Country => ListCountry.Get().Find(CountryId);

        [JsonProperty("city-id")]
        public string CityId { get; set; } = "";

        /// <summary>
        /// The registration number laid into the mask (its placeholders take the number's
        /// characters in turn, other characters stand as they are), drawn as a plate.
        /// </summary>
        public System.Drawing.Bitmap get_NumplatePicture(string _sRegnum)
        {
            var sb = new System.Text.StringBuilder();
            var n = 0;
            var number = (_sRegnum ?? "").Replace(" ", "");
            foreach (var c in Mask ?? "")
            {
                if (n >= number.Length) break;
                sb.Append("0L9AaC#?&".IndexOf(c) >= 0 ? number[n++] : c);
            }
            if (n < number.Length) sb.Append(number.Substring(n));
            var bmp = new System.Drawing.Bitmap(200, 44);
            using (var g = System.Drawing.Graphics.FromImage(bmp))
            using (var font = new System.Drawing.Font("Arial", 18, System.Drawing.FontStyle.Bold))
            {
                g.Clear(System.Drawing.Color.White);
                g.DrawRectangle(new System.Drawing.Pen(System.Drawing.Color.Black, 3), 1, 1, bmp.Width - 3, bmp.Height - 3);
                var format = new System.Drawing.StringFormat { Alignment = System.Drawing.StringAlignment.Center, LineAlignment = System.Drawing.StringAlignment.Center };
                g.DrawString(sb.ToString(), font, System.Drawing.Brushes.Black, new System.Drawing.RectangleF(0, 0, bmp.Width, bmp.Height), format);
            }
            return bmp;
        }

        public CarRegnumMask() { }
        public CarRegnumMask(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (CarRegnumMask)_obj;
            base.CopyOf(st);
            CountryId = st.CountryId;
            Filter = st.Filter;
            Mask = st.Mask;
            Name = st.Name;
            Priority = st.Priority;
            CityId = st.CityId;
        }

        public override BaseObject CopyOf()
        {
            var st = new CarRegnumMask();
            st.CopyOf(this);
            return st;
        }
    }
}
