/*
 * Wraps a Unity container and keeps every object resolved through it in a shared list.
 * GetResolvedItems filters that list by type. ResolveOrFirst returns the first earlier object that
 * matches the predicate and resolves a new one only when none matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;

namespace VoyageWPF.Model.MVVMCore
{
    public class UnityObjectsLooker : IUnityObjectsLooker
    {
        private readonly IUnityContainer _container;
        private readonly List<Object> _objects;

        public UnityObjectsLooker(IUnityContainer container)
        {
            _objects = new List<object>();
            _container = container;
        }

        public IEnumerable<T> GetResolvedItems<T>()
        {
            return _objects.OfType<T>();
        }

        public IUnityContainer UnityContainer { get { return _container; } }

        public T ResolveOrFirst<T>(Func<T, bool> predicate)
        {
            if (GetResolvedItems<T>().Any(predicate))
                return GetResolvedItems<T>().First(predicate);
            else
                return Resolve<T>();
        }

        public T Resolve<T>()
        {
            var result = _container.Resolve<T>();
            // The result is appended on every call, so an instance handed out twice is listed
            // twice.
            _objects.Add(result);
            return result;
        }
    }
}
