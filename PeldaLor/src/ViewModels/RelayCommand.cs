/*
 * Wraps a parameterless action as a command. The binding's parameter is ignored, and CanExecute
 * asks the optional check each time it is queried.
 */
using System;
using System.Windows.Input;

namespace PeldaLor.ViewModels
{
    /// <summary>Command running an action, when the optional check allows it.</summary>
    public class RelayCommand : ICommand
    {
        private readonly Action execute;
        private readonly Func<bool> canExecute;

        public RelayCommand(Action execute, Func<bool> canExecute = null)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            // With no check given, the command is always enabled.
            return canExecute == null || canExecute();
        }

        public void Execute(object parameter)
        {
            execute();
        }
    }
}
