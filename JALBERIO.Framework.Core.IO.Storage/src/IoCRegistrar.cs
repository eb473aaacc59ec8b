/*
 * Declares an IDependencyRegistrar implementation whose body holds only an empty constructor.
 */
using JALBERIO.Framework.Core.Contracts.Meta;

namespace JALBERIO.Framework.Core.IO.Storage
{
	public class IoCRegistrar : IDependencyRegistrar
	{
		public IoCRegistrar()
		{
		}
	}
}
