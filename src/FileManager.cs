/*
 * File helper of the level editor: SaveLeveData writes a level's text through it.
 */
using System.IO;

namespace LoadAssets
{
	public class FileManager : Singleton<FileManager>
	{
		/// <summary>
		/// 保存文本到 path + fileName, creating the folder; bCover replaces a file already there.
		/// </summary>
		public void SaveUserData(string fileName, string text, string path, bool bCover)
		{
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
			string file = path + fileName;
			if (File.Exists(file) && !bCover)
			{
				return;
			}
			File.WriteAllText(file, text);
		}
	}
}
