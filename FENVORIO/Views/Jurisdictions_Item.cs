/*
 * Holds a single name string, exposed through the name property.
 */
using Xamarin.Forms;


using FENVORIO.ViewModels;

namespace FENVORIO.Views
{
    public class Jurisdictions_Item
    {
        private string _name;
        public string name { get => _name; set => _name = value; }

    }
}
