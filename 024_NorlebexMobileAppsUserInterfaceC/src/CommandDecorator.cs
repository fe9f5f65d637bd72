using System;
using System.Diagnostics.CodeAnalysis;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Commands;

namespace Norlebex.MobileApps.UserInterface.Common
{
    /// <summary>
    /// Exposes a two-argument command as a single-parameter command by splitting the one parameter
    /// into two with a translator.
    /// </summary>
    public sealed class CommandDecorator<TTargetParam1, TTargetParam2, TSourceParam> : Command<TSourceParam>, IDisposable
    {
        /// <summary>
        /// Must assign both out values for every input; it is run again on every CanExecute and
        /// Execute call.
        /// </summary>
        public delegate void TranslateParams(TSourceParam inParam, out TTargetParam1 outParam1, out TTargetParam2 outParam2);

        private readonly ICommand<TTargetParam1, TTargetParam2> _baseCommand;
        private readonly TranslateParams _parameterTranslator;

        public CommandDecorator([NotNull]ICommand<TTargetParam1, TTargetParam2> baseCommand, [NotNull] TranslateParams parameterTranslator)
        {
            _baseCommand = Guard.ArgumentNotNull(baseCommand, "baseCommand");
            _parameterTranslator = Guard.ArgumentNotNull(parameterTranslator, "parameterTranslator");

            // This subscription keeps the decorator reachable from the base command until Dispose
            // removes it.
            _baseCommand.CanExecuteChanged += OnBaseCommandCanExecuteChanged;
        }

        /// <summary>
        /// Translates the parameter and checks if the base command can execute with the translated parameters
        /// </summary>    
        /// <returns>
        /// The result of the base command's CanExecute call
        /// </returns>
        public override bool CanExecute(TSourceParam parameter)
        {
            TTargetParam1 a;
            TTargetParam2 b;
            // Translation is repeated rather than cached, so it should be cheap and give the same
            // result for the same input.
            _parameterTranslator(parameter, out a, out b);
            return _baseCommand.CanExecute(a, b);
        }

        /// <summary>
        /// Translates the parameter and executes the base command with the translated parameters
        /// </summary>
        public override void Execute(TSourceParam parameter)
        {
            TTargetParam1 a;
            TTargetParam2 b;
            _parameterTranslator(parameter, out a, out b);
            // The base command performs its own CanExecute check, so none is repeated here.
            _baseCommand.Execute(a,b);
        }

        private void OnBaseCommandCanExecuteChanged(object sender, EventArgs e)
        {
            // Forwards the base command's change so listeners bound to the decorator re-query it.
            RaiseCanExecuteChanged();
        }

        #region Implementation of IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Only explicit disposal unsubscribes; there is no finalizer path touching the base
            // command.
            if (!disposing)
                return;

            // free managed resources here...
            _baseCommand.CanExecuteChanged -= OnBaseCommandCanExecuteChanged;
        }

        #endregion
    }
}
