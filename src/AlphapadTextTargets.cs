namespace DRAVEVIO.Robotics.Tps.Controls
{
  /// <summary>
  /// Members have no explicit values, so reordering them changes their numbers; Unknown is last,
  /// not the zero default.
  /// </summary>
  internal enum AlphapadTextTargets
  {
    /// <summary>
    /// When renaming file on RC
    /// </summary>
    RenameFileOnRC,
    /// <summary>
    /// When setting filename in file-save dialog
    /// </summary>
    FileNameTextBox,
    /// <summary>
    /// When creating directory
    /// </summary>
    Name4CreatedDirectory,
    /// <summary>
    /// Unknown, no target selected
    /// </summary>
    Unknown
  }
}
