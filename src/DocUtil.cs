using System.IO;
using UnityEngine;

/// <summary>
/// The score files, in Application.persistentDataPath.
/// </summary>
public class DocUtil {

   public static void WriteScore(string fileName, string text) {
      File.WriteAllText(Path.Combine(Application.persistentDataPath, fileName), text);
   }

   /// <summary>
   /// Returns "" when there is no such file.
   /// </summary>
   public static string ReadFile(string fileName) {
      string path = Path.Combine(Application.persistentDataPath, fileName);
      if(!File.Exists(path)) {
         return "";
      }
      return File.ReadAllText(path);
   }
}
