/*
 * Keeps services in two independent stores: one keyed by type alone, one keyed by type and then by
 * name. Unnamed interface calls go through the protected virtual AddService and RemoveService, so
 * a subclass can intercept them, and a named registration is never visible to an unnamed lookup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
    
namespace Bookvar.ApplicationModel
{
    internal class BookvarServiceProvider : IBookvarServiceProvider
    {
        /// <summary>
        /// Unnamed registrations; the Hashtable indexer yields null for an absent key, so looking
        /// up an unregistered type returns null.
        /// </summary>
        readonly Hashtable services;
        /// <summary>
        /// Named registrations grouped by the type argument; the inner dictionary is created on the
        /// first named add for that type.
        /// </summary>
        readonly Dictionary<Type, Dictionary<string, object>> servicesByName;

        public BookvarServiceProvider()
        {
            services = new Hashtable();
            servicesByName = new Dictionary<Type, Dictionary<string, object>>();
        }

        public object GetService(Type serviceType)
        {
            return services[serviceType];
        }

        void IBookvarServiceProvider.RemoveService(Type serviceType)
        {
            RemoveService(serviceType);
        }

        void IBookvarServiceProvider.RemoveService<T>()
        {
            RemoveService(typeof(T));
        }

        public void RemoveService<T>(string name) where T : class
        {
            if (!servicesByName.ContainsKey(typeof(T)))
            {
                return;
            }

            // Dictionary.Remove just returns false for an unknown name, so that case is a silent
            // no-op too.
            servicesByName[typeof(T)].Remove(name);
        }

        void IBookvarServiceProvider.AddService(Type serviceType, object service)
        {
            AddService(serviceType, service);
        }

        public void AddService<T>(T service, string name) where T : class
        {
            if (service == null)
            {
                throw new ArgumentNullException("service");
            }

            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            
            if (!servicesByName.ContainsKey(typeof(T)))
            {
                servicesByName[typeof(T)] = new Dictionary<string, object>();
            }

            // Add, not the indexer, so a second service under the same type and name throws
            // ArgumentException.
            servicesByName[typeof(T)].Add(name, service);
        }

        T IBookvarServiceProvider.GetService<T>()
        {
            // The key is exactly typeof(T), so a service registered under a derived type is not
            // found through its base.
            return (T) GetService(typeof (T));
        }

        public T GetService<T>(string name) where T : class
        {
            if (!servicesByName.ContainsKey(typeof(T)))
            {
                return null;
            }
            if (servicesByName[typeof(T)] == null)
            {
                return null;
            }
            object service;
            if (!servicesByName[typeof(T)].TryGetValue(name, out service))
            {
                return null;
            }
            return (T) service;
        }

        void IBookvarServiceProvider.AddService<T>(T service)
        {
            AddService(typeof(T), service);
        }

        protected virtual void AddService(Type serviceType, object service)
        {
            // The indexer replaces any earlier service for this type, so adding again overwrites.
            services[serviceType] = service;
        }

        protected virtual void RemoveService(Type serviceType)
        {
            services.Remove(serviceType);
        }
    }
}
