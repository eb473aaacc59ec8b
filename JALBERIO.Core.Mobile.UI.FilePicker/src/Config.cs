/*
 * Declares a static Init method whose body performs no work.
 */
namespace JALBERIO.Core.Mobile.UI.FilePicker
{
	public static class Config
	{
		public static void Init()
		{ }
	}
}
