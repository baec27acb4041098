/*
 * Picks the control resource set of a type's namespace, adding a VGA suffix on high-DPI screens,
 * or on request when the horizontal DPI is 128.
 */
using System;

using System.Resources;
using System.Reflection;


namespace sydaNia.MobileLib.Controls
{
    public class Utils
    {
      public static ResourceManager GetResources(Type t, bool loadHVGA)
      {
        string str = t.Namespace + ".Controls";

        if (Static.IsHighDpi || (loadHVGA && Static.DpiX == 128))
        {
          str = str + "VGA";
        }

        return (new System.Resources.ResourceManager(str, t.Assembly));
      }

    }
}
