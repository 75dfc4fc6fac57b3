namespace FENVORIO.Helper
{
    using System;
    using System.Threading.Tasks;
    using System.Windows.Input;

    using Xamarin.Forms;

    /// <summary>
    /// Wraps async delegates as Xamarin.Forms commands so that bindings can invoke them.
    /// </summary>
    public static class CommandHelper
    {
        private static Task _currentTask;

        /// <summary>
        /// Create a new command from an async function.
        /// </summary>
        public static ICommand Create<T>(Func<T, Task> action)
        {
            // Execute does not wait for the task and returns at the first pending await.
            return new Command<T>(async (param) => await action(param));
        }

        /// <summary>
        /// Create a new command from an async function.
        /// </summary>
        public static ICommand Create(Func<Task> action)
        {
            return new Command(async () => await action());
        }
    }
}
