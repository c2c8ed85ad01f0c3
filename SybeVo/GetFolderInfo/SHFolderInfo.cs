using System;

namespace SybeVo.GetFolderInfo
{
    /// <summary>
    /// Looks up the path of a special folder.
    /// </summary>
    public class SHFolderInfo
    {
        public enum SpecialFolderType
        {
            FONTS
        }

        public static string GetSpecialFolderPath(SpecialFolderType type)
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
        }
    }
}
