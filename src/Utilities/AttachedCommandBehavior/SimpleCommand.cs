/*
 * An ICommand whose behaviour comes from two settable delegates, either of which may be left null.
 */
using System;
using System.Windows.Input;

namespace Utilities.AttachedCommandBehavior
{
    public class SimpleCommand : ICommand
    {
        #region Public Properties
        public Predicate<object> CanExecuteDelegate { get; set; }
        public Action<object> ExecuteDelegate { get; set; }
        #endregion


        #region ICommand Members

        public bool CanExecute(object parameter)
        {
            if (CanExecuteDelegate != null)
                return CanExecuteDelegate(parameter);

            // if there is no can execute default to true
            return true;
        }

        /// <summary>
        /// Handlers are forwarded to CommandManager.RequerySuggested, so WPF re-queries CanExecute
        /// on its own input changes, not when the delegates are replaced.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public void Execute(object parameter)
        {
            // With no ExecuteDelegate, Execute does nothing.
            if (ExecuteDelegate != null)
                ExecuteDelegate(parameter);

        }
        #endregion
    }
}
