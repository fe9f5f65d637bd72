/*
 * Adapts a command that takes TTargetParam into one that takes TSourceParam. Every CanExecute and
 * Execute call maps its argument through the given function and forwards it to the base command.
 * The base command's CanExecuteChanged is raised again as this command's own until Dispose
 * unsubscribes.
 */
using System;

namespace Norlebex.MobileApps.Core.Presentation.Commands
{
    public class CommandDecorator<TTargetParam, TSourceParam> : Command<TSourceParam>, IDisposable
        where TSourceParam : class
    {
        #region Fields
        private readonly ICommand<TTargetParam> _baseCommand;
        private readonly Func<TSourceParam, TTargetParam> _parameterFunc;
        #endregion

        /// <summary>
        /// Uses the protected parameterless Command constructor, so the inherited delegates stay
        /// null; both overrides bypass them. A null baseCommand throws NullReferenceException at
        /// the subscription.
        /// </summary>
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
            var realParameter = GetRealParameter(parameter);
            _baseCommand.Execute(realParameter);
        }

        #region Cleanup & IDisposable Implementation

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only unsubscribes; until then the base command's event keeps this decorator reachable.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                _baseCommand.CanExecuteChanged -= OnBaseCommandCanExecuteChanged;
            }
        }

        #endregion // Cleanup & IDisposable Implementation

        protected virtual void OnBaseCommandCanExecuteChanged(object sender, EventArgs e)
        {
            RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Without parameterFunc the base command always receives default(TTargetParam), whatever
        /// was passed; the as cast yields null for any value that is not a TSourceParam.
        /// </summary>
        private TTargetParam GetRealParameter(object parameter)
        {
            if (_parameterFunc == null)
            {
                return default(TTargetParam);
            }

            return _parameterFunc(parameter as TSourceParam);
        }
    }
}
