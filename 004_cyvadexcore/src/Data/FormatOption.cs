/*
 * One JSON-serialized formatting entry: a group number, an integer rectangle, a float size and an
 * optional RGB colour. With opt-in serialization, only members marked JsonProperty are read or
 * written, so the computed Color is never serialized.
 */
using System;
using Newtonsoft.Json;
using System.Drawing;

namespace cyvadex.core.Data
{
  [JsonObject(Id = "f-o", MemberSerialization = MemberSerialization.OptIn)]
  public class FormatOption : BaseObject
  {
    [JsonProperty("n")]
    public Int32 GroupNo {get;set;}

    [JsonProperty("x")]
    public Int32 PosX { get; set; }

    [JsonProperty("y")]
    public Int32 PosY { get; set; }

    [JsonProperty("w")]
    public Int32 Width { get; set; }

    [JsonProperty("h")]
    public Int32 Height { get; set; }

    [JsonProperty("s")]
    public float Size { get; set; }

    [JsonProperty("c-r")]
    public Int32? ColorR { get; set; }

    [JsonProperty("c-g")]
    public Int32? ColorG { get; set; }

    [JsonProperty("c-b")]
    public Int32? ColorB { get; set; }

    public Color Color
    {
      // Each missing channel counts as 0, so ColorR = 255 with green and blue null gives opaque
      // red (255, 0, 0). FromArgb throws ArgumentException for a stored channel outside 0–255.
      get { return Color.FromArgb(this.ColorR.HasValue ? this.ColorR.Value : 0, this.ColorG.HasValue ? this.ColorG.Value : 0, this.ColorB.HasValue ? this.ColorB.Value : 0); }
    }


    public FormatOption() { }
  }
}
