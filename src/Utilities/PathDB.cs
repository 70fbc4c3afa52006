/*
 * Returns the database file path for a given name: on Android it combines the local application
 * data folder with that name.
 */
using Microsoft.Maui.Devices;

namespace MauiAppSqlite.Utilities
{
    public static class PathDB
    {
        public static string GetPathDB(string nameDB)
        {
            string path = string.Empty;

            if(DeviceInfo.Platform == DevicePlatform.Android)
            {
                string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

                path = Path.Combine(appDataPath, nameDB);
            }
           // Any other platform gets an empty string.
           return path;
        }
    }

}
