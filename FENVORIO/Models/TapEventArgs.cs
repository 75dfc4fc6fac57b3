using System;
using Xamarin.Forms.Maps;
using static FENVORIO.Models.SearchModel;

namespace FENVORIO.Models
{
	/// <summary>
	/// Event data for a map tap: the Position given to the constructor, write-only after that, plus
	/// a settable MapPin.
	/// </summary>
	public class TapEventArgs : EventArgs
	{
		private Position _position;
		public Position Position { set => _position = value; }

		public TapEventArgs(Position position)
		{
			_position = position;
		}

		/// <summary>The pin at the tapped position.</summary>
		public Pin MapPin { get; set; }
	}
}
