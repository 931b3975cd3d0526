using System;
using System.Windows.Input;

namespace ZenmeBex.Client
{
    /// <summary>
    /// A command that runs CommandAction and can always run.
    /// </summary>
    internal class DelegateCommand : ICommand
    {
        public Action CommandAction { get; set; }

        public void Execute(object parameter)
        {
            CommandAction();
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged;
    }
}
