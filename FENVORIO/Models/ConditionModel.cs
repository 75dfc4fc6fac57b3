/*
 * Holds terms and a last-changed date as strings through write-only properties, and offers
 * PropertyChanged with a raiser that fills in the calling member's name by itself.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace FENVORIO.Models
{
	public class ConditionModel : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		public string _terms;
		public string terms { set => _terms = value; }
		private string _dateLastChanged;
		public string dateLastChanged { set => _dateLastChanged = value; }
	}
}
