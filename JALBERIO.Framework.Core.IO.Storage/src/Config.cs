/*
 * Provides a static Init hook whose body performs no work.
 */
using System.Security.Cryptography.X509Certificates;

namespace JALBERIO.Framework.Core.IO.Storage
{
    public static class Config
    {
        public static void Init()
        {
        }
    }
}
