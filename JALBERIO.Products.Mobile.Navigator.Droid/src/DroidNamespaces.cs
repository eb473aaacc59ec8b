// The Android renderers of the ProgressBar and SearchBar controls draw nothing on a host with no
// device; their namespaces, which MainActivity imports, are declared here so it compiles as written.
namespace JALBERIO.Core.Mobile.UI.ProgressBar.Droid
{
}

namespace JALBERIO.Core.Mobile.UI.SearchBar.Droid
{
}
