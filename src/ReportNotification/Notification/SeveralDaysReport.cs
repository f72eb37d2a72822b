namespace ReportNotification.Notification
{
	/// <summary>
	/// A patient's glucose figures, in mg/dL, over the last Days days.
	/// </summary>
	public class SeveralDaysReport
	{
		public string PatientId { get; set; }
		public int    Days      { get; set; }
		public int    Count     { get; set; }
		public double Average   { get; set; }
		public int    Lowest    { get; set; }
		public int    Highest   { get; set; }
	}
}
