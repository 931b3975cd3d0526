/*
 * Exposes an exit command that first notifies any OnExit subscribers and then shuts down the
 * running WPF application.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace ZenmeBex.Client
{
    internal class MyNotifyIconViewModel
    {
        public ICommand ExitApplicationCommand
        {
            // Each read of the property builds a new command object.
            get { return new DelegateCommand {CommandAction = Exit}; }
        }

        public event Action OnExit;

        private void Exit()
        {
            OnExit?.Invoke();
            Application.Current.Shutdown();
        }
    }
}
