// Stand-in for Svelto.ServiceLayer: service requests, their answers, and a factory that creates registered requests.
using System;
using System.Collections.Generic;

namespace Svelto.ServiceLayer
{
    public interface IServiceRequest
    {
        void Execute();
    }

    public interface IServiceRequest<T> : IServiceRequest
    {
        void Inject(T dependency);
    }

    public interface IServiceAnswer<T>
    {
        Action<T> succeed { get; }
    }

    public sealed class ServiceAnswer<T> : IServiceAnswer<T>
    {
        readonly Action<T> _succeed;

        public ServiceAnswer(Action<T> succeed)
        {
            _succeed = succeed;
        }

        public Action<T> succeed
        {
            get { return _succeed; }
        }
    }

    public interface IAnswerOnComplete<T>
    {
        IServiceRequest SetAnswer(IServiceAnswer<T> answer);
    }

    public class ServiceBehaviour
    {
    }

    public interface IServiceRequestFactory
    {
        T Create<T>();
    }

    public sealed class ServiceRequestFactory : IServiceRequestFactory
    {
        readonly Dictionary<Type, Func<object>> _creators = new Dictionary<Type, Func<object>>();

        public void Add<TRequest, TImpl>() where TImpl : TRequest, new()
        {
            _creators[typeof(TRequest)] = () => new TImpl();
        }

        public T Create<T>()
        {
            Func<object> create;
            if (!_creators.TryGetValue(typeof(T), out create))
            {
                throw new InvalidOperationException("Svelto.ServiceLayer: no request registered for " + typeof(T).FullName);
            }
            return (T)create();
        }
    }
}
