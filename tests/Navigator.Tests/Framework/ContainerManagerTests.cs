/*
 * Builds the dependency container through ContainerManager.Initialize over this test assembly and
 * its referenced assemblies. It checks two registration rules: a singleton resolves to one
 * instance, and a type registered in the lambda replaces the one found by scanning.
 */
using Autofac;
using JALBERIO.Core.Mobile.Framework.Logger;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Framework.Core.IO.Storage;
using JALBERIO.Framework.Core.IoC;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using JALBERIO.Products.Mobile.Navigator.Core.Settings;
using JALBERIO.Products.Mobile.Navigator.Storage.Services;
using JALBERIO.Products.Mobile.Navigator.Storage.Mocks;
using Xunit;

namespace Navigator.Tests.Framework
{
    /// <summary>
    /// The container built the way MainActivity builds it, over the app's real assemblies.
    /// </summary>
    public class ContainerManagerTests
    {
        /// <summary>
        /// Each call builds a separate container. The lambda receives the builder, so a test can
        /// add or override registrations.
        /// </summary>
        private static IContainerManager Build(System.Action<ContainerBuilder> register)
        {
            var assembly = typeof(ContainerManagerTests).Assembly;
            return ContainerManager.Initialize("QRReader", assembly, new LogService(new FileStorage(), new Configuration()),
                assembly.GetReferencedAssemblies(), register);
        }

        [Fact]
        public void SingletonRegistration_GivesOneInstance()
        {
            var container = Build(builder => { });

            Assert.Same(container.Resolve<QRSession>(), container.Resolve<QRSession>());
        }

        [Fact]
        public void LambdaRegistration_WinsOverTheScannedOne()
        {
            var container = Build(builder => builder.RegisterType<LoginMockService>().As<ILoginService>());

            Assert.IsType<LoginMockService>(container.Resolve<ILoginService>());
            // A container built without the override still resolves LoginService, so the mock only
            // wins where it is registered.
            Assert.IsType<LoginService>(Build(builder => { }).Resolve<ILoginService>());
        }
    }
}
