// Stand-in for WPF's System.Windows.Data.BindingOperations (PresentationFramework), written from what
// 003's ObservableReferenceStorage calls: a collection filled from another thread names the lock its
// bindings take; the lock is kept for the collection (no bindings run under mono).
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyVersion("4.0.0.0")]

namespace System.Windows.Data
{
    public static class BindingOperations
    {
        private static readonly ConditionalWeakTable<IEnumerable, object> Locks = new ConditionalWeakTable<IEnumerable, object>();

        public static void EnableCollectionSynchronization(IEnumerable collection, object lockObject)
        {
            Locks.Remove(collection);
            Locks.Add(collection, lockObject);
        }
    }
}
