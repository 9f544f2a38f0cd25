/*
 * Tests the service registry behind IBookvarServiceProvider. Services registered by type and
 * services registered by name are kept apart. Adding by type replaces the old service, while a
 * duplicate name throws. A service stored under the wrong type only fails when it is read back.
 */
using System;
using Bookvar.ApplicationModel;
using Xunit;

namespace Bookvar.Tests
{
    public class ServiceRegistryTests
    {
        private readonly IBookvarServiceProvider registry = new BookvarServiceProvider();

        [Fact]
        public void ServiceByTypeIsFoundReplacedAndRemoved()
        {
            var first = new Uri("http://127.0.0.1/a");
            var second = new Uri("http://127.0.0.1/b");
            registry.AddService(first);
            Assert.Same(first, registry.GetService<Uri>());
            Assert.Same(first, registry.GetService(typeof(Uri)));

            // Adding by type replaces the existing service instead of throwing.
            registry.AddService(typeof(Uri), second);
            Assert.Same(second, registry.GetService<Uri>());

            registry.RemoveService<Uri>();
            Assert.Null(registry.GetService<Uri>());
        }

        [Fact]
        public void NamedServicesAreKeptApartFromServicesByType()
        {
            var named = new Uri("http://127.0.0.1/named");
            registry.AddService(named, "main");

            Assert.Same(named, registry.GetService<Uri>("main"));
            // A named service is not returned by the lookup by type.
            Assert.Null(registry.GetService<Uri>());
            Assert.Null(registry.GetService<Uri>("other"));
            // A duplicate name throws, unlike the replacement by type in the test above.
            Assert.Throws<ArgumentException>(() => registry.AddService(new Uri("http://127.0.0.1/x"), "main"));

            registry.RemoveService<Uri>("main");
            Assert.Null(registry.GetService<Uri>("main"));
        }

        [Fact]
        public void MissingServicesAndBadArguments()
        {
            Assert.Null(registry.GetService<Uri>("none"));
            // Removing a name that was never added does nothing and does not throw.
            registry.RemoveService<Uri>("none");
            Assert.Throws<ArgumentNullException>(() => registry.AddService<Uri>(null, "a"));
            Assert.Throws<ArgumentNullException>(() => registry.AddService(new Uri("http://127.0.0.1/"), null));
            // Stored as an object under typeof(Version); the mismatch shows only on the generic
            // read, as InvalidCastException.
            registry.AddService(typeof(Version), (object)"not a version");
            Assert.Throws<InvalidCastException>(() => registry.GetService<Version>());
        }
    }
}
