// Stand-in for Prism.Core's DelegateCommand (the package is not served here): only what the
// program calls, handing the work on to CommunityToolkit.Mvvm's RelayCommand.
using CommunityToolkit.Mvvm.Input;
using System;
using System.Windows.Input;

namespace Prism.Commands
{
    public class DelegateCommand : ICommand
    {
        private readonly RelayCommand command;

        public DelegateCommand(Action executeMethod)
        {
            this.command = new RelayCommand(executeMethod);
        }

        public event EventHandler CanExecuteChanged
        {
            add { this.command.CanExecuteChanged += value; }
            remove { this.command.CanExecuteChanged -= value; }
        }

        public bool CanExecute(object parameter) => this.command.CanExecute(parameter);

        public void Execute(object parameter) => this.command.Execute(parameter);
    }
}
