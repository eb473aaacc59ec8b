/*
 * Lists five named choices; with no explicit values, Characters is zero and Default is four.
 */
namespace JALBERIO.Products.Mobile.Navigator.UI.Controls
{
    public enum RegexEnum
    {
        Characters,
        Numbers,
        Email,
        PhoneNumber,
        Default
    }
}
