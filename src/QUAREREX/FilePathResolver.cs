/*
 * Maps a path to an existing file. It first tries the path with its extension replaced. If that
 * file is missing and the pattern built in the constructor matches the original path, it tries a
 * name built from the pattern's captures. A FileNotFoundException is thrown when no candidate
 * exists.
 */
using System.Windows.Forms;

namespace QUAREREX
{
    public class FilePathResolver : IPathResolver
    {
	private readonly System.Text.RegularExpressions.Regex
		fallbackPattern;

	[System.Runtime.CompilerServices.MethodImpl
			(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public string ResolvePath(
			string path)
	{
		string resolved = System.IO.Path.ChangeExtension(
				path, DisplayLog.StringTable.Default.Get(
						57684));
		if (!System.IO.File.Exists(resolved))
		{
			System.Text.RegularExpressions.Match
			match = fallbackPattern.Match(
					path);
			if (match.Success)
			{
				// An unmatched first group adds nothing, so the candidate can start directly with
				// the fixed text.
				resolved = (match.Groups[1].Success ? match.Groups[1].Value : "") + DisplayLog.StringTable.Default.Get(
						57694) + match
				.Groups[2].Value + DisplayLog.StringTable.Default.Get(
						57704);
				if (!System.IO.File.Exists(resolved))
				{
					throw new System.IO.FileNotFoundException(string.Format(
							DisplayLog.StringTable.Default.Get(
									57716),
							resolved), resolved);
				}
			}
			else
			{
				// The message and FileName carry the extension-swapped path, not the caller's
				// original path.
				throw new System.IO.FileNotFoundException(string.Format(
						DisplayLog.StringTable.Default.Get(
								57774),
						resolved), resolved);
			}
		}
		return resolved;
	}

	[System.Runtime.CompilerServices.MethodImpl
			(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public FilePathResolver()
            {
		HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.LMHLEOMHEGFDEGAMOEJEKANNPCJIIDMNBAAN();
		// The pattern is built once per instance and matched without regard to letter case.
		this.fallbackPattern = new System.Text.RegularExpressions.Regex(
				DisplayLog.StringTable.Default.Get(
						57832),
				System.Text.RegularExpressions.RegexOptions.IgnoreCase |
						System.Text.RegularExpressions.RegexOptions.Compiled);
	}
    }
}
