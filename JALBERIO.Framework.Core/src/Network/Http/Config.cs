namespace JALBERIO.Framework.Core.Network.Http
{
    public static class Config
    {
        public static void Init()
        {
        }
    }
}
