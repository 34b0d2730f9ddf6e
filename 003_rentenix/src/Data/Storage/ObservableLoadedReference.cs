using System;
using System.Linq;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Interfaces;
using rentenix.Data.Connect;

namespace rentenix.Data.Storage
{
    /// <summary>
    /// A reference list read whole by its command after login.
    /// </summary>
    public class ObservableLoadedReference<T> : ObservableReferenceStorage<T>, ILoadedReference where T : BaseObject, new()
    {
        private readonly Func<BaseCommand> _command;

        public ObservableLoadedReference(Func<BaseCommand> command)
        {
            _command = command;
        }

        public void Load()
        {
            var result = _command().Send(ConnectManager.Commander);
            result.ThrowInternalExceptionIfNeeded();
            lock (Locker)
            {
                Clear();
                foreach (T item in result.ObjectAsList.OfType<T>())
                    AddOrReplace(item);
            }
        }

        public override void Subscribe()
        {
            Load();
        }
    }

    public class ServiceObservableLoadedReference : ObservableLoadedReference<cyvadex.core.Data.Service>
    {
        public ServiceObservableLoadedReference() : base(() => new PCGetService())
        {
        }
    }

    public class PhoneNumberPatternObservableLoadedReference : ObservableLoadedReference<PhoneNumberPattern>
    {
        public PhoneNumberPatternObservableLoadedReference() : base(() => new PCGetPhoneMask())
        {
        }
    }

    public class CarKindObservableLoadedReference : ObservableLoadedReference<CarKind>
    {
        public CarKindObservableLoadedReference() : base(() => new PCGetReference(new ReferenceType("car-kind")))
        {
        }
    }

    /// <summary>
    /// Quick addresses the server pushes (subscribed like the other reference lists).
    /// </summary>
    public class QuickAddressObservableReference : ObservableSubscribedReferenceStorage<QuickAddress>
    {
        public QuickAddressObservableReference(ReferenceType referenceType) : base(referenceType)
        {
        }
    }
}
