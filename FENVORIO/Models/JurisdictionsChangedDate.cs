/*
 * Receives a JSON "dateLastChanged" value as a DateTime and keeps it behind a write-only property.
 */
using System;

namespace FENVORIO.Models
{
	public class JurisdictionsChangedDate
	{
		private DateTime _dateLastChanged;
		[Newtonsoft.Json.JsonProperty("dateLastChanged")]
		public DateTime DateLastChanged
		{
			set { this._dateLastChanged = value; }
		}
	}
}
