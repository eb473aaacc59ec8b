/*
 * Removes or replaces every occurrence of a substring, with null input treated as an empty string.
 */
namespace JALBERIO.Products.Mobile.Navigator.Business.Util
{
    public static class StringSpaceRemoverExtension
    {
        public static string ReplaceInnerSpace(this string str, string ReplaceString = " ", string ReplaceWith = "")
        {
            // Example: "AB 12 C" becomes "AB12C" with the defaults; null becomes "".
            return (str ?? "").Replace(ReplaceString, ReplaceWith);
        }
    }
}
