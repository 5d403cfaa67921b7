// Stand-in for Svelto's commands: command interfaces and a factory that builds commands through the IoC container.
using Svelto.IoC;

namespace Svelto.Command
{
    public interface ICommand
    {
        void Execute();
    }

    public interface IInjectableCommand<T> : ICommand
    {
        ICommand Inject(T dependency);
    }

    public sealed class CommandFactory
    {
        readonly Container _container;

        public CommandFactory(Container container)
        {
            _container = container;
        }

        public T Build<T>() where T : ICommand
        {
            return _container.Build<T>();
        }
    }
}

namespace Svelto.Command.Dispatcher
{
    public interface IDispatchableCommand : ICommand
    {
    }

    public interface IDispatchableCommandWithDependency : IDispatchableCommand
    {
        IDispatchableCommand Inject(object dependency);
    }
}
