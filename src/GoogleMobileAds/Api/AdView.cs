namespace GoogleMobileAds.Api
{
  // Indicates the position of the ad banner on the screen.
  public enum AdPosition
  {
    /// <summary>
    /// Values are fixed because they map to the native banner placement.
    /// </summary>
    Top = 0,
    Bottom = 1,
    TopLeft = 2,
    TopRight = 3,
    BottomLeft = 4,
    BottomRight = 5,
    Center = 6,
  }

  // Indicates the gender of the user.
  public enum Gender
  {
    /// <summary>
    /// Values are fixed because they map to the native gender setting.
    /// </summary>
    Unknown = 0,
    Male = 1,
    Female = 2,
  }
}
