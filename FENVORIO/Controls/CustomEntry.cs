/*
 * Defines five named return-key choices: Go, Next, Done, Send and Search.
 */
namespace FENVORIO.Controls
{
    using Xamarin.Forms;

    public enum ReturnType
    {
        Go,
        Next,
        Done,
        Send,
        Search
    }
}
