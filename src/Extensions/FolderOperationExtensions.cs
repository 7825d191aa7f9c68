using System;

namespace TALMEFEN.CsharpHelper.Extensions
{
    /// <summary>
    /// Extensions about folder operation
    /// </summary>
    public static class FolderOperationExtensions
    {
        /// <summary>
        /// Extension this path for my document serialization.
        /// This method only used for serialization
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string BasedOnDocument(this string path)
        {
            // Plain concatenation with no separator, so path must start with a backslash, e.g.
            // "\\app\\cfg.xml".
            return Environment.GetFolderPath(Environment.SpecialFolder.Personal) + path;
        }
    }
}
