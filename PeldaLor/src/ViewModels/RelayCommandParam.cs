/*
 * Hands the binding's command parameter unchanged to the action. CanExecute always returns true,
 * so such a command is never disabled.
 */
using System;
using System.Windows.Input;

namespace PeldaLor.ViewModels
{
    /// <summary>Command running an action on the command parameter.</summary>
    public class RelayCommandParam : ICommand
    {
        private readonly Action<object> execute;

        public RelayCommandParam(Action<object> execute)
        {
            this.execute = execute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // Whatever the binding supplies, including null, reaches the action as it is.
            execute(parameter);
        }
    }
}
