/*
 * ToString returns Name, so string-based displays show Name while FilePath stays attached.
 */
namespace DrabeTo
{
  public class PGTemplateComboItems
  {
      public string Name;
      public string FilePath;
      public override string ToString()
      {
          return Name;
      }
  }
}
