using UnityEngine;
using System.IO;

/// <summary>
/// Appends each line to log.txt in Application.persistentDataPath.
/// </summary>
public class Log
{
	public static void log(string strLine)
	{
		Directory.CreateDirectory(Application.persistentDataPath);
		File.AppendAllText(Path.Combine(Application.persistentDataPath, "log.txt"), strLine + "\n");
	}
}
