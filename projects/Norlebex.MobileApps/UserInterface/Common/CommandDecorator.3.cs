using System;
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.UserInterface.Common
{
    /// <summary>
    /// Command decorator that decorates an original command, handling also transition between different parameter types.
    /// </summary>
    /// <typeparam name="TTargetParam1">First target parameter to be used in the original command.</typeparam>
    /// <typeparam name="TTargetParam2">Second target parameter to be used in the original command.</typeparam>
    /// <typeparam name="TSourceParam">Parameter to be used in the decorator.</typeparam>
    public sealed class CommandDecorator<TTargetParam1, TTargetParam2, TSourceParam> : Command<TSourceParam>, IDisposable
    {
        /// <summary>
        /// Method definition representing a delegate for translation parameters.
        /// </summary>
        /// <param name="inParam">Source parameter.</param>
        /// <param name="outParam1">First target parameter.</param>
        /// <param name="outParam2">Second target parameter.</param>
        public delegate void TranslateParams(TSourceParam inParam, out TTargetParam1 outParam1, out TTargetParam2 outParam2);

        private readonly ICommand<TTargetParam1, TTargetParam2> _baseCommand;
        private readonly TranslateParams _parameterTranslator;
   
        /// <summary>
        /// Initializes a new instance of the <see cref="CommandDecorator{TTargetParam1,TTargetParam2,TSourceParam}" /> class.
        /// </summary>
        /// <param name="baseCommand">Original command to be wrapped.</param>
        /// <param name="parameterTranslator">The parameter translator.</param>
        public CommandDecorator(ICommand<TTargetParam1, TTargetParam2> baseCommand, TranslateParams parameterTranslator)
        {
            _baseCommand = Guard.ArgumentNotNull(baseCommand, "baseCommand");
            _parameterTranslator = Guard.ArgumentNotNull(parameterTranslator, "parameterTranslator");
            
            // Subscribing makes the wrapped command hold a reference to this decorator until
            // Dispose unsubscribes, so an undisposed decorator lives as long as the wrapped
            // command.
            _baseCommand.CanExecuteChanged += OnBaseCommandCanExecuteChanged;
        }

        public override bool CanExecute(TSourceParam parameter)
        {
            TTargetParam1 translatedArg1;
            TTargetParam2 translatedArg2;
            // The translator runs on every check and every execution, so it should be cheap and
            // give the same result for the same input.
            _parameterTranslator(parameter, out translatedArg1, out translatedArg2);

            // The answer comes entirely from the wrapped command, applied to the translated
            // arguments.
            return _baseCommand.CanExecute(translatedArg1, translatedArg2);
        }

        public override void Execute(TSourceParam parameter)
        {
            TTargetParam1 translatedArg1;
            TTargetParam2 translatedArg2;
            // The source value is translated again here rather than reused from CanExecute,
            // because it may have changed between the two calls.
            _parameterTranslator(parameter, out translatedArg1, out translatedArg2);

            // Whether the action actually runs is left to the wrapped command's own check.
            _baseCommand.Execute(translatedArg1, translatedArg2);
        }

        void OnBaseCommandCanExecuteChanged(object sender, EventArgs e)
        {
            // Passes the wrapped command's notification on to listeners bound to this decorator.
            RaiseCanExecuteChanged();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the subscription is released; the wrapped command itself is not disposed
                // and stays usable.
                _baseCommand.CanExecuteChanged -= OnBaseCommandCanExecuteChanged;
            }
        }
    }
}
