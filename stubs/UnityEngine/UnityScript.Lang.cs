// Stand-in for UnityScript's builtins (UnityScript.Lang.UnityBuiltins): parseInt, as this game's
// scripts call it.
using System.Globalization;

namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        public static int parseInt(string value)
        {
            return int.Parse(value, CultureInfo.InvariantCulture);
        }
    }
}
