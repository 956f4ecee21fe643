using System.IO;
using System.Collections.Generic;

namespace UnifiedIO
{
	/// <summary>
	/// Represents a file, see \ref overview.
	/// </summary>
	public class File
	{
		/// <summary>
		/// Determines if the provided file exists.
		/// </summary>
		/// <returns><c>true</c>, if the file exists, <c>false</c> otherwise.</returns>
		/// <param name="path">Path.</param>
		public static bool Exists(string path)
		{
			// Every member forwards its arguments unchanged to SystemIO.File. Nothing here checks
			// paths or catches exceptions, so missing files or bad paths behave as SystemIO.File
			// handles them.
			return SystemIO.File.Exists(path);
		}

		/// <summary>
		/// Create an empty file.
		/// </summary>
		/// <param name="path">Path.</param>
		public static void CreateEmpty(string path)
		{
			SystemIO.File.CreateEmpty(path);
		}

		/// <summary>
		/// Rename file.
		/// </summary>
		/// <param name="path">Target.</param>
		/// <param name="newName">New name.</param>
		public static void Rename(string path, string newName)
		{
			// Rename takes a new name, while Move takes a destination path, so the two arguments
			// are not interchangeable.
			SystemIO.File.Rename(path, newName);
		}

		/// <summary>
		/// Move the specified file to destination directory.
		/// </summary>
		/// <param name="path">Path.</param>
		/// <param name="destinationPath">Destination path.</param>
		public static void Move(string path, string destinationPath)
		{
			// The destination is passed through as given, and no existence check is made here
			// first.
			SystemIO.File.Move(path, destinationPath);
		}

		/// <summary>
		/// Copy the specified file to destination directory.
		/// </summary>
		/// <param name="path">Path.</param>
		/// <param name="destinationPath">Destination path.</param>
		public static void Copy(string path, string destinationPath)
		{
			SystemIO.File.Copy(path, destinationPath);
		}

		/// <summary>
		/// Move the specified file to destination directory and keep at location its location within storedData/
		/// </summary>
		/// <param name="path">Path.</param>
		/// <param name="destinationPath">Destination path.</param>
		public static void MoveInside(string path, string destinationPath)
		{
			// Unlike Move, this keeps the file's relative location under storedData/ inside the
			// destination.
			SystemIO.File.MoveInside(path, destinationPath);
		}

		/// <summary>
		/// Copy the specified file to destination directory and keep at location its location within storedData/
		/// </summary>
		/// <param name="path">Path.</param>
		/// <param name="destinationPath">Destination path.</param>
		public static void CopyInside(string path, string destinationPath)
		{
			// Unlike Copy, this keeps the relative location under storedData/ inside the
			// destination.
			SystemIO.File.CopyInside(path, destinationPath);
		}

		/// <summary>
		/// Delete the specified file.
		/// </summary>
		/// <param name="path">Path.</param>
		public static void Delete(string path)
		{
			SystemIO.File.Delete(path);
		}

		/// <summary>
		/// Gets a read stream to this file.
		/// </summary>
		/// <returns>The read stream.</returns>
		/// <param name="path">Path.</param>
		public static Stream GetReadStream(string path)
		{
			// The caller owns the returned stream and must dispose it to release the file.
			return SystemIO.File.GetReadStream(path);
		}

		/// <summary>
		/// Gets a write stream to this file.
		/// </summary>
		/// <returns>The write stream.</returns>
		/// <param name="path">Path.</param>
		public static Stream GetWriteStream(string path)
		{
			// For adding to existing content instead, GetAppendStream is the counterpart.
			return SystemIO.File.GetWriteStream(path);
		}

		/// <summary>
		/// Gets the append stream to this file.
		/// </summary>
		/// <returns>The append stream.</returns>
		/// <param name="path">Path.</param>
		public static Stream GetAppendStream(string path)
		{
			return SystemIO.File.GetAppendStream(path);
		}

		/// <summary>
		/// Write text to file.
		/// </summary>
		/// <param name="path">Path.</param>
		/// <param name="content">Content.</param>
		public static void WriteText(string path, string content)
		{
			// Text goes through SystemIO.File, so its encoding is decided there.
			SystemIO.File.WriteText(path, content);
		}

		/// <summary>
		/// Reads text from a file.
		/// </summary>
		/// <returns>Read text.</returns>
		/// <param name="path">Path.</param>
		public static string ReadText(string path)
		{
			return SystemIO.File.ReadText(path);
		}

		/// <summary>
		/// Write bytes to file.
		/// </summary>
		/// <param name="path">Path.</param>
		/// <param name="content">Content.</param>
		public static void WriteBytes(string path, byte[] content)
		{
			SystemIO.File.WriteBytes(path, content);
		}

		/// <summary>
		/// Read bytes from a file.
		/// </summary>
		/// <returns>Read bytes.</returns>
		/// <param name="path">Path.</param>
		public static byte[] ReadBytes(string path)
		{
			return SystemIO.File.ReadBytes(path);
		}

		/// <summary>
		/// Write lines to file.
		/// </summary>
		/// <param name="path">Path.</param>
		/// <param name="content">Content.</param>
		public static void WriteLines(string path, IEnumerable<string> content)
		{
			SystemIO.File.WriteLines(path, content);
		}

		/// <summary>
		/// Reads lines from a file.
		/// </summary>
		/// <returns>Read lines.</returns>
		/// <param name="path">Path.</param>
		public static IEnumerable<string> ReadLines(string path)
		{
			// The returned sequence comes straight from SystemIO.File, so callers should not
			// assume it is already a list.
			return SystemIO.File.ReadLines(path);
		}
	}
}
