/*
 * Builds a ResourceManager named after the type's namespace plus ".RescoEx", with "VGA" appended
 * on high-DPI displays.
 */
using System;
using System.Resources;


namespace sydaNia.MobileLib.RescoEx
{
    /// <summary>
    /// Sammlung von Hilfsmethoden
    /// </summary>
    public class Utils
    {

        public static ResourceManager GetResources(Type t)
        {
            string baseName = t.Namespace + ".RescoEx";
            if (Static.IsHighDpi)
            {
                baseName += "VGA";
            }

            return new ResourceManager(baseName, t.Assembly);
        }
    }
     
}
