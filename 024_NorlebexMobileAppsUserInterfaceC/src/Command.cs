using System;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Commands;

namespace Norlebex.MobileApps.UserInterface.Common
{
    /// <summary>
    /// A command with specific delegates: <para/>
    /// - delegate for handling canExecute  <para/>
    /// - delegate for handling execute<para/>
    /// </summary>
    public class Command<T1, T2> : CommandBase, ICommand<T1, T2>
    {
        #region Fields
        private readonly Action<T1, T2> _executeMethod;
        private readonly Func<T1, T2, bool> _canExecuteMethod;

        #endregion

        #region Constructors
        /// <summary>
        /// Command constructor
        /// </summary>
        public Command(Action<T1, T2> executeMethod)
            : this(executeMethod, null)
        { }

        /// <summary>
        /// Command constructor
        /// </summary>
        public Command(Action<T1, T2> executeMethod, Func<T1, T2, bool> canExecuteMethod)
        {
            // Either delegate may be null, but not both; with only a predicate the command can be
            // queried but Execute does nothing.
            if (executeMethod == null && canExecuteMethod == null)
                throw new ArgumentException("At least one method has to be specified");

            _executeMethod = executeMethod;
            _canExecuteMethod = canExecuteMethod;
        }

        #endregion

        #region Implementation of ICommand

        /// <summary>
        /// Checks if execution is allowed - calls the CanExecute delegate if there is such a delegate injected
        /// Returns true if there is no CanExecute delegate injected
        /// </summary>    
        /// <returns>
        /// True if there is no CanExecute delegate set OR if the CanExecute delegate call also returns true
        /// </returns>
        public bool CanExecute(T1 arg1, T2 arg2)
        {
            // No predicate means every argument combination is allowed.
            if (_canExecuteMethod == null)
            {
                return true;
            }
            return _canExecuteMethod(arg1, arg2);
        }

        /// <summary>
        /// Executes the ExecuteMethod delegate call
        /// </summary>
        public void Execute(T1 arg1, T2 arg2)
        {
            // A missing execute delegate or a false CanExecute both make this a silent no-op.
            if (_executeMethod != null && CanExecute(arg1, arg2))
                _executeMethod(arg1, arg2);
        }

        #endregion

        #region Explicitly implemented members
        event EventHandler ICommand<T1, T2>.CanExecuteChanged
        {
            add { CanExecuteChanged += value; }
            remove { CanExecuteChanged -= value; }
        }
        /// <summary>
        /// Routes the interface call to the base raise so external code can force listeners to
        /// re-query.
        /// </summary>
        void IRaiseCanExecuteChanged.RaiseCanExecuteChanged()
        {
            this.RaiseCanExecuteChanged();
        }
        #endregion

    }

    /// <summary>
    /// A command with specific delegates: <para/>
    /// - delegate for handling canExecute  <para/>
    /// - delegate for handling execute<para/>
    /// </summary>
    public class Command<T1, T2, T3> : CommandBase, ICommand<T1, T2, T3>
    {
        #region Fields
        private readonly Action<T1, T2, T3> _executeMethod;
        private readonly Func<T1, T2, T3, bool> _canExecuteMethod;

        #endregion

        #region Constructors

        /// <summary>
        /// Command constructor
        /// </summary>
        public Command(Action<T1, T2, T3> executeMethod)
            : this(executeMethod, null)
        { }

        /// <summary>
        /// Command constructor
        /// </summary>
        public Command(Action<T1, T2, T3> executeMethod, Func<T1, T2, T3, bool> canExecuteMethod)
        {
            // Same rule as the two-argument form: at least one delegate must be supplied.
            if (executeMethod == null && canExecuteMethod == null)
                throw new ArgumentException("At least one method has to be specified");

            _executeMethod = executeMethod;
            _canExecuteMethod = canExecuteMethod;
        }

        #endregion

        #region Implementation of ICommand

