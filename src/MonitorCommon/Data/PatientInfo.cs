namespace MonitorCommon.Data
{
	/// <summary>
	/// A patient as the CGM server lists it. LastUpdate is kept as text, as the server writes it.
	/// </summary>
	public class PatientInfo
	{
		public string Id         { get; set; }
		public string FirstName  { get; set; }
		public string LastName   { get; set; }
		public string LastUpdate { get; set; }
	}
}
