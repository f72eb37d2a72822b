/*
 * Wraps a PatientInfo for the patient list box, which shows and sorts items by ToString.
 */
using System;
using System.Globalization;
using MonitorCommon.Data;

using ClinicianAOPC.Properties;

namespace ClinicianAOPC
{
	internal class PatientItem
	{
		public PatientInfo PatientInfo { get; private set; }

		public PatientItem(PatientInfo patientInfo)
		{
			PatientInfo = patientInfo;
		}

		public override string ToString()
		{
			if (PatientInfo == null)
				return "";
			// LastUpdate is parsed even when a name is shown, so an unparsable value throws; if
			// both names are blank, the fallback text carries the local short date.
			var updated = DateTimeOffset.Parse(PatientInfo.LastUpdate,
				CultureInfo.InvariantCulture);
			var name = (PatientInfo.FirstName + " "
			            + PatientInfo.LastName).Trim();
			return name.Length > 0
				? name
				: Resources.UndefinedPatient + " (" +
				  updated.ToLocalTime().ToString("d") + ")";
		}
	}
}
