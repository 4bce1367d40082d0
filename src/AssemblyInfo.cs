/// <summary>
/// Product information
/// </summary>
static class AssemblyInfo
{
  /// <summary>
  /// MajorVersionInt, MajorVersion and AssemblySuffix must name the same major version, for example
  /// 11, "11" and ".v11".
  /// </summary>
  public const int MajorVersionInt = 11;
  public const string MajorVersion = "11";
  public const string AssemblySuffix = ".v11";
  /// <summary>
  /// Name of product if not official names are used: "SomeProduct"
  /// </summary>
  public const string ProductName = "ActiveReports";

  /// <summary>
  /// Name of company if not official names are used: "Some company"
  /// </summary>
  public const string CompanyName = "GrapeCity";
  /// <summary>
  /// Name of company if not official names are used: "Some company (aka Skynet, Inc.)"
  /// </summary>
  public const string Manufacturer = "GrapeCity, Inc.";
  /// <summary>
  /// Copyright string
  /// </summary>
  public const string Copyright = "Copyright © 2017 GrapeCity, Inc. All rights reserved.";
  /// <summary>
  /// Trademarks if not official names are used: "Super name is trademark of Skynet, Inc."
  /// </summary>
  public const string Trademark = "ActiveReports and ActiveReports logo are registered trademarks " + 
    "of GrapeCity, Inc. All other trademarks are property of their respective owners.";

  #region Product's version

  /// <summary>
  /// Registry key of the product
  /// </summary>
  public const string ActiveReportsKey = @"GrapeCity\ActiveReports\v" + MajorVersion;

  /// <summary>
  /// SOFTWARE\\
  /// </summary>
  public const string SoftwareKeyPrefix = "SOFTWARE" + "\\";
  /// <summary>
  /// SOFTWARE\\Wow6432Node\\
  /// </summary>
  public const string Software64KeyPrefix = "SOFTWARE" + "\\" + "Wow6432Node" + "\\";
  #endregion
}
