using System;


namespace SelneRio.Map.Roads
{
  /// <summary>
  /// Дорога
  /// </summary>
  public class CRoad
  {
    /// <summary>
    /// Starts at -1 and has no setter or constructor argument, so every road shown here keeps ID -1
    /// and an empty name.
    /// </summary>
    private int    iID   = -1;
    private String sName = "";

    /// <summary>
    /// ID дороги
    /// </summary>
    public int ID
    {
      get { return iID; }
    }
    /// <summary>
    /// Название дороги
    /// </summary>
    public String Name
    {
      get { return sName; }
    }



    /// <summary>
    /// Конструктор
    /// </summary>
    public CRoad() 
    { 
    }
  }
}
