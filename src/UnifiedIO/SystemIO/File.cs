using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnifiedIO.SystemIO
{
	/// <summary>
	/// The file calls of UnifiedIO.File on System.IO. Every path is resolved by Path.GetFullPath,
	/// under the data folder (Application.persistentDataPath).
	/// </summary>
	public class File
	{
		public static bool Exists(string path)
		{
			return System.IO.File.Exists(Path.GetFullPath(path));
		}

		public static void CreateEmpty(string path)
		{
			WriteBytes(path, new byte[0]);
		}

		/// <summary>
		/// Same folder, new name.
		/// </summary>
		public static void Rename(string path, string newName)
		{
			string fullPath = Path.GetFullPath(path);
			System.IO.File.Move(fullPath, System.IO.Path.Combine(System.IO.Path.GetDirectoryName(fullPath), newName));
		}

		/// <summary>
		/// Into the destination folder, same file name.
		/// </summary>
		public static void Move(string path, string destinationPath)
		{
			System.IO.File.Move(Path.GetFullPath(path), Target(destinationPath, System.IO.Path.GetFileName(path)));
		}

		public static void Copy(string path, string destinationPath)
		{
			System.IO.File.Copy(Path.GetFullPath(path), Target(destinationPath, System.IO.Path.GetFileName(path)), true);
		}

		/// <summary>
		/// Into the destination folder, keeping the file's path below the data folder.
		/// </summary>
		public static void MoveInside(string path, string destinationPath)
		{
			System.IO.File.Move(Path.GetFullPath(path), Target(destinationPath, RelativePath(path)));
		}

		public static void CopyInside(string path, string destinationPath)
		{
			System.IO.File.Copy(Path.GetFullPath(path), Target(destinationPath, RelativePath(path)), true);
		}

		public static void Delete(string path)
		{
			System.IO.File.Delete(Path.GetFullPath(path));
		}

		public static Stream GetReadStream(string path)
		{
			return System.IO.File.OpenRead(Path.GetFullPath(path));
		}

		public static Stream GetWriteStream(string path)
		{
			return new FileStream(Prepare(path), FileMode.Create, FileAccess.Write);
		}

		public static Stream GetAppendStream(string path)
		{
			return new FileStream(Prepare(path), FileMode.Append, FileAccess.Write);
		}

		public static void WriteText(string path, string content)
		{
			System.IO.File.WriteAllText(Prepare(path), content, Encoding.UTF8);
		}

		public static string ReadText(string path)
		{
			return System.IO.File.ReadAllText(Path.GetFullPath(path), Encoding.UTF8);
		}

		public static void WriteBytes(string path, byte[] content)
		{
			System.IO.File.WriteAllBytes(Prepare(path), content);
		}

		public static byte[] ReadBytes(string path)
		{
			return System.IO.File.ReadAllBytes(Path.GetFullPath(path));
		}

		public static void WriteLines(string path, IEnumerable<string> content)
		{
			System.IO.File.WriteAllLines(Prepare(path), content, Encoding.UTF8);
		}

		public static IEnumerable<string> ReadLines(string path)
		{
			return System.IO.File.ReadLines(Path.GetFullPath(path), Encoding.UTF8);
		}

		static string RelativePath(string path)
		{
			return System.IO.Path.GetRelativePath(Path.GetFullPath(""), Path.GetFullPath(path));
		}

		// The full path of name inside the destination folder, with its folders made.
		static string Target(string destinationPath, string name)
		{
			return Prepare(System.IO.Path.Combine(destinationPath, name));
		}

		// The full path, with its folders made.
		static string Prepare(string path)
		{
			string fullPath = Path.GetFullPath(path);
			Directory.CreateDirectory(System.IO.Path.GetDirectoryName(fullPath));
			return fullPath;
		}
	}
}
