using System;
using System.IO;

namespace Shared.IO
{
    /// <summary>
    /// The app's files sit in its own folder (the app bundle on iOS).
    /// </summary>
    public static class FileUtils
    {
        public static string GetImageFilePath(string imageName)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, imageName);
        }
    }
}
