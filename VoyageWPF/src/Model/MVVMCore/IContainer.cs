/*
 * Minimal dependency container: resolve a type, register a singleton mapping or a ready instance.
 */
using System;

namespace VoyageWPF.Model.MVVMCore
{
    public interface IContainer
    {
        T Resolve<T>();
        void RegisterAsSingleton<TInterface, TImplementor>() where TImplementor : TInterface;
        void RegisterInstance(Type type, Object instance);
    }
}
