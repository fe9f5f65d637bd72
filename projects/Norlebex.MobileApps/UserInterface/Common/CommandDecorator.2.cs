/*
 * Adapts a command that takes TTargetParam into one that takes TSourceParam. Each CanExecute and
 * Execute call converts the incoming value with the supplied function and passes the result to the
 * wrapped command. The constructor subscribes to the wrapped command's CanExecuteChanged event and
 * re-raises it as this command's own, so Dispose must be called to detach that handler.
 */
namespace Norlebex.MobileApps.UserInterface.Common
{
    using System;

    using Norlebex.MobileApps.Library.Core.Commands;

    public class CommandDecorator<TTargetParam, TSourceParam> : Command<TSourceParam>, IDisposable
        where TSourceParam : class
    {
        private readonly ICommand<TTargetParam> _baseCommand;
        private readonly Func<TSourceParam, TTargetParam> _parameterFunc;

        public CommandDecorator(ICommand<TTargetParam> baseCommand, Func<TSourceParam, TTargetParam> parameterFunc)
        {
            _baseCommand = baseCommand;
            _parameterFunc = parameterFunc;

            _baseCommand.CanExecuteChanged += OnBaseCommandCanExecuteChanged;
        }

        public override bool CanExecute(TSourceParam parameter)
        {
            return _baseCommand.CanExecute(GetRealParameter(parameter));
        }

        public override void Execute(TSourceParam parameter)
        {
            var commandParameter = GetRealParameter(parameter);

            _baseCommand.Execute(commandParameter);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                _baseCommand.CanExecuteChanged -= OnBaseCommandCanExecuteChanged;
            }
        }

        protected virtual void OnBaseCommandCanExecuteChanged(object sender, EventArgs e)
        {
            RaiseCanExecuteChanged();
        }

        private TTargetParam GetRealParameter(object parameter)
        {
            // Without a conversion function, every call hands the wrapped command
            // default(TTargetParam), such as null for a reference type or 0 for int.
            return _parameterFunc != null ? _parameterFunc(parameter as TSourceParam) : default(TTargetParam);
        }
    }
}
