/*
 * Declares lookups over objects already resolved from a Unity container, with resolving by type as
 * the fallback.
 */
using System;
using System.Collections.Generic;
using Unity;

namespace VoyageWPF.Model.MVVMCore
{
    public interface IUnityObjectsLooker
    {
        IEnumerable<T> GetResolvedItems<T>();
        IUnityContainer UnityContainer { get; }
        T ResolveOrFirst<T>(Func<T, bool> predicate);
        T Resolve<T>();
    }
}
