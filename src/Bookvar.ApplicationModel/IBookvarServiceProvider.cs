/*
 * Extends IServiceProvider with operations to add and remove services by Type or by type argument,
 * plus a separate set keyed by type and string name.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Bookvar.ApplicationModel
{
    public interface IBookvarServiceProvider : IServiceProvider
    {
        void RemoveService(Type serviceType);

        /// <summary>
        /// These overloads have no parameter of type T to infer it from, so callers always write
        /// the type argument, as in RemoveService&lt;T&gt;().
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        void RemoveService<T>() where T : class;

        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        void RemoveService<T>(string name) where T : class;

        void AddService(Type serviceType, object service);

        void AddService<T>(T service) where T : class;

        void AddService<T>(T service, string name) where T : class;

        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        T GetService<T>() where T : class;

        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        T GetService<T>(string name) where T : class;
    }
}