        /// <summary>
        /// Checks if execution is allowed - calls the CanExecute delegate if there is such a delegate injected
        /// Returns true if there is no CanExecute delegate injected
        /// </summary>    
        /// <returns>
        /// True if there is no CanExecute delegate set OR if the CanExecute delegate call also returns true
        /// </returns>
        public bool CanExecute(T1 arg1, T2 arg2, T3 arg3)
        {
            // No predicate means every argument combination is allowed.
            if (_canExecuteMethod == null)
            {
                return true;
            }
            return _canExecuteMethod(arg1, arg2, arg3);
        }

        /// <summary>
        /// Executes the ExecuteMethod delegate call
        /// </summary>
        public void Execute(T1 arg1, T2 arg2, T3 arg3)
        {
            // Skipped silently when there is no execute delegate or CanExecute is false.
            if (_executeMethod != null && CanExecute(arg1, arg2, arg3))
                _executeMethod(arg1, arg2, arg3);
        }

        #endregion

        #region Explicitly implemented members
        event EventHandler ICommand<T1, T2, T3>.CanExecuteChanged
        {
            add { CanExecuteChanged += value; }
            remove { CanExecuteChanged -= value; }
        }
        void IRaiseCanExecuteChanged.RaiseCanExecuteChanged()
        {
            this.RaiseCanExecuteChanged();
        }
        #endregion
    }

    /// <summary>
    /// A command with specific delegates: <para/>
    /// - delegate for handling canExecute  <para/>
    /// - delegate for handling execute<para/>
    /// </summary>
    public class Command<T1, T2, T3, T4> : CommandBase, ICommand<T1, T2, T3, T4>
    {
        #region Fields
        private readonly Action<T1, T2, T3, T4> _executeMethod;
        private readonly Func<T1, T2, T3, T4, bool> _canExecuteMethod;

        #endregion

        #region Constructors

        /// <summary>
        /// Command constructor
        /// </summary>
        public Command(Action<T1, T2, T3, T4> executeMethod)
            : this(executeMethod, null)
        { }

        /// <summary>
        /// Command constructor
        /// </summary>
        public Command(Action<T1, T2, T3, T4> executeMethod, Func<T1, T2, T3, T4, bool> canExecuteMethod)
        {
            // Same rule as the two-argument form: at least one delegate must be supplied.
            if (executeMethod == null && canExecuteMethod == null)
                throw new ArgumentException("At least one method has to be specified");

            _executeMethod = executeMethod;
            _canExecuteMethod = canExecuteMethod;
        }

        #endregion

        #region Implementation of ICommand

        /// <summary>
        /// Checks if execution is allowed - calls the CanExecute delegate if there is such a delegate injected
        /// Returns true if there is no CanExecute delegate injected
        /// </summary>    
        /// <returns>
        /// True if there is no CanExecute delegate set OR if the CanExecute delegate call also returns true
        /// </returns>
        public bool CanExecute(T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            // No predicate means every argument combination is allowed.
            if (_canExecuteMethod == null)
            {
                return true;
            }
            return _canExecuteMethod(arg1, arg2, arg3, arg4);
        }

        /// <summary>
        /// Executes the ExecuteMethod delegate call
        /// </summary>
        public void Execute(T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            // Skipped silently when there is no execute delegate or CanExecute is false.
            if (_executeMethod != null && CanExecute(arg1, arg2, arg3, arg4))
                _executeMethod(arg1, arg2, arg3, arg4);
        }

        #endregion

        #region Explicitly implemented members
        event EventHandler ICommand<T1, T2, T3, T4>.CanExecuteChanged
        {
            add { CanExecuteChanged += value; }
            remove { CanExecuteChanged -= value; }
        }
        void IRaiseCanExecuteChanged.RaiseCanExecuteChanged()
        {
            this.RaiseCanExecuteChanged();
        }
        #endregion
    }
}
